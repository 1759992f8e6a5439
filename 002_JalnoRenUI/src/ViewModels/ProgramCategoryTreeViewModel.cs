using JalnoRen.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace JalnoRen.UI.ViewModels
{
    public class ProgramCategoryTreeViewModel : ViewModelBase
    {
        private ObservableCollection<ProgramCategoryTreeViewModel> _children;
        private ObservableCollection<ProgramViewModel> _programs;
        private ProgramCategoryModel _node;

        public ProgramCategoryTreeViewModel(ProgramCategoryModel root)
        {
            _children = new ObservableCollection<ProgramCategoryTreeViewModel>();
            _programs = new ObservableCollection<ProgramViewModel>();

            _node = root;
            foreach (var item in root.Children)
            {
                Children.Add(new ProgramCategoryTreeViewModel(item));
            }

            foreach (var program in root.Programs)
            {
                bool select = false;
                ProgramViewModel model = new ProgramViewModel(program,select);
                Programs.Add(model);
            }
        }

        public ObservableCollection<ProgramViewModel> Programs 
        {
            get { return  _programs;}
            set
            {
                _programs = value;
                RaisePropertyChanged(() => Programs);
            }
        }


        public ObservableCollection<ProgramCategoryTreeViewModel> Children 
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
                programUIDs = programUIDs.Concat(child.GetSelectedProgramUIDs()).ToList<Guid>();
            }

            return programUIDs;
        }
    }
}
