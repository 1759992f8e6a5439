/*
 * Client-side copy of a Pic: the constructor takes id, url, order and name (as Title) from the
 * service object, keeps picUrl as DownloadUrl, and derives PicName from it, which PicPath joins to
 * InfoMgr.CurrPath.
 */
using System;
using JalnoRen.UI.InformationService;

namespace JalnoRen.UI.Client
{
    public class LocalPic
    {
        private string _picName;
        private Guid _channelUid;
        private Guid _uid;
        private int _order;
        private string _url;
        private string _title;
        private string _downloadUrl;

        public LocalPic(Guid cUid, Pic pic)
        {
            this.ChannelUid = cUid;
            this.Uid = pic.id;
            this.Url = pic.url;
            this.Order = pic.order;
            this.Title = pic.name;
            this.DownloadUrl = pic.picUrl;
            // Takes everything after the last '/', e.g. "a/b/c.jpg" gives "c.jpg"; with no '/'
            // LastIndexOf returns -1, so the whole string is kept, a trailing '/' yields an empty
            // name, and a null picUrl throws here.
            this.PicName = this.DownloadUrl.Substring(this.DownloadUrl.LastIndexOf('/') + 1);
        }

        public string PicName
        {
            get { return _picName; }
            set { _picName = value; }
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

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string DownloadUrl
        {
            get { return _downloadUrl; }
            set { _downloadUrl = value; }
        }

        /// <summary>
        /// The file InfoMgr downloads the picture to: PicName in its pic folder.
        /// </summary>
        public string PicPath
        {
            // Plain concatenation adds no separator, so CurrPath itself must end with one.
            get { return InfoMgr.CurrPath + PicName; }
        }
    }
}
