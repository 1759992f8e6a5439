using System;

namespace JalnoRen.UI.ViewModels
{
    public interface IPaperItemViewModel
    {
        /// <summary>
        /// UID is read-only to callers, while OrderNo can be set by any caller.
        /// </summary>
        Guid UID { get;}
        int OrderNo { get; set; }
    }
}
