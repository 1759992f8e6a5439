/*
 * Client-side copy of a News item: id, order, name and url from the service object, tagged with
 * the Guid of a channel.
 */
using System;
using JalnoRen.UI.InformationService;

namespace JalnoRen.UI.Client
{
    public class LocalNews
    {
        private Guid _channelUid;
        private Guid _uid;
        private int _order;
        private string _name;
        private string _url;

        public LocalNews(Guid cUid, News news)
        {
            // The channel Guid comes from cUid, not from news, so the caller decides which channel
            // the item is filed under; news itself must not be null.
            this.ChannelUid = cUid;
            this.Uid = news.id;
            this.Order = news.order;
            this.Name = news.name;
            this.Url = news.url;
        }

        public Guid ChannelUid
        {
            get { return _channelUid; }
            set { _channelUid = value; }
        }

        public Guid Uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
