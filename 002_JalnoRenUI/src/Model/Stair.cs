using System;
using JalnoRen.Model;

namespace JalnoRen.UI.Model
{
    /// <summary>
    /// One user's record of one question. A question is grasped while its last answer was right;
    /// it is suggested while not grasped after a wrong answer or a peek.
    /// </summary>
    [Serializable]
    public class Stair
    {
        [NonSerialized]
        internal CourseStair Owner;
        private bool _tried;
        private bool _grasped;

        public Stair(QstnModel qstn, string paperName)
        {
            Qstn = qstn;
            PaperName = paperName;
        }

        public QstnModel Qstn { get; private set; }
        public string QstnCaseRtf { get; set; }
        public string PaperName { get; private set; }
        public int TimesOfError { get; private set; }
        public bool IsFavorite { get; private set; }
        public bool IsPeeked { get; private set; }

        internal bool IsTried { get { return _tried; } }
        internal bool IsGrasped { get { return _grasped; } }

        public bool IsSuggested
        {
            get { return !_grasped && (IsPeeked || TimesOfError > 0); }
        }

        public bool IsErrorAndSuggested
        {
            get { return IsSuggested && TimesOfError > 0; }
        }

        /// <summary>
        /// Answered wrong more than once.
        /// </summary>
        public bool IsHighFrqError
        {
            get { return TimesOfError > 1; }
        }

        public void Favorite()
        {
            IsFavorite = true;
            Changed();
        }

        public void Peek()
        {
            IsPeeked = true;
            Changed();
        }

        public void Correct()
        {
            _tried = true;
            _grasped = true;
            Changed();
        }

        public void Error()
        {
            _tried = true;
            _grasped = false;
            TimesOfError++;
            Changed();
        }

        private void Changed()
        {
            if (Owner != null)
                Owner.OnStairChanged();
        }
    }
}
