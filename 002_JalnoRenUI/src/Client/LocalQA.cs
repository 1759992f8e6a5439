/*
 * Client-side copy of a QA entry: numeric id, name, user, time and url, tagged with a channel Guid
 * supplied by the caller.
 */
using System;
using JalnoRen.UI.InformationService;

namespace JalnoRen.UI.Client
{
    public class LocalQA
    {
        private Guid _channelUid;
        /// <summary>
        /// An int, unlike the Guid Uid kept by the other Local* types.
        /// </summary>
        private int _id;
        private string _name;
        private string _user;
        private DateTime _time;
        private string _url;

        /// <summary>
        /// The channel Guid comes from cUid; every other value is read from qa, so qa must not be
        /// null.
        /// </summary>
        public LocalQA(Guid cUid, QA qa)
        {
            this.ChannelUid = cUid;
            this.Id = qa.id;
            this.Name = qa.name;
            this.User = qa.user;
            this.QATime = qa.time;
            this.Url = qa.url;
        }

        public Guid ChannelUid
        {
            get { return _channelUid; }
            set { _channelUid = value; }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        public DateTime QATime
        {
            get { return _time; }
            set { _time = value; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
    }
}
