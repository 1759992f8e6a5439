/*
 * Presents one course: its two paper lists, progress counts and commands. The constructor checks
 * activation, loads the user's CourseStair and builds paper view models that all share that stair.
 * It then creates six stair view models over the same stair. StairChanged refreshes the progress
 * properties. A matching ResMgr.CourseChanged swaps in the new course model and rebuilds both
 * lists in place. JalnoRenCommand opens a modal practice window over the shared stair.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using JalnoRen.Db;
using JalnoRen.Model;
using JalnoRen.UI.Commands;
using JalnoRen.UI.Events;
using JalnoRen.UI.Client;
using JalnoRen.UI.Model;

namespace JalnoRen.UI.ViewModels
{
    public class CourseViewModel : ViewModelBase
    {
        private CourseModel _course;
        private CourseStair _courseStair;

        private ObservableCollection<PaperViewModel> _papersA;
        private ObservableCollection<PaperViewModel> _papersB;
        private ErrorStairViewModel _errorStair;
        private FavoriteStairViewModel _favoriteStair;
        private SuggestedStairViewModel _suggestedStair;
        private SuggestedErrorStairViewModel _suggestedErrorStair;
        private HighRiskErrorStairViewModel _highRiskErrorStair;
        private PeekedStairViewModel _peekedStair;
        private ProgramModel _program;
        private ICommand _jalnoRenCommand;
        private Guid _ltCourseUID; //软件资源编码
        private bool _actived;

        public CourseViewModel(CourseModel course, Guid ltCourseUID, string courseName, ProgramModel program)
        {
            _course = course;
            // This writes the given name into the shared CourseModel itself, so every other holder
            // of the model sees it too.
            _course.Name = courseName;
            _ltCourseUID = ltCourseUID;
            _program = program;

            // Activation has to be known before the papers are built, because each paper view
            // model receives !Actived.
            Actived = ResMgr.IsResAllowed(UIGlobal.UserName, UIGlobal.MCode, ltCourseUID);
            // Load fetches the user's saved stair for this course, and Init then prepares it
            // against the course's current content.
            _courseStair = CourseStair.Load(UIGlobal.UserName, course.UID);
            _courseStair.Init(course, UIGlobal.UserName);
            PapersA = new ObservableCollection<PaperViewModel>();
            PapersB = new ObservableCollection<PaperViewModel>();

            // Simulation papers go to PapersA and step papers go to PapersB, each sorted by
            // OrderNo. A paper of any other type appears in neither list.
            foreach (PaperModel paper in course.Papers.Where(p=>p.Type==Constants.PaperType_Simulation).OrderBy(p=>p.OrderNo))
            {
                PapersA.Add(new PaperViewModel(paper,!Actived,_courseStair));
            }
            foreach (PaperModel paper in course.Papers.Where(p => p.Type == Constants.PaperType_Steps).OrderBy(p => p.OrderNo))
            {
                PapersB.Add(new PaperViewModel(paper, !Actived, _courseStair));
            }
            // ResMgr.CourseChanged is a static event, so this handler hears every course's changes
            // and filters on UID itself.
            ResMgr.CourseChanged += ResMgr_CourseChanged;
            // All six stair view models and every paper view model share the same _courseStair, so
            // a change made through any of them shows up in the others.
            _errorStair=new ErrorStairViewModel(_courseStair);
            _favoriteStair=new FavoriteStairViewModel(_courseStair);
            _suggestedStair=new SuggestedStairViewModel(_courseStair);
            _suggestedErrorStair=new SuggestedErrorStairViewModel(_courseStair);
            _highRiskErrorStair=new HighRiskErrorStairViewModel(_courseStair);
            _peekedStair = new PeekedStairViewModel(_courseStair);
            
            // When the stair changes, the progress counts and their titles below are re-raised.
            _courseStair.StairChanged += CourseStairOnStairChanged;
        }

        void CourseStairOnStairChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(() => QstnTotal);
            RaisePropertyChanged(() => QstnTried);
            RaisePropertyChanged(() => QstnGrasped);
            RaisePropertyChanged(() => QstnTriedTitle);
            RaisePropertyChanged(() => QstnGraspedTitle);
        }


        /// <summary>
        /// The cast throws InvalidCastException for any other EventArgs type. Another course's
        /// change is ignored. A download after activation raises this on a worker thread, so the
        /// work is passed to the UI thread. Both lists are cleared and refilled in place, so
        /// existing bindings stay attached. _courseStair, given stairs for the new questions, and
        /// Actived are kept, so the new papers reuse the current stair and activation state.
        /// </summary>
        void ResMgr_CourseChanged(object sender, EventArgs e)
        {
            if (((CourseChangedEventArgs)e).Course.UID != _course.UID)
                return;
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                Application.Current.Dispatcher.Invoke(new Action(() => ResMgr_CourseChanged(sender, e)));
                return;
            }
            _course = ((CourseChangedEventArgs)e).Course;
            _courseStair.Init(_course, UIGlobal.UserName);
            PapersA.Clear();
            PapersB.Clear();
            foreach (PaperModel paper in _course.Papers.Where(p => p.Type == Constants.PaperType_Simulation).OrderBy(p => p.OrderNo))
            {
                PapersA.Add(new PaperViewModel(paper, !Actived, _courseStair));
            }
            foreach (PaperModel paper in _course.Papers.Where(p => p.Type == Constants.PaperType_Steps).OrderBy(p => p.OrderNo))
            {
                PapersB.Add(new PaperViewModel(paper, !Actived, _courseStair));
            }
            // Name reads from _course, which was just replaced, so its bindings are refreshed. The
            // other properties are not re-raised here.
            RaisePropertyChanged(() => Name);
        }

        #region Public Properties
        /// <summary>
        /// The setter raises no change notification, so bindings to Actived or ActivationVisibility
        /// don't update when it is assigned.
        /// </summary>
        public bool Actived { get { return _actived; } set { _actived = value; } }
        /// <summary>
        /// The activation prompt is collapsed once the course is activated and visible otherwise.
        /// </summary>
        public Visibility ActivationVisibility { get { return Actived ? Visibility.Collapsed : Visibility.Visible; } }

        public string Name
        {
            get { return _course.Name; }
        }
        /// <summary>
        /// Assigned once in the constructor. Later refreshes clear and refill the same collection,
        /// so this setter isn't called again.
        /// </summary>
        public ObservableCollection<PaperViewModel> PapersA
        {
            get
            {
                return _papersA;
            }
            set
            {
                _papersA = value;
                RaisePropertyChanged(()=>PapersA);
            }
        }

        public ObservableCollection<PaperViewModel> PapersB
        {
            get
            {
                return _papersB;
            }
            set
            {
                _papersB = value;
                RaisePropertyChanged(() => PapersB);
            }
        }

        public ErrorStairViewModel ErrorStair{get { return _errorStair; }}
        public FavoriteStairViewModel FavoriteStair{get { return _favoriteStair; }}
        public SuggestedStairViewModel SuggestedStair{get { return _suggestedStair; }}
        public SuggestedErrorStairViewModel SuggestedErrorStair{get { return _suggestedErrorStair; }}
        public HighRiskErrorStairViewModel HighRiskErrorStair{get { return _highRiskErrorStair; }}
        public PeekedStairViewModel PeekedStair{get{return _peekedStair;}}

        /// <summary>
        /// QstnTried, QstnGrasped and QstnTotal read live from the shared stair on every get.
        /// </summary>
        public int QstnTried
        {
            get { return _courseStair.QstnTried; }
        }
        public int QstnGrasped
        {
            get { return _courseStair.QstnGrasped; }
        }
        public int QstnTotal
        {
            get { return _courseStair.TotalQstn; }
        }
        /// <summary>
        /// Example: 3 tried out of 10 total gives "3/10". The grasped title follows the same
        /// pattern.
        /// </summary>
        public string QstnTriedTitle
        {
            get { return string.Format("{0}/{1}", QstnTried, QstnTotal); }
        }
        public string QstnGraspedTitle
        {
            get { return string.Format("{0}/{1}", QstnGrasped, QstnTotal); }
        }

        public string QAUrl
        {
            get { return Constants.EvdaLioURL; }
        }

        public string VideoUrl
        {
            get { return Constants.TorvavikURL; }
        }
        public string CourseOutlineUrl
        {
            get { return Constants.EvdaLioURL; }
        }

        /// <summary>
        /// The command is created on first access and cached. The command parameter is ignored.
        /// </summary>
        public ICommand JalnoRenCommand
        {
            get
            {
                if (_jalnoRenCommand == null)
                    _jalnoRenCommand = new RelayCommand(p => _jalnoRen());
                return _jalnoRenCommand;
            }

        }
        #endregion

        #region private method
        /// <summary>
        /// Nothing opens when the view model produces no Stair. Otherwise a modal window centred on
        /// the main window is shown, and this call blocks until the window closes.
        /// </summary>
        private void _jalnoRen()
        {
            var vm = new DoJalnoRenViewModel(_courseStair, Actived );
            if (null == vm.Stair)
                return;
            var win = new JalnoRenWindow();
            win.Owner = UIGlobal.MainWindow;
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            win.DataContext = vm;
            win.ShowDialog();

        }
        #endregion
           
    }
}
