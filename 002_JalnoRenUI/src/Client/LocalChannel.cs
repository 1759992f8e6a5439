/*
 * Copies the id, order and name of a service Channel into a client-side object whose properties
 * can be changed later without touching the Channel.
 */
using System;

using JalnoRen.UI.InformationService;

namespace JalnoRen.UI.Client
{
    public class LocalChannel
    {
        private Guid _uid;
        private int _order;
        private string _name;

        /// <summary>
        /// Reads straight from cnl, so a null argument throws NullReferenceException.
        /// </summary>
        public LocalChannel(Channel cnl)
        {
            this.Uid = cnl.id;
            this.Order = cnl.order;
            this.Name = cnl.name;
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
    }
}
