/*
 * Backs the home workspace: a list of favourite programs, a left panel showing the chosen exam and
 * course, and a right-hand view switched by commands. The constructor reads the current user's
 * favourite program ids and loads the category tree. It then starts a background load of the
 * favourites and subscribes to the parent's FavoriteProgramChanged event, which reloads the list
 * with the new ids. Commands are created on first read of their properties and then reused.
 * Choosing a course opens a modal dialog, and after it closes the exam and course names are
 * refreshed from UIGlobal.
 */
using System.Collections.ObjectModel;
using JalnoRen.Model;
using JalnoRen.UI.Client;
using JalnoRen.UI.Model;
using JalnoRen.Db;
using System.Linq.Expressions;
using System.Windows.Input;
using JalnoRen.UI.Commands;
using JalnoRen.UI.Events;
using JalnoRen.UI.View;
using System.ComponentModel;
using System.Collections.Generic;
using System;
using System.Windows;


namespace JalnoRen.UI.ViewModels
{
    //展示习题类别和练习入口
    public class HomeViewModel : WorkspaceViewModel
    {
        #region 定义变量
        /// <summary>
        /// Created once in the constructor; _loadFavorite clears and refills this same instance, so
        /// bound views see its changes. The setter swaps the instance without raising
        /// PropertyChanged.
        /// </summary>
        ObservableCollection<ProgramHomeViewModel> programCollection;
        
        private MainWindowViewModel _parent;
        private ICommand _openProgramCommand;
        /// <summary>
        /// Invoked by ActiveCommand through BeginToAcctive, which skips it when nothing is
        /// assigned.
        /// </summary>
        public Action AcctiveEvent;
        public string DisplayName
        {
            get { return Constants.HomeViewName; }
        }
        //题库目录
        private ProgramCategoryModel _root;

        public ObservableCollection<ProgramHomeViewModel> ProgramCollection
        {
            get { return programCollection; }
            set 
            { 
                programCollection = value; 
            }
        }
        #endregion

        /// <summary>
        /// Loads favourite programs on a background thread. A last report after the loop hands over
        /// the whole list, so an empty sequence clears the current collection.
        /// </summary>
        void _loadFavorite(IEnumerable<Guid> listGuids)
        {
            // Each call builds its own worker and list, so the handlers below only see the
            // programs gathered by this call.
            BackgroundWorker worker = new BackgroundWorker();
            List<ProgramHomeViewModel> list = new List<ProgramHomeViewModel>();
            worker.DoWork += delegate(object o, DoWorkEventArgs args)
            {
                // Loads a fresh category tree on the worker thread; the ids are resolved against
                // this tree, not against _root.
                ProgramCategoryModel root = UIHelper.LoadProgramCategory();
                foreach (Guid uid in listGuids)
                {
                    ProgramModel p = root.GetProgram(uid);
                    // Only programs found in the tree are built and added; unknown ids are skipped.
                    if (p!=null)
                        list.Add(new ProgramHomeViewModel(p, this._parent));
                    // Reports once per id, so the collection is shown growing while the loop is
                    // still running. Each report carries a copy, as the worker keeps adding to list.
                    worker.ReportProgress(0, list.ToArray());

                }
                worker.ReportProgress(0, list.ToArray());
            };

            // Must be true before RunWorkerAsync, because ReportProgress throws
            // InvalidOperationException otherwise. Setting it after attaching DoWork is fine,
            // since nothing runs until RunWorkerAsync.
            worker.WorkerReportsProgress = true;
            // ProgressChanged runs on the thread that created the worker, so ObservableCollection
            // changes happen there. Each report clears and re-adds the copy of the list gathered so
            // far, so no item is added twice.
            worker.ProgressChanged += delegate(object o, ProgressChangedEventArgs args)
            {
                // Clears through the field but adds through the property; both refer to the same
                // collection.
                this.programCollection.Clear();
                // UserState is always the array made by list.ToArray() in DoWork.
                foreach (ProgramHomeViewModel vm in (ProgramHomeViewModel[])args.UserState)
                {
                    this.ProgramCollection.Add(vm);
                }
            }; worker.RunWorkerAsync();
        }

        public MainWindowViewModel Parent
        {
            get { return _parent; }
        }

