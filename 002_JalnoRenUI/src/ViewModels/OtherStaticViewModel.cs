/*
 * Workspace view model that holds a PageType the view can observe.
 */
using JalnoRen.UI.Model;

namespace JalnoRen.UI.ViewModels
{
    public class OtherStaticViewModel : WorkspaceViewModel
    {

        private PageType _currentPageType = PageType.LearnAndExercise;
        public PageType CurrentPageType
        {
            get
            {
                return _currentPageType;
            }
            set
            {
                // Notification fires on every assignment, even of an equal value and in the
                // constructor, whose call always overwrites the LearnAndExercise default.
                _currentPageType = value;
                this.RaisePropertyChanged(() => CurrentPageType);
            }
        }


        public OtherStaticViewModel(PageType page)
        {
            CurrentPageType = page;
        }

    }
    
}
