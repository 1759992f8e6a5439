/*
 * Exposes a LocalNews item's name and URL for binding. Edits are written straight through to the
 * item, and each one raises a change notification.
 */
using JalnoRen.UI.Client;

namespace JalnoRen.UI.ViewModels
{
    public class NewsViewModel : ViewModelBase
    {
        /// <summary>
        /// localNews must not be null, because Title and Url dereference it.
        /// </summary>
        public NewsViewModel(LocalNews localNews)
        {
            news = localNews;
        }
        private LocalNews news;

        public LocalNews News
        {
            get { return news; }
            set { news = value; }
        }

        public string Title
        {
            get {
                //增加空格，防止 treeviewitem在新闻未栏选中情况下，字体变样
                return news.Name.PadRight(500);
            }
            set
            {
                news.Name = value;
                this.RaisePropertyChanged(() => Title);
            }
        }
        public string Url
        {
            get
            {
                return news.Url;
            }
            set
            {
                news.Url = value;
                this.RaisePropertyChanged(() => Url);
            }
        }
        
    }
}
