using System;
using JalnoRen.Db;

namespace JalnoRen.Model
{
    /// <summary>
    /// The heading of a part of a paper: one question type with its scoring.
    /// </summary>
    [Serializable]
    public class PaperPartModel : PaperItemModel
    {
        public QstnTypes Type { get; set; }
        public string QstnTypeName { get; set; }
        public string Title { get; set; }
        public int NumOfChoices { get; set; }
        public int NumOfBlanks { get; set; }
        public int ScoreCorrect { get; set; }
        public int ScoreWrong { get; set; }
    }
}
