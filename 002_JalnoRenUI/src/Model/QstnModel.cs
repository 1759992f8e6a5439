using System;
using JalnoRen.Db;

namespace JalnoRen.Model
{
    /// <summary>
    /// One question. Answer has the answer panel's form: "B", "AC", "T"/"F", or the blanks joined
    /// by Constants.BlankMask.
    /// </summary>
    [Serializable]
    public class QstnModel : PaperItemModel
    {
        public int QstnNo { get; set; }
        public string RtfContent { get; set; }
        public string RtfAnalysis { get; set; }
        public string Answer { get; set; }
        public int NumOfChoices { get; set; }
        public int NumOfBlanks { get; set; }
        public QstnTypes Type { get; set; }
        public int ScoreCorrect { get; set; }
    }
}
