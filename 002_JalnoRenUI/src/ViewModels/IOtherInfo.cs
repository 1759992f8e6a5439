/*
 * Contract for bound items: two Guid IDs, a title and an integer order.
 */
using System;

namespace JalnoRen.UI.ViewModels
{
    //主要是为了前台页面绑定数据
    public interface IOtherInfo
    {
        Guid CUid { get; set; }
        Guid Uid { get; set; }
        string Title { get; set; }
        int Order { get; set; }
    }
}
