/*
 * Client-side copy of a c_1 record: its id, name and order, plus a channel Guid and a list of
 * LocalInfoC2 entries, both supplied by the caller rather than read from c1.
 */
using System;
using System.Collections.Generic;
using JalnoRen.UI.InformationService;

namespace JalnoRen.UI.Client
{
    public class LocalInfoC1
    {
        private Guid _channelUid;
        private Guid _uid;
        private string _name;
        private int _order;
        private List<LocalInfoC2> _listC2;

        public LocalInfoC1(Guid cUid, c_1 c1, List<LocalInfoC2> listC2)
        {
            this.ChannelUid = cUid;
            this.Uid = c1.id;
            this.Name = c1.name;
            this.Order = c1.order;
            // Stores the caller's list reference, not a copy, so later edits to that list show up
            // in ListC2.
            this.ListC2 = listC2;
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

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }

        public List<LocalInfoC2> ListC2
        {
            get { return _listC2; }
            set { _listC2 = value; }
        }
    }
}
