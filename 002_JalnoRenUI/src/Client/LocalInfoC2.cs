/*
 * Client-side copy of a c_2 record's id, name, url and order; unlike LocalInfoC1 it carries no
 * channel Guid and no child list.
 */
using System;
using JalnoRen.UI.InformationService;

namespace JalnoRen.UI.Client
{
    public class LocalInfoC2
    {
        private Guid _uid;
        private string _name;
        private string _url;
        private int _order;

        /// <summary>
        /// Every value comes from c2, so c2 must not be null; the strings are kept as given, null
        /// included.
        /// </summary>
        public LocalInfoC2(c_2 c2)
        {
            this.Uid = c2.id;
            this.Name = c2.name;
            this.Url = c2.url;
            this.Order = c2.order;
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

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }
    }
}
