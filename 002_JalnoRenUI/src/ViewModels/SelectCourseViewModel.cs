/*
 * Drives a dialog where the user picks an exam programme and then one of its courses. The
 * constructor loads the programme tree, lists the programmes of its first category, and preselects
 * the exam stored in UIGlobal.LibraryUID or else the first one. Setting SelectedExam rebuilds
 * ExamCourses from the tree and preselects a course. The select command is enabled only when an
 * exam and a course are both chosen. It writes the choice back into UIGlobal, recomputes
 * activation through ResMgr, closes the dialog and raises SelectCourceCompleted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

using JalnoRen.Model;
using JalnoRen.Db;
using JalnoRen.UI.Commands;
using JalnoRen.UI.Client;
using JalnoRen.UI.Events;
using System.Collections.ObjectModel;
using System.Linq;

namespace JalnoRen.UI.ViewModels
{
    public class SelectCourseViewModel : ViewModelBase
    {
        /// <summary>
        /// Raised last in OnSelectCourse, carrying the library UID and course UID just stored in
        /// UIGlobal.
        /// </summary>
        public event EventHandler<SelectedCourseEventArgs> SelectCourceCompleted;

        private ObservableCollection<ProgramHomeViewModel> _examLibraries = new ObservableCollection<ProgramHomeViewModel>();
        private ObservableCollection<CourseModel> _examCourses = new ObservableCollection<CourseModel>();
        /// <summary>
        /// Public field for the dialog host to fill. It is invoked before SelectCourceCompleted,
        /// and skipped when null.
        /// </summary>
        public Action CloseDialogEvent;

        public ProgramSelectionViewModel Tree { get; set; }

        public String Title { get { return Constants.FavoriteSelectionTitle; } }

        public List<Guid> GetSelectedProgramUIDs()
        {
            return Tree.GetSelectedProgramUIDs();
        }

        public SelectCourseViewModel()
        {
            // _root must be set before SelectedExam is assigned, because OnSelectedExamChanged
            // leaves the course list empty while _root is null.
            _root = UIHelper.LoadProgramCategory();

            Tree = new ProgramSelectionViewModel(_root, new List<Guid>());

            // Only the first category's programmes are offered. The tree must have at least one
            // child, or this indexing throws.
            ExamLibraries = Tree.Children[0].Programs;

            // 没有选考试
            if (UIGlobal.LibraryUID.Equals(Guid.Empty))
            {
                // Throws if the first category has no programmes.
                SelectedExam = ExamLibraries[0];
            }
            else
            {
                // FirstOrDefault gives null when the stored UID is not among the programmes. That
                // leaves no exam, an empty course list and the command disabled.
                SelectedExam = Tree.Children[0].Programs.FirstOrDefault(t => t.UID.Equals(UIGlobal.LibraryUID));
            }
        }

        #region SelectCourse Command
        public ICommand SelectCourseCommand
        {
            get
            {
                if (_selectCourseCommand == null)
                {
                    // Created on first read and cached, so every binding gets the same command
                    // instance.
                    _selectCourseCommand = new RelayCommand((p) => OnSelectCourse(), (f) => canExecute());
                }

                return _selectCourseCommand;
            }
        }

        private bool canExecute()
        {
            return SelectedExam != null && SeletedCourse!=null;
        }

        private void OnSelectCourse()
        {
            UIGlobal.LibraryUID = this.SelectedExam.UID;
            UIGlobal.CurrentCourse = this.SeletedCourse;
            // The course UID that ResMgr checks is derived from both the library and the course.
            // Activation for that UID is then looked up against the current user name and MCode.
            Guid guid = ResMgr.GetLTCourseUID(UIGlobal.LibraryUID, UIGlobal.CurrentCourse.UID);
            UIGlobal.IsActived = ResMgr.IsResAllowed(UIGlobal.UserName, UIGlobal.MCode, guid);
            if (this.CloseDialogEvent != null)
            {
                this.CloseDialogEvent.Invoke();
            }
            if (SelectCourceCompleted != null)
            {
                SelectCourceCompleted(this, new SelectedCourseEventArgs(UIGlobal.LibraryUID, UIGlobal.CurrentCourse.UID));
            }
        }
        #endregion // SelectCourse Command

        #region private Members
        private ICommand _setFavoriteProgramsCommand;
        private ICommand _selectCourseCommand;
        private ProgramHomeViewModel _selectedExam;
        private CourseModel _seletedCourse;
        private ProgramCategoryModel _root;
        #endregion // private Members

        #region public Properties
        public ProgramHomeViewModel SelectedExam
        {
            get
            {
                return _selectedExam;
            }
            set
            {
                _selectedExam = value;
                this.RaisePropertyChanged(() => SelectedExam);
                OnSelectedExamChanged();
            }
        }

        private void OnSelectedExamChanged()
        {
            // A new collection replaces the old one rather than clearing it, so bindings get a
            // change notification for ExamCourses. The list is emptied even when SelectedExam is
            // null.
            ExamCourses = new ObservableCollection<CourseModel>();
            if (SelectedExam != null && _root != null)
            {
                foreach (var item in _root.GetProgram(SelectedExam.UID).Courses)
                {
                    var course = ResMgr.GetCourse(item.CourseUID);
                    // The name from the programme's course entry is written onto the object
                    // returned by ResMgr.GetCourse, overriding its own name for display.
                    course.Name = item.Name;
                    ExamCourses.Add(course);
                }
                // The global current course is reselected from this programme's courses when it
                // is one of them; otherwise the first course is preselected, or none when the
                // programme has no course.
                if (UIGlobal.CurrentCourse==null || !ExamCourses.Any(c => c.UID == UIGlobal.CurrentCourse.UID))
                {
                    SeletedCourse = ExamCourses.FirstOrDefault();
                }
                else
                {
                    // First cannot fail here, because the preceding Any already found a match.
                    SeletedCourse = ExamCourses.First(c => c.UID == UIGlobal.CurrentCourse.UID);
                }
            }
        }

        public ObservableCollection<ProgramHomeViewModel> ExamLibraries
        {
            get
            {
                return _examLibraries;
            }
            set
            {
                _examLibraries = value;
                this.RaisePropertyChanged("ExamLibraries");
            }
        }

        public CourseModel SeletedCourse
        {
            get
            {
                return this._seletedCourse;
            }
            set
            {
                this._seletedCourse = value;
                this.RaisePropertyChanged(() => SeletedCourse);
            }
        }

        public ObservableCollection<CourseModel> ExamCourses
        {
            get
            {
                return _examCourses;
            }
            set
            {
                _examCourses = value;
                this.RaisePropertyChanged("ExamCourses");
            }
        }

        #endregion // public Properties

    }
}
