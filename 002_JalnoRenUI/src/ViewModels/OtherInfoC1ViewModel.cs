/*
 * Plain data holder for a first-level menu entry with the fields shown in the block comment. Its
 * setters raise no change notification, so bound views won't refresh if values change after
 * binding.
 */
using System;
using System.Windows;

namespace JalnoRen.UI.ViewModels
{
    /// <summary>
    /// 处理一级others菜单页面
    /// </summary>
    public class OtherInfoC1ViewModel:ViewModelBase,IOtherInfo
    {
        /*
         * <Tb_OtherInfoC1
　　        UID=""
　　        CUID=""
　　        Title=""
　　        Order=""	>
         */
        private Guid _cUid;

        public Guid CUid
        {
            get { return _cUid; }
            set { _cUid = value; }
        }
        private Guid _uid;

        public Guid Uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private string _title;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        private int _order;

        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        /// cuid comes before uid, unlike the block comment's order, and both are Guids, so swapped
        /// arguments still compile.
        /// </summary>
        public OtherInfoC1ViewModel(Guid cuid, Guid uid,string title,int order)
        {           
            CUid = cuid;
            Uid = uid;
            Title = title;
            Order = order;
        }
    }
}