        /// <summary>
        /// Starting page; the constructor sets it again through the property so PropertyChanged is
        /// raised.
        /// </summary>
        private PageType _currentPage = PageType.SystemCenter;
        private WorkspaceViewModel _currentView = null;
        /// <summary>
        /// Read-only pass-throughs to Constants values for binding; none of them raise change
        /// notifications.
        /// </summary>
        public string VideoUrl
        {
            get { return Constants.TorvavikURL; }
        }
        public string EvdaLioURL
        {
            get { return Constants.EvdaLioURL; }
        }
        public string PurchaseUrl
        {
            get { return Constants.PurchaseURL; }
        }

        public string OnlineCustomerServiceUrl
        {
            get { return Constants.OnlineCustomerServiceUrl; }
        }
        public string CommentsAndSuggestionsUrl
        {
            get { return Constants.CommentsAndSuggestionsUrl; }
        }

        #region CTOR
        public HomeViewModel(MainWindowViewModel parent)
        {
            programCollection = new ObservableCollection<ProgramHomeViewModel>();
            // Ids are read before the tree is loaded; _loadFavorite resolves them later against
            // its own freshly loaded tree.
            IEnumerable<Guid> listGuids = RegHelper.GetFavoritePrograms(UIGlobal.UserName);
            _root = UIHelper.LoadProgramCategory();
            // Must be set before _loadFavorite, whose DoWork hands _parent to each
            // ProgramHomeViewModel, and before the event subscription below, which dereferences
            // it.
            _parent = parent;
            IsCanBeClose = false;
            CurrentPage = PageType.SystemCenter;
            // Default right-hand view, the same type that OnViewSelectionChanged creates for
            // PageType.LearnAndExercise.
            CurrentView = new LearnAndExerciseViewModel();

            _loadFavorite(listGuids);

            // Needs _root, loaded above, because it looks up the exam name in it.
            InitExamInfoForLeft();
            // Each time the parent raises this event, a new background load starts with the ids
            // carried in the event args.
            _parent.FavoriteProgramChanged += new EventHandler<ProgramSelectedEventArgs>(_parent_FavoriteProgramChanged);

        }

        private void _parent_FavoriteProgramChanged(object sender, ProgramSelectedEventArgs e)
        {
            _loadFavorite(e.SelectedPrograms);
        }

        private void InitExamInfoForLeft()
        {

            // With no current course the panel fields are left as they are. The two Visibility
            // fields then keep their default, Visibility.Visible, which is the enum's zero value.
            if (UIGlobal.CurrentCourse != null)
            {
                SelectCourseAlarmVisible = Visibility.Collapsed;
                SelectedTextVisible = Visibility.Visible;
                // Looks up by UIGlobal.LibraryUID and dereferences the result directly, so that id
                // has to exist in _root.
                ExamName = _root.GetProgram(UIGlobal.LibraryUID).Name;
                CourseName = UIGlobal.CurrentCourse.Name;
            }
        }
        #endregion


        #region 与右边的UserContorl或UI要素绑定来实现导航
        /// <summary>
        /// 通过对此属性的设置，具体构建不同的页面
        /// </summary>
        public PageType CurrentPage
        {
            get
            {
                return _currentPage;
            }
            set
            {
                _currentPage = value;
                // The lambda names the property being announced, here CurrentPage.
                base.RaisePropertyChanged(() => this.CurrentPage);
            }
        }

        /// <summary>
        /// 将当前视图信赖属性同包容的视图控件绑定
        /// </summary>
        public WorkspaceViewModel CurrentView
        {
            get
            {
                return _currentView;
            }
            set
            {
                _currentView = value;
                base.RaisePropertyChanged(() => this.CurrentView);
            }
        }

        ICommand _viewSelectionChanged;
        /// <summary>
        /// 响应视图变换指令
        /// </summary>
        public ICommand ViewSelectionChanged
        {
            get
            {
                //命令赋值时，在此处创建对象并注册
                if (_viewSelectionChanged == null)
                {
                    // Created on first read and cached, so every binding gets the same command;
                    // the command parameter is passed on to OnViewSelectionChanged.
                    _viewSelectionChanged = new RelayCommand(param => this.OnViewSelectionChanged(param));
                }
                return _viewSelectionChanged;
            }
        }

