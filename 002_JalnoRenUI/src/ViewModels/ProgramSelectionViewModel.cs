/*
 * Mirrors a program category tree as nested view models for selection, wrapping each category's
 * programs in ProgramHomeViewModel items pre-selected from a favourites list. The constructor
 * recurses through the whole tree at once, and GetSelectedProgramUIDs walks it again to collect
 * the UIDs the user left selected.
 */
using JalnoRen.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace JalnoRen.UI.ViewModels
{
    public class ProgramSelectionViewModel : ViewModelBase
    {
        private ObservableCollection<ProgramSelectionViewModel> _children;
        private ObservableCollection<ProgramHomeViewModel> _programs;
        private ProgramCategoryModel _node;

        public ProgramSelectionViewModel(ProgramCategoryModel root, List<Guid> favourites)
        {
            _children = new ObservableCollection<ProgramSelectionViewModel>();
            _programs = new ObservableCollection<ProgramHomeViewModel>();

            _node = root;
            foreach (var item in root.Children)
            {
                Children.Add(new ProgramSelectionViewModel(item, favourites));
            }

            foreach (var program in root.Programs)
            {
                // A program starts selected only when its UID is in favourites; the same list is
                // passed to every child node.
                bool select = favourites.Contains(program.UID);
                ProgramHomeViewModel model = new ProgramHomeViewModel(program,select);
                Programs.Add(model);
            }
        }

        public ObservableCollection<ProgramHomeViewModel> Programs 
        {
            get { return  _programs;}
            set
            {
                _programs = value;
                RaisePropertyChanged(() => Programs);
            }
        }


        public ObservableCollection<ProgramSelectionViewModel> Children 
        {
            get { return _children; }
            set
            {
                _children = value;
                RaisePropertyChanged(() => Children);
            }
        }


        public string  Name { get{return _node.Name;} }


        public List<Guid> GetSelectedProgramUIDs()
        {
            List<Guid> programUIDs = new List<Guid>();
            //find in this directort
            foreach (var program in Programs)
            {
                if (program.IsSelected)
                {
                    programUIDs.Add(program.UID);
                }
            }

            //call child reccursively
            foreach (var child in Children)
            {
                // Results are ordered depth first: this node's programs, then each child's in
                // turn, e.g. root program A plus child program B gives [A, B]; a program listed in
                // two categories appears twice.
                programUIDs = programUIDs.Concat(child.GetSelectedProgramUIDs()).ToList<Guid>();
            }

            return programUIDs;
        }
    }
}
