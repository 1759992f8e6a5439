using System;

namespace JalnoRen.Model
{
    /// <summary>
    /// A case text that the questions after it, up to the next part or case, belong to.
    /// </summary>
    [Serializable]
    public class CaseModel : PaperItemModel
    {
        public string DisplayName { get; set; }
        public string RtfContent { get; set; }
        public int CaseOrder { get; set; }
    }
}
