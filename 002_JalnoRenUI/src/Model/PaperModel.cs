using System;
using System.Collections.Generic;

namespace JalnoRen.Model
{
    /// <summary>
    /// A paper: Type is Constants.PaperType_Simulation or PaperType_Steps; ListItems holds its parts,
    /// cases and questions in order.
    /// </summary>
    [Serializable]
    public class PaperModel
    {
        public string Title { get; set; }
        public int OrderNo { get; set; }
        public string Type { get; set; }
        public string Profile { get; set; }
        public List<PaperItemModel> ListItems { get; set; }

        [field: NonSerialized]
        public event EventHandler<PaperItemAddedEventArgs> ItemAdded;

        [field: NonSerialized]
        public event EventHandler<PaperItemDeletedEventArgs> ItemDeleted;

        /// <summary>
        /// The case the question comes under: the last case before it, unless a part lies between
        /// them. Null for a question outside any case or not in this paper.
        /// </summary>
        public CaseModel GetQstnCase(QstnModel qstn)
        {
            CaseModel qstnCase = null;
            foreach (var item in ListItems)
            {
                if (item is PaperPartModel)
                    qstnCase = null;
                else if (item is CaseModel)
                    qstnCase = (CaseModel)item;
                else if (item.UID == qstn.UID)
                    return qstnCase;
            }
            return null;
        }
    }

    public class PaperItemAddedEventArgs : EventArgs
    {
    }

    public class PaperItemDeletedEventArgs : EventArgs
    {
    }
}
