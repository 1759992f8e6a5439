using System;
using System.Collections.Generic;
using JalnoRen.Model;
using JalnoRen.UI.Client;

namespace JalnoRen.UI.ViewModels
{
    public class ProgramViewModel : ViewModelBase
    {
        private ProgramModel _program;
        private bool _isSelected;

        private MainWindowViewModel _mainVM;
        /// <summary>
        /// program must not be null, because UID and Name read from it without checks.
        /// </summary>
        public ProgramViewModel(ProgramModel program, bool isSelected = false)
        {
            _program = program;
            _isSelected = isSelected;
            // Taken once here, so a different main window view model assigned to UIGlobal later is
            // not seen by this instance.
            _mainVM = UIGlobal.MainWindowViewModel;
        }
        /// <summary>
        /// ID of the model wrapped by this view model.
        /// </summary>
        public Guid UID
        {
            get { return _program.UID; }
            set 
            { 
                _program.UID = value;
                RaisePropertyChanged(() => UID);
            }
        }

        public MainWindowViewModel MainVM
        {
            get { return _mainVM; }
        }

        public ProgramModel Program
        {
            get { return _program; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public string Name
        {
            get { return _program.Name; }
            set { _program.Name=value; }
        }
        /// <summary>
        /// Not set by the constructor, so it stays null until a caller assigns it.
        /// </summary>
        public List<LTCourseModel> Courses
        {
            get;
            set;
        }
    }

}
