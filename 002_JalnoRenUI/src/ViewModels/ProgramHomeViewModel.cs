using System;
using System.Collections.Generic;
using JalnoRen.Model;
using JalnoRen.UI.Client;

namespace JalnoRen.UI.ViewModels
{
    public class ProgramHomeViewModel : ViewModelBase
    {
        private ProgramModel _program;
        private bool _isSelected;

        private MainWindowViewModel _mainVM;
        /// <summary>
        /// program must not be null, because UID and Name read from it without checks.
        /// </summary>
        public ProgramHomeViewModel(ProgramModel program, bool isSelected = false)
        {
            _program = program;
            _isSelected = isSelected;
            // Taken once here, so a different main window view model assigned to UIGlobal later is
            // not seen by this instance.
            _mainVM = UIGlobal.MainWindowViewModel;
        }

        /// <summary>
        /// One favourite program on the home page, with a course card for each of its courses. It
        /// is built on a worker thread, so it does no UI work.
        /// </summary>
        public ProgramHomeViewModel(ProgramModel program, MainWindowViewModel mainVM)
            : this(program)
        {
            _mainVM = mainVM;
            Courses = new List<CourseViewModel>();
            foreach (LTCourseModel lt in program.Courses)
            {
                Courses.Add(new CourseViewModel(ResMgr.GetCourse(lt.CourseUID), lt.UID, lt.Name, program));
            }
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
        /// Filled by the home-page constructor; the program-tree constructor leaves it null.
        /// </summary>
        public List<CourseViewModel> Courses
        {
            get;
            set;
        }
    }

}
