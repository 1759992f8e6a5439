/*
 * Drives a one-question-at-a-time drill screen: it draws a random question from a course, takes
 * the user's answer, checks it, records the result and then draws the next question. The
 * constructor and _next both draw through CourseStair.RandomGetStair, and both check
 * _trialLimitReached, which reads the submission count shared in UIGlobal.TriedStairs. _submit
 * moves the state from drawn to submitted, which disables Submit and enables Next. _next resets
 * that state and raises change notifications for every public property, so bindings reread the new
 * question. Each result or favorite change is saved at once through CourseStair.Save under
 * UIGlobal.UserName.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using JalnoRen.Db;
using JalnoRen.UI.Commands;
using JalnoRen.UI.Properties;
using JalnoRen.UI.Model;
using JalnoRen.UI.Client;


namespace JalnoRen.UI.ViewModels
{
    public class DoJalnoRenViewModel : ViewModelBase
    {
        /// <summary>
        /// The question being shown; null when the trial limit stopped the drill or no question was
        /// left to draw.
        /// </summary>
        private Stair _stair;
        private CourseStair _courseStair;
        private string _userAnswer;
        /// <summary>
        /// Set by _submit and cleared by _next; it gates both commands and the error marker.
        /// </summary>
        private bool _submited=false;
        private bool _showAnalysis = false;
        /// <summary>
        /// When true the course is activated, so the trial limit never applies.
        /// </summary>
        private bool _actived;

        public DoJalnoRenViewModel(CourseStair courseStair, bool actived)
        {
            _stair = courseStair.RandomGetStair();
            _actived = actived;
            _courseStair = courseStair;
            // The question is drawn before the limit is checked; if the limit is reached the draw
            // is discarded, so the screen starts with no question.
            if (_trialLimitReached())
            {
                _stair = null;
            }
            else if (_stair == null)
            {
                MessageBox.Show("全部题目已经完成");
            }
        }

        #region properties

        public Stair Stair
        {
            get
            {
                return _stair;
            }
        }

        public QstnTypes QstnType
        {
            get
            {
                return Stair.Qstn.Type;
            }
        }

        public Int32 NumOfChoices
        {
            get
            {
                return Stair.Qstn.NumOfChoices;
            }
        }

        public Int32 NumOfBlanks
        {
            get
            {
                return Stair.Qstn.NumOfBlanks;
            }
        }

        /// <summary>
        /// Exact string equality with the stored answer: for an answer "B", the input "B" is
        /// correct, while "b" or an unanswered null is not.
        /// </summary>
        public Boolean Correct
        {
            get
            {
                return this.Answer == this.UserAnswer;
            }
        }

        /// <summary>
        /// Before submission this stays Hidden even for a wrong answer, so typing never shows the
        /// error early.
        /// </summary>
        public Visibility ErrorVisibility
        {
            get
            {
                if (!Correct && _submited)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Becomes Visible only through _submit and Hidden again through _next.
        /// </summary>
        public Visibility AnswerVisibility
        {
            get
            {
                if (_showAnalysis)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }

        public String UserAnswer
        {
            get
            {
                return _userAnswer;
            }
            set
            {
                _userAnswer = value;
                // Raised here, so code that sets UserAnswer, such as _next clearing it, also
                // updates the input box.
                RaisePropertyChanged(() => UserAnswer);
            }
        }

        public String Title
        {
            get
            {
                // Reads _stair directly instead of the Stair property, with the same result.
                return string.Format("第{0}题", _stair.Qstn.QstnNo);
            }
        }


        public String RtfCase
        {
            get
            {
                return Stair.QstnCaseRtf;
            }
        }

        public String RtfContent
        {
            get
            {
                return Stair.Qstn.RtfContent;
            }
        }

        public String RtfAnalysis
        {
            get
            {
                return Stair.Qstn.RtfAnalysis;
            }
        }

        public String Answer
        {
            get
            {
                return Stair.Qstn.Answer;
            }
        }

        public Int32 QstnNo
        {
            get
            {
                return Stair.Qstn.QstnNo;
            }
        }




        #endregion

        #region 通知属性发生变化，对其引用的绑定生效

        private void RaiseAll()
        {
            // Reflection returns every public property, including inherited ones and the commands,
            // so one call refreshes the whole view after the question changes.
            foreach (System.Reflection.PropertyInfo propertyInfo in typeof(DoJalnoRenViewModel).GetProperties())
            {
                this.RaisePropertyChanged(propertyInfo.Name);
            }
        }
        #endregion


        #region commands

        private ICommand _submitCommand;
        public ICommand SubmitCommand
        {
            get
            {
                // Each command is created on first read and then cached, so the view always binds
                // to one instance per command.
                return _submitCommand ?? (_submitCommand = new RelayCommand(p => _submit(), p => _canSubmit()));
            }
        }

        private ICommand _nextCommand;
        public ICommand NextCommand
        {
            get
            {
                return _nextCommand ?? (_nextCommand = new RelayCommand(p => _next(), p => _canNext()));
            }
        }


        private ICommand _setFavoriteCommand;
        public ICommand SetFavoriteCommand
        {
            get
            {
                return _setFavoriteCommand ?? (_setFavoriteCommand = new RelayCommand(p => _setFavorite(), p => _canSetFavorite()));
            }
        }

        /// <summary>
        /// Disabled once the question is bookmarked, so Favorite is never called twice for it, and
        /// when no question is drawn.
        /// </summary>
        private bool _canSetFavorite()
        {
            return _stair != null && !_stair.IsFavorite;
        }

        private void _setFavorite()
        {
            // Marks the question, then saves at once; after this _canSetFavorite turns false.
            _stair.Favorite();
            _courseStair.Save(UIGlobal.UserName);
        }




        /// <summary>
        /// Each drawn question can be submitted only once; this also blocks a second count in
        /// TriedStairs. Nothing can be submitted when no question is drawn.
        /// </summary>
        private bool _canSubmit()
        {
            return _stair != null && _submited==false;
        }

        /// <summary>
        /// For a course that is not activated, the drill ends after Constants.StairTrialLimit
        /// submitted questions in this session.
        /// </summary>
        private bool _trialLimitReached()
        {
            if (_actived || UIGlobal.TriedStairs < Constants.StairTrialLimit)
                return false;
            MessageBox.Show(Constants.TriedStairsExccedLimit);
            return true;
        }

        private void _submit()
        {
            // The shared counter rises on every submission, right or wrong, and feeds the trial
            // limit for later draws.
            UIGlobal.TriedStairs += 1;
            _submited = true;
            _showAnalysis = true;
            // Correct is read after _submited is set, and UserAnswer is unchanged, so the recorded
            // result matches what ErrorVisibility will show.
            if (Correct)
            {
                _stair.Correct();
            }
            else
            {
                _stair.Error();
            }
            _courseStair.Save(UIGlobal.UserName);
            // Only the two visibilities change on submit; the question content stays the same, so
            // a full RaiseAll is not needed.
            this.RaisePropertyChanged(() => this.AnswerVisibility);
            this.RaisePropertyChanged(() => this.ErrorVisibility);
        }


        private bool _canNext()
        {
            return _submited;
        }

        private void _next()
        {
            // The limit is checked before drawing. With a limit of 10, the tenth submission brings
            // TriedStairs to 10, and this call then stops the drill on a course that is not
            // activated.
            if (_trialLimitReached())
                return;
            _stair=_courseStair.RandomGetStair();

            // With no question left the shown one stays as it was, submitted, and nothing is
            // raised, so no binding reads the question of a null stair.
            if (_stair == null)
            {
                MessageBox.Show("您已经完成了全部题目");
                return;
            }
            // The state is reset before RaiseAll, so the refreshed bindings see the new question
            // as unsubmitted with its analysis hidden.
            _submited=false;
            this.UserAnswer = null;
            this.RaisePropertyChanged(() => this.UserAnswer);
            _showAnalysis=false;
            RaiseAll();
        }


       





        #endregion
    }


}
