/*
 * Lists the simulation papers of UIGlobal.CurrentCourse, sorted by OrderNo, as PaperViewModels
 * that share one CourseStair for the current user. The constructor registers the instance as
 * UIGlobal.CurrentViewModel, which lets CourseActivator call OnCourseChanged after an activation.
 * That method rebuilds the list with the fresh IsActived flag. Starting a paper is handed to the
 * UIGlobal.BeginToDoPaper delegate.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using JalnoRen.Db;
using JalnoRen.Model;
using JalnoRen.UI.Client;
using JalnoRen.UI.Commands;
using JalnoRen.UI.Model;
using JalnoRen.UI.Properties;

namespace JalnoRen.UI.ViewModels
{
    public class ImatateExamViewModel : WorkspaceViewModel
    {
        private ObservableCollection<ExerciseQuestionData> _questionList = new ObservableCollection<ExerciseQuestionData>();
        public ObservableCollection<ExerciseQuestionData> QuestionList
        {
            get { return _questionList; }
            set
            {
                _questionList = value;
                this.RaisePropertyChanged(() => QuestionList);
            }
        }

        private ObservableCollection<PaperViewModel> _paperList = new ObservableCollection<PaperViewModel>();
        public ObservableCollection<PaperViewModel> PaperList
        {
            get { return _paperList; }
            set
            {
                _paperList = value;
                this.RaisePropertyChanged(() => PaperList);
            }
        }

        private ProgramCategoryModel _root;
        public ImatateExamViewModel()
        {
            // CourseActivator can reach this instance only through this field; a view model
            // constructed later, such as SprintViewModel, replaces it.
            UIGlobal.CurrentViewModel = this;

            _root = UIHelper.LoadProgramCategory();
            CourseModel course = UIGlobal.CurrentCourse;
            CourseStair stair = CourseStair.Load(UIGlobal.UserName, course.UID);
            // Init runs right after Load with the same course and user, before any PaperViewModel
            // receives the stair.
            stair.Init(course, UIGlobal.UserName);

            // 只显示模拟考试
            var sims = from p in course.Papers where p.Type == Constants.PaperType_Simulation orderby p.OrderNo select p;
            foreach (PaperModel sim in sims)
            {
                // The second argument is true when the current course has not been activated.
                PaperList.Add(new PaperViewModel(sim, !UIGlobal.IsActived, stair));
            }
        }

        public override void OnCourseChanged()
        {
            CourseModel course = UIGlobal.CurrentCourse;
            CourseStair stair = CourseStair.Load(UIGlobal.UserName, course.UID);
            stair.Init(course, UIGlobal.UserName);
            // A new collection goes through the setter, which raises PropertyChanged so bindings
            // switch to the rebuilt list.
            PaperList = new ObservableCollection<PaperViewModel>();

            // 只显示模拟考试
            var sims = from p in course.Papers where p.Type == Constants.PaperType_Simulation orderby p.OrderNo select p;
            foreach (PaperModel sim in sims)
            {
                PaperList.Add(new PaperViewModel(sim, !UIGlobal.IsActived, stair));
            }
        }

        #region BeginToDoWorkCommand

        ICommand _beginToDoWorkCommand;

        public ICommand BeginToDoWorkCommand
        {
            get
            {
                if (_beginToDoWorkCommand == null)
                {
                    // Created on first access and reused afterwards.
                    _beginToDoWorkCommand = new RelayCommand(BeginToDoWork);
                }
                return _beginToDoWorkCommand;
            }
        }

        void BeginToDoWork(object parameter)
        {
            // Without a registered delegate the command does nothing; otherwise the command
            // parameter is passed through unchanged.
            if (UIGlobal.BeginToDoPaper != null)
            {
                UIGlobal.BeginToDoPaper(parameter);
            }
        }

        #endregion
    }
}
