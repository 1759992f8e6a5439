/*
 * Presents one question of a paper for answering and review. Most properties forward to the
 * wrapped QstnModel: setters write back into it and raise PropertyChanged. Selection, analysis
 * visibility and the submitted state are kept here and drive the colour and visibility properties
 * the view binds to. Progress is recorded on the Stair: opening the analysis before submitting
 * counts a peek, Submit counts a correct or wrong answer, and the favourite command marks the
 * question.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using JalnoRen.Model;
using JalnoRen.UI.Commands;
using JalnoRen.UI.Model;
using JalnoRen.Db;

namespace JalnoRen.UI.ViewModels
{
    public class QstnViewModel : ViewModelBase, IPaperItemViewModel
    {
        #region private fileds

        private PaperModel _paper;
        private QstnModel _qstn;
        private bool _selected;
        private bool _showAnalysis;
        private bool _submited;
        /// <summary>
        /// Progress record for this question; the constructor also gives it the case RTF.
        /// </summary>
        private Stair _stair;

        private RichTextBoxHelper _contentHelper;

        #endregion

        #region ctor

        public QstnViewModel(PaperModel paper, QstnModel qstn, Stair stair)
        {
            _paper = paper;
            _qstn = qstn;
            _stair = stair;

            // Only questions that belong to a case set QstnCaseRtf; otherwise the stair keeps
            // whatever it already had.
            CaseModel qstnCase = _paper.GetQstnCase(qstn);
            if (null != qstnCase)
            {
                _stair.QstnCaseRtf = qstnCase.RtfContent;
            }
        }

        #endregion

        #region properties

        private string _userAnswer;

        public string UserAnswer
        {
            get { return _userAnswer; }
            set
            {
                _userAnswer = value;
                RaisePropertyChanged(() => UserAnswer);
            }
        }

        /// <summary>
        /// 题目标题，比如第1题
        /// </summary>
        public string Title
        {
            get { return string.Format("第{0}题", QstnNo); }
        }

        public string DisplayName
        {
            get { return Title; }
        }

        /// <summary>
        /// Same brush as BackgroundColor; both IsSelected and Submit raise both names.
        /// </summary>
        public Brush DisplayColor
        {
            get { return BackgroundColor; }
        }

        /// <summary>
        /// Six outcomes. Before Submit it is Gray when selected and White otherwise. After Submit,
        /// a correct answer gives OliveDrab or SpringGreen and a wrong one Red or Pink, with the
        /// darker shade when selected.
        /// </summary>
        public Brush BackgroundColor
        {
            get
            {
                if (_submited)
                {
                    if (Correct)
                    {
                        return IsSelected ? Brushes.OliveDrab : Brushes.SpringGreen;
                    }
                    else
                    {
                        return IsSelected ? Brushes.Red : Brushes.Pink;
                    }
                }
                else
                {
                    return IsSelected ? Brushes.Gray : Brushes.White;
                }
            }
        }

        public bool DoQstnPanelEnabled
        {
            get
            {
                // Nothing in this class clears _submited, so once Submit runs the answer panel
                // stays disabled.
                if (_submited)
                {
                    return false;
                }

                return true;
            }
        }

        public bool Correct
        {
            // Ordinal, case-sensitive string comparison: "A" against "a" counts as wrong, and a
            // null UserAnswer counts as correct only if Answer is null too.
            get { return UserAnswer == Answer; }
        }

        public Visibility AnswerVisibility
        {
            get
            {
                if (!_showAnalysis)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        public Visibility ErrorVisibility
        {
            get
            {
                // Visible only after submission with an answer that does not match.
                if (_submited && !Correct)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        public RichTextBoxHelper ContentHelper
        {
            get { return _contentHelper; }
        }

        public QstnModel Qstn
        {
            get { return _qstn; }
        }

        public System.Guid UID
        {
            get { return _qstn.UID; }
        }

        /// <summary>
        /// From here on, setters write into the wrapped QstnModel rather than into a field of this
        /// class.
        /// </summary>
        public string RtfContent
        {
            get { return _qstn.RtfContent; }
            set
            {
                _qstn.RtfContent = value;
                RaisePropertyChanged(() => RtfContent);
            }
        }

        public string RtfAnalysis
        {
            get { return _qstn.RtfAnalysis; }
            set
            {
                _qstn.RtfAnalysis = value;
                RaisePropertyChanged(() => RtfAnalysis);
            }
        }

        public string Answer
        {
            get { return _qstn.Answer; }
            set
            {
                _qstn.Answer = value;
                RaisePropertyChanged(() => Answer);
            }
        }

        public int OrderNo
        {
            get { return _qstn.OrderNo; }
            set
            {
                _qstn.OrderNo = value;
                RaisePropertyChanged(() => OrderNo);
            }
        }

        public bool IsSelected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                RaisePropertyChanged(() => IsSelected);
                // BackgroundColor and DisplayColor depend on IsSelected, so they are raised here too.
                RaisePropertyChanged(() => BackgroundColor);
                RaisePropertyChanged(() => DisplayColor);
            }
        }

        public int QstnNo
        {
            get { return _qstn.QstnNo; }
            set
            {
                _qstn.QstnNo = value;
                RaisePropertyChanged(() => QstnNo);
            }
        }

        public QstnTypes Type
        {
            get { return _qstn.Type; }
        }

        public int NumOfChoices
        {
            get { return _qstn.NumOfChoices; }
            set
            {
                _qstn.NumOfChoices = value;
                RaisePropertyChanged(() => NumOfChoices);
            }
        }

        public int NumOfBlanks
        {
            get { return _qstn.NumOfBlanks; }
            set
            {
                _qstn.NumOfBlanks = value;
                RaisePropertyChanged(() => NumOfBlanks);
            }
        }

        #endregion properties

        #region commands

        ICommand _setQstnFavoriteCommand;

        public ICommand SetQstnFavoriteCommand
        {
            get
            {
                if (_setQstnFavoriteCommand == null)
                    _setQstnFavoriteCommand = new RelayCommand(p => _setQstnFavorite(), p => _canSetQstnFavorite());
                return _setQstnFavoriteCommand;
            }
        }

        private void _setQstnFavorite()
        {
            _stair.Favorite();
        }

        public bool _canSetQstnFavorite()
        {
            if (_stair.IsFavorite)
                return false;

            return true;
        }

        /// <summary>
        /// Both commands are created lazily and reused, and their CanExecute reads _showAnalysis.
        /// </summary>
        private ICommand _openAnalysisCommand;
        private ICommand _closeAnalysisCommand;

        public ICommand OpenAnalysisCommand
        {
            get
            {
                if (_openAnalysisCommand == null)
                    _openAnalysisCommand = new RelayCommand(p => _openAnalysis(), p => _canOpenAnalysis());
                return _openAnalysisCommand;
            }
        }

        public ICommand CloseAnalysisCommand
        {
            get
            {
                if (_closeAnalysisCommand == null)
                    _closeAnalysisCommand = new RelayCommand(p => _closeAnalysis(), p => _canCloseAnalysis());
                return _closeAnalysisCommand;
            }
        }

        private void _openAnalysis()
        {
            // Set first so that AnswerVisibility, raised at the end, already reads the new value.
            _showAnalysis = true;
            // A peek is counted only before submission, and only while the stair is not already
            // marked as peeked.
            if (!_submited)
            {
                if (!_stair.IsPeeked)
                {
                    _stair.Peek();
                }
            }
            RaisePropertyChanged(() => AnswerVisibility);
        }

        private bool _canOpenAnalysis()
        {
            // Open and close are exclusive: exactly one of the two commands is enabled at any
            // time.
            return !_showAnalysis;
        }

        private void _closeAnalysis()
        {
            _showAnalysis = false;
            RaisePropertyChanged(() => AnswerVisibility);
        }

        private bool _canCloseAnalysis()
        {
            return _showAnalysis;
        }

        #endregion


        public void Submit()
        {
            // Set before calling _openAnalysis so that showing the analysis on submit is not
            // counted as a peek.
            _submited = true;
            _openAnalysis();
            // An unanswered question records neither Correct nor Error, yet its colour still
            // follows Correct.
            if (null != UserAnswer)
            {
                if (Correct)
                    _stair.Correct();
                else
                    _stair.Error();
            }
            // These getters depend on _submited, which has no setter of its own to raise them.
            RaisePropertyChanged(() => BackgroundColor);
            RaisePropertyChanged(() => DisplayColor);
            RaisePropertyChanged(() => DoQstnPanelEnabled);
            RaisePropertyChanged(() => ErrorVisibility);
        }
    }
}
