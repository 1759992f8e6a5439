/*
 * Plain data holder for a second-level menu entry: the fields of OtherInfoC1ViewModel plus C1Uid
 * and Url. Its setters raise no change notification, so bound views won't see later changes.
 */
using System;
using System.Windows;

namespace JalnoRen.UI.ViewModels
{
    /// <summary>
    /// 处理二级others菜单页面
    /// </summary>
    public class OtherInfoC2ViewModel : ViewModelBase, IOtherInfo
    {
        /*
         * <Tb_OtherInfoC2
　　        UID=""
　　        C1UID=""
　　        CUID=""
　　        Url =""
　　        Title=""
　　        Order=""	>
         */
        private string _url;

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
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
        /// Holds the C1UID value from the record in the block comment.
        /// </summary>
        private Guid  _c1Uid;

        public Guid C1Uid
        {
            get { return _c1Uid; }
            set { _c1Uid = value; }
        }
        /// <summary>
        /// Parameters run cUid, c1Uid, uid, title, order, url, which differs from the block
        /// comment's order; the three Guid parameters can be swapped without a compile error.
        /// </summary>
        public OtherInfoC2ViewModel(Guid cUid,Guid c1Uid, Guid uid, string title, int order ,string url)
        {
            Url = url;
            CUid = cUid;
            C1Uid = c1Uid;
            Uid = uid;
            Title = title;
            Order = order;
        }
    }
}
