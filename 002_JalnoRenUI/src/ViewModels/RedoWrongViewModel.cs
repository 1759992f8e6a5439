/*
 * Hosts six stair lists (error, favourite, suggested, suggested-error, high-risk error and
 * peeked), all built over one CourseStair loaded from UIGlobal for the current user and course.
 * The constructor and OnCourseChanged do the same work: load, initialise, then create fresh child
 * view models. Each child setter raises PropertyChanged, so bound views pick up the new instances.
 */
using JalnoRen.UI.Model;
using JalnoRen.UI.Client;

namespace JalnoRen.UI.ViewModels
{
    public class RedoWrongViewModel : WorkspaceViewModel
    {
        #region Fields

        private CourseStair _courseStair;
        private ErrorStairViewModel _errorStair;
        private FavoriteStairViewModel _favoriteStair;
        private SuggestedStairViewModel _suggestedStair;
        private SuggestedErrorStairViewModel _suggestedErrorStair;
        private PeekedStairViewModel _peekedStair;
        private HighRiskErrorStairViewModel _highRiskErrorStair;

        #endregion

        public RedoWrongViewModel()
        {
            // Registering first makes this instance UIGlobal.CurrentViewModel, replacing any
            // earlier one. UIGlobal.CurrentCourse must be set, or the next line throws.
            UIGlobal.CurrentViewModel = this;
            _courseStair = CourseStair.Load(UIGlobal.UserName, UIGlobal.CurrentCourse.UID);
            // Init runs before any child is built, since children such as ErrorStairViewModel read
            // the stairs in their constructors.
            _courseStair.Init(UIGlobal.CurrentCourse, UIGlobal.UserName);

            // All six children share the same CourseStair instance; ErrorStairViewModel subscribes
            // to its StairChanged and rebuilds its list on each raise.
            ErrorStair = new ErrorStairViewModel(_courseStair);
            FavoriteStair = new FavoriteStairViewModel(_courseStair);
            SuggestedStair = new SuggestedStairViewModel(_courseStair);
            SuggestedErrorStair = new SuggestedErrorStairViewModel(_courseStair);
            HighRiskErrorStair = new HighRiskErrorStairViewModel(_courseStair);
            PeekedStair = new PeekedStairViewModel(_courseStair);
        }

        /// <summary>
        /// 切片专业后改动
        /// </summary>
        public override void OnCourseChanged()
        {
            //先不存储，因为未答完的话客户端与服务器数据不一致了

            _courseStair = CourseStair.Load(UIGlobal.UserName, UIGlobal.CurrentCourse.UID);
            _courseStair.Init(UIGlobal.CurrentCourse, UIGlobal.UserName);

            // Fresh children are built over the newly loaded CourseStair, and the old ones are no
            // longer referenced by these properties.
            ErrorStair = new ErrorStairViewModel(_courseStair);
            FavoriteStair = new FavoriteStairViewModel(_courseStair);
            SuggestedStair = new SuggestedStairViewModel(_courseStair);
            SuggestedErrorStair = new SuggestedErrorStairViewModel(_courseStair);
            HighRiskErrorStair = new HighRiskErrorStairViewModel(_courseStair);
            PeekedStair = new PeekedStairViewModel(_courseStair);
        }

        #region Project Properties

        /// <summary>
        /// Each setter raises PropertyChanged even if the same instance is set again.
        /// </summary>
        public ErrorStairViewModel ErrorStair
        {
            get { return _errorStair; }
            set
            {
                _errorStair = value;
                this.RaisePropertyChanged(() => ErrorStair);
            }
        }

        public FavoriteStairViewModel FavoriteStair
        {
            get { return _favoriteStair; }
            set
            {
                _favoriteStair = value;
                this.RaisePropertyChanged(() => FavoriteStair);
            }
        }

        public SuggestedStairViewModel SuggestedStair
        {
            get { return _suggestedStair; }
            set
            {
                _suggestedStair = value;
                this.RaisePropertyChanged(() => SuggestedStair);
            }
        }

        public SuggestedErrorStairViewModel SuggestedErrorStair
        {
            get { return _suggestedErrorStair; }
            set
            {
                _suggestedErrorStair = value;
                this.RaisePropertyChanged(() => SuggestedErrorStair);
            }
        }
        public HighRiskErrorStairViewModel HighRiskErrorStair
        {
            get { return _highRiskErrorStair; }
            set
            {
                _highRiskErrorStair = value;
                this.RaisePropertyChanged(() => HighRiskErrorStair);
            }

        }

        public PeekedStairViewModel PeekedStair
        {
            get { return _peekedStair; }
            set
            {
                _peekedStair = value;
                this.RaisePropertyChanged(() => PeekedStair);
            }
        }

        #endregion
    }
}
