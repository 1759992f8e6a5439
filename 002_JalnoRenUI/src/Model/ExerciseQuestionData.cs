/*
 * Holds a question bank's name, total score and question count for binding, each setter raising a
 * change notification through ViewModelBase.
 */
using JalnoRen.UI.ViewModels;

namespace JalnoRen.UI.Model
{
    public class ExerciseQuestionData : ViewModelBase
    {
        /// <summary>
        /// 题库的名称
        /// </summary>
        private string _questionName = string.Empty;
        public string QuestionName
        {
            get { return _questionName; }
            set
            {
                _questionName = value;
                // The setter does not compare the new value with the old one before notifying; the
                // lambda names the property without a string literal.
                RaisePropertyChanged(() => QuestionName);
            }
        }
        /// <summary>
        /// 总分
        /// </summary>
        private int _totalScore = 0;

        public int TotalScore
        {
            get { return _totalScore; }
            set
            {
                _totalScore = value;
                RaisePropertyChanged(() => TotalScore);
            }
        }

        /// <summary>
        /// 总题数
        /// </summary>
        private int _totalQuestionNum = 0;

        public int TotalQuestionNum
        {
            get { return _totalQuestionNum; }
            set
            {
                _totalQuestionNum = value;
                RaisePropertyChanged(() => TotalQuestionNum);
            }
        }


    }
}
