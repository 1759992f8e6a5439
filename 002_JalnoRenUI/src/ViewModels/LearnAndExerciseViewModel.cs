using System.Windows.Input;
using JalnoRen.UI.Commands;

namespace JalnoRen.UI.ViewModels
{
    /// <summary>
    /// 学习与练习：当前课程的练习页面（模拟考场、错题重做、冲刺练习），一次显示一个。
    /// </summary>
    public class LearnAndExerciseViewModel : WorkspaceViewModel
    {
        private WorkspaceViewModel _currentView;
        private ICommand _viewSelectionChanged;

        /// <summary>
        /// Empty until a page is chosen, because the pages need UIGlobal.CurrentCourse.
        /// </summary>
        public WorkspaceViewModel CurrentView
        {
            get { return _currentView; }
            set
            {
                _currentView = value;
                this.RaisePropertyChanged(() => this.CurrentView);
            }
        }

        /// <summary>
        /// The parameter names the page: "ImatateExam", "RedoWrong" or "Sprint". Each choice builds
        /// a new view model, which makes itself UIGlobal.CurrentViewModel.
        /// </summary>
        public ICommand ViewSelectionChanged
        {
            get
            {
                if (_viewSelectionChanged == null)
                {
                    _viewSelectionChanged = new RelayCommand(this.OnViewSelectionChanged);
                }
                return _viewSelectionChanged;
            }
        }

        private void OnViewSelectionChanged(object parameter)
        {
            switch (parameter as string)
            {
                case "ImatateExam":
                    this.CurrentView = new ImatateExamViewModel();
                    break;
                case "RedoWrong":
                    this.CurrentView = new RedoWrongViewModel();
                    break;
                case "Sprint":
                    this.CurrentView = new SprintViewModel();
                    break;
            }
        }
    }
}
