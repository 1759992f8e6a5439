using System;

namespace JalnoRen.Model
{
    /// <summary>
    /// An entry of PaperModel.ListItems: a part, a case or a question. OrderNo is its index there.
    /// </summary>
    [Serializable]
    public abstract class PaperItemModel
    {
        public Guid UID { get; set; }
        public int OrderNo { get; set; }
    }
}
