/*
 * Builds the information window's view model from InfoMgr's static lists. It makes one
 * ChannelViewModel per loaded channel, plus four collections holding the selected channel's news,
 * pictures, questions and answers, and other information. Every channel choice, including the
 * first one made in the constructor, clears the four collections and refills them with the items
 * whose ChannelUid matches the channel's Uid. The collections are created once and only cleared
 * and refilled, so bindings to News, Pics, QAs and OtherInfos keep seeing the same instances.
 */
using System.Collections.ObjectModel;
using System.Linq;
using JalnoRen.UI.Client;

namespace JalnoRen.UI.ViewModels
{
    /// <summary>
    /// 资讯窗口：InfoMgr 已加载的频道，以及所选频道的新闻、图片、问答和其他资讯（一级后跟其二级）。
    /// </summary>
    public class PopupViewModel : ViewModelBase
    {
        private ObservableCollection<ChannelViewModel> _channels;
        private ChannelViewModel _selectedChannel;
        private ObservableCollection<NewsViewModel> _news = new ObservableCollection<NewsViewModel>();
        private ObservableCollection<LocalPic> _pics = new ObservableCollection<LocalPic>();
        private ObservableCollection<QAViewModel> _qas = new ObservableCollection<QAViewModel>();
        private ObservableCollection<IOtherInfo> _otherInfos = new ObservableCollection<IOtherInfo>();

        /// <summary>
        /// Reads InfoMgr's lists, so InfoMgr.InitInformation must have run; the first channel is
        /// selected.
        /// </summary>
        public PopupViewModel()
        {
            // Channels is a snapshot taken here, so channels that InfoMgr loads later do not
            // appear.
            _channels = new ObservableCollection<ChannelViewModel>(InfoMgr.ListChannel.Select(c => new ChannelViewModel(c)));
            // With no channels, FirstOrDefault gives null and all four lists stay empty.
            SelectedChannel = _channels.FirstOrDefault();
        }

        public ObservableCollection<ChannelViewModel> Channels
        {
            get { return _channels; }
        }

        public ChannelViewModel SelectedChannel
        {
            get { return _selectedChannel; }
            set
            {
                _selectedChannel = value;
                this.RaisePropertyChanged(() => SelectedChannel);
                // The refill runs on every assignment, even when the same channel is set again.
                OnSelectedChannelChanged();
            }
        }

        /// <summary>
        /// Refills News, Pics, QAs and OtherInfos with the selected channel's items.
        /// </summary>
        private void OnSelectedChannelChanged()
        {
            // The lists are cleared before the null check, so setting SelectedChannel to null
            // empties all four.
            _news.Clear();
            _pics.Clear();
            _qas.Clear();
            _otherInfos.Clear();
            if (_selectedChannel == null)
                return;

            var uid = _selectedChannel.Channel.Uid;
            foreach (var news in InfoMgr.ListNews.Where(n => n.ChannelUid == uid))
                _news.Add(new NewsViewModel(news));
            foreach (var pic in InfoMgr.ListPic.Where(p => p.ChannelUid == uid))
                _pics.Add(pic);
            foreach (var qa in InfoMgr.ListQA.Where(q => q.ChannelUid == uid))
                _qas.Add(new QAViewModel(qa));
            // Each first-level item is followed at once by its own second-level items, giving one
            // flat list. For example, A with children a1 and a2, then B, gives A, a1, a2, B. The
            // order comes from InfoMgr's lists, and the Order values are passed on without
            // sorting.
            foreach (var c1 in InfoMgr.ListInfoC1.Where(c => c.ChannelUid == uid))
            {
                _otherInfos.Add(new OtherInfoC1ViewModel(uid, c1.Uid, c1.Name, c1.Order));
                foreach (var c2 in c1.ListC2)
                    _otherInfos.Add(new OtherInfoC2ViewModel(uid, c1.Uid, c2.Uid, c2.Name, c2.Order, c2.Url));
            }
        }

        public ObservableCollection<NewsViewModel> News
        {
            get { return _news; }
        }

        public ObservableCollection<LocalPic> Pics
        {
            get { return _pics; }
        }

        public ObservableCollection<QAViewModel> QAs
        {
            get { return _qas; }
        }

        public ObservableCollection<IOtherInfo> OtherInfos
        {
            get { return _otherInfos; }
        }
    }
}