        ICommand _toSelectCourseCommand;
        /// <summary>
        /// 开始选择课程
        /// </summary>
        public ICommand ToSelectCourseCommand
        {
            get
            {
                //命令赋值时，在此处创建对象并注册 
                if (_toSelectCourseCommand == null)
                {
                    // Built once on first read, like the other commands in this class.
                    _toSelectCourseCommand = new RelayCommand(this.BeginToSelectCource);
                }
                return _toSelectCourseCommand;
            }
        }
        private Visibility _selectCourseAlarmVisible;
        public Visibility SelectCourseAlarmVisible
        {
            get
            {
                return _selectCourseAlarmVisible;
            }
            set
            {
                _selectCourseAlarmVisible = value;
                base.RaisePropertyChanged(() => this.SelectCourseAlarmVisible);
            }
        }
        private Visibility _selectedTextVisible;
        public Visibility SelectedTextVisible
        {
            get
            {
                return _selectedTextVisible;
            }
            set
            {
                _selectedTextVisible = value;
                base.RaisePropertyChanged(() => this.SelectedTextVisible);
            }
        }
        private string _examName;
        public string ExamName
        {
            get
            {
                return _examName;
            }
            set
            {
                _examName = value;
                base.RaisePropertyChanged(() => this.ExamName);
            }
        }
        private string _courseName;
        public string CourseName
        {
            get
            {
                return _courseName;
            }
            set
            {
                _courseName = value;
                base.RaisePropertyChanged(() => this.CourseName);
            }
        }

        //用于响应列表框类型选择变化
        void OnViewSelectionChanged(object parameter)
        {
            // A null parameter leaves CurrentView unchanged.
            if (parameter != null)
            {
                // Compares by name text, so either the PageType value or its name string matches.
                // For example, both PageType.LearnAndExercise and "LearnAndExercise" select the
                // learning view.
                if (parameter.ToString().Equals(PageType.LearnAndExercise.ToString()))
                {
                    this.CurrentView = new LearnAndExerciseViewModel();
                }
                else
                {
                    // Any other parameter must parse as a PageType name or number, or Enum.Parse
                    // throws. For example, "SystemCenter" gives an OtherStaticViewModel for that
                    // page.
                    PageType type = (PageType)Enum.Parse(typeof(PageType), parameter.ToString());
                    this.CurrentView = new OtherStaticViewModel(type);
                }
            }
        }

        /// <summary>
        /// 开始选择课程
        /// </summary>
        private void BeginToSelectCource(object parameter)
        {
            //呼叫选择课程的窗口
            SelectCourseViewModel vm = new SelectCourseViewModel();
            // Subscribed before ShowDialog, so a course picked inside the dialog reaches
            // model_SelectCourceCompleted.
            vm.SelectCourceCompleted += new EventHandler<SelectedCourseEventArgs>(model_SelectCourceCompleted);
            SelectCourseView view = new SelectCourseView();
            view.DataContext = vm;
            // Lets the view model close its own window by raising CloseDialogEvent.
            vm.CloseDialogEvent += new Action(view.CloseDialog);
            // ShowDialog blocks until the window closes, so the refresh below sees the course
            // chosen in it.
            view.ShowDialog();
            // Runs even when no course was picked; with UIGlobal.CurrentCourse still null it
            // changes nothing.
            InitExamInfoForLeft();

        }
        #endregion

        #region SelectCourceCompleted
        private void model_SelectCourceCompleted(object sender, SelectedCourseEventArgs e)
        {
            // Notifies whichever view model UIGlobal marks as current; nothing happens if none is
            // set.
            if (UIGlobal.CurrentViewModel != null)
            {
                UIGlobal.CurrentViewModel.OnCourseChanged();
            }

        }
        #endregion

        public ICommand ActiveCommand
        {
            get
            {
                // Created on first read and reused after that.
                if (_activeCommand == null)
                {
                    _activeCommand = new RelayCommand(new Action<object>(BeginToAcctive));
                }
                return _activeCommand;
            }
        }

        private void BeginToAcctive(object obj)
        {
            if (AcctiveEvent != null)
            {
                AcctiveEvent();
            }
        }

        private ICommand _activeCommand;
        ICommand _openMoreInfoWindowCommand;
        public ICommand OpenMoreInfoWindowCommand
        {
            get
            {
                if (_openMoreInfoWindowCommand == null)
                {
                    _openMoreInfoWindowCommand = new RelayCommand(new Action<object>(OnOpenMoreInfoWindow));
                }
                return _openMoreInfoWindowCommand;
            }
        }

        void OnOpenMoreInfoWindow(object parameter)
        {
            // Information is prepared before the popup is built; ShowDialog then blocks until the
            // popup closes.
            InfoMgr.InitInformation();
            PopupView popupWin = new PopupView();
            popupWin.ShowDialog();
        }
    }
}
