/*
 * Presents an exam paper one page at a time and grades it when it is submitted. The constructor
 * and ReTry turn the paper's items into part, case and question view models in PaperItems, pairing
 * each question with the Stair in the CourseStair that has the same UID. _initPages then splits
 * the items into PaperPage ranges of OrderNo values, and _setDisplayRange copies one range into
 * DisplayCollection and marks its questions selected. Submitting calls Submit on every question,
 * tallies counts and scores, shows them in a modal result window bound to this object, saves the
 * CourseStair under the current user name and raises PaperSubmited. The remaining commands launch
 * external applications through UIHelper or open a popup, and two visibility properties show their
 * buttons only for matching course names.
 */
using JalnoRen.Model;
using JalnoRen.UI.Client;
using JalnoRen.UI.Commands;
using JalnoRen.UI.Model;
using JalnoRen.UI.View;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace JalnoRen.UI.ViewModels
{
    public class PaperViewModel : WorkspaceViewModel 
    {
        /// <summary>
        /// trial is stored, but Title returns the same value either way. courseStair must hold a
        /// Stair for every question UID in the paper, or construction throws.
        /// </summary>
        public PaperViewModel(PaperModel paper, bool trial, CourseStair courseStair)
        {
            _paper = paper;
            _trial = trial;
            _paperItems = new ObservableCollection<IPaperItemViewModel>();
            _displayCollections = new ObservableCollection<IPaperItemViewModel>();
            _courseStair = courseStair;

            Stair stair;
            // Items of any other type get no view model. Because _setDisplayRange indexes
            // _paperItems by OrderNo, positions stay aligned only if every item is one of these
            // three kinds and each OrderNo equals its position in ListItems.
            foreach (var item in paper.ListItems) 
            {
                if (item is QstnModel) 
                {
                    var qstn = item as QstnModel;
                    // The first Stair whose Qstn has the same UID is used. If there is none, the
                    // constructor throws with Constants.CannotReadFromStair and construction is
                    // aborted.
                    stair = _courseStair.Stairs.FirstOrDefault(p => p.Qstn.UID == qstn.UID);
                    if (stair == null) throw new Exception(Constants.CannotReadFromStair);
                    _paperItems.Add(new QstnViewModel(paper, qstn, stair));
                }
                else if (item is CaseModel) 
                {
                    _paperItems.Add(new CaseViewModel(paper, item as CaseModel));
                }
                else if (item is PaperPartModel) 
                {
                    _paperItems.Add(new PaperPartViewModel(paper, item as PaperPartModel));
                }
            }
            
            _initPages();
            // A paper with no items yields no pages, which leaves _currentPage null and
            // DisplayCollection empty.
            if (_pages.Count > 0) 
            {
                _currentPage = _pages[0];
                _setDisplayRange(_currentPage); 
            }
        }

        /// <summary>
        /// Mirrors Title, which is why the Title setter also notifies DisplayName.
        /// </summary>
        public string DisplayName {
            get { return Title; }
        }

       string titles = "";
        public string Title 
        {
            get 
            { 
                // Both branches remove every occurrence of 初级 from the paper title in the same
                // way, so the result does not depend on _trial. The titles field only keeps the
                // last value computed here.
                if (!_trial)
                {
                    if (_paper.Title.Contains("初级"))
                    {
                        titles = _paper.Title.Replace("初级","");
                    }
                    else
                     titles = _paper.Title;
                   return titles; 
                }
                else 
                {
                    if (_paper.Title.Contains("初级"))
                    {
                        titles = _paper.Title.Replace("初级","");
                    }
                    else
                     titles = _paper.Title;
                    return titles; 
                     
                }
            }
            // Writes the raw value to the model. The getter still strips 初级 when it is read back.
            set
            { _paper.Title = value;
                 RaisePropertyChanged(() => Title);
                 RaisePropertyChanged(() => DisplayName);
            }
        }
        /// <summary>
        /// OrderNo, Type and Profile pass straight through to the PaperModel and raise a change
        /// notification when set.
        /// </summary>
        public int OrderNo 
        {
            get { return _paper.OrderNo; }
            set
            {
                _paper.OrderNo = value;
                RaisePropertyChanged(() => OrderNo);
            }
        }
        public string Type 
        {
            get { return _paper.Type; }
            set {
                _paper.Type = value;
                RaisePropertyChanged(() => Type);
            }
        }
        public string Profile 
        {
            get { return _paper.Profile; }
            set {
                _paper.Profile = value;
                RaisePropertyChanged(() => Profile);
            }
        }
        /// <summary>
        /// These four totals are filled only by score(). They read 0 until the first submission,
        /// and ReTry leaves them at their last values.
        /// </summary>
        int qstnTotal = 0;
        public int TotalQstn 
        {
            get 
            { 
               return qstnTotal;
            }
        }
        int correctTotal = 0;
        public int TotalCorrect 
        {
            get { return correctTotal; }
        }
        int scoreTotal = 0;
        public int ScoreTotal 
        {
            get { return scoreTotal; }
        }
        int scoreGot = 0;
        public int ScoreGot 
        {
            get { return scoreGot; }
        }

        /// <summary>
        /// Subtracts a fixed 3 from the number of all items, parts and cases included, rather than
        /// counting QstnViewModel entries. For example, 10 items give 7.
        /// </summary>
        public int TotalQuestionNum 
        {
            get { return PaperItems.Count - 3; }
        }

        /// <summary>
        /// ReTry clears and refills this same instance instead of assigning a new one, so existing
        /// bindings keep observing it.
        /// </summary>
        public ObservableCollection<IPaperItemViewModel> PaperItems 
        {
            get { return _paperItems; }
            set { 
                _paperItems = value;
                RaisePropertyChanged(() => PaperItems);
            }
        }

        /// <summary>
        /// Holds only the items of the current page; _setDisplayRange empties and refills it in
        /// place.
        /// </summary>
        public ObservableCollection<IPaperItemViewModel> DisplayCollection 
        {
            get { return _displayCollections; }
            set 
            {
                _displayCollections = value;
                RaisePropertyChanged(() => DisplayCollection);
            }
        }
        
        /// <summary>
        /// Builds pages whose Start and End are item OrderNo values. Example with items 0 Part, 1
        /// Q, 2 Q, 3 Part, 4 Case, 5 Q, 6 Q, 7 Case, 8 Q: the pages come out as [0-1], [2], [3-6],
        /// [7-8]. Item 2 opens a page because one question is already on page 0, item 4 joins the
        /// page of part 3, and item 7 opens its own page.
        /// </summary>
        private void _initPages() 
        {
            _pages = new List<PaperPage>();
            int count = 0;
            bool isCase = false;
            foreach (var item in _paper.ListItems) 
            {
                // A part always opens a new page and ends any case grouping.
                if (item is PaperPartModel) 
                {
                    _pages.Add(new PaperPage(_pages.Count, item.OrderNo));
                    count = 0;
                    isCase = false;
                }
                else if (item is CaseModel) 
                {
                    // A case joins the page of a part directly before it; otherwise it opens its
                    // own page. The lookup uses OrderNo - 1 as a ListItems index, so it assumes
                    // OrderNo equals position.
                    if (!(_paper.ListItems[item.OrderNo - 1] is PaperPartModel)) 
                    {
                        _pages.Add(new PaperPage(_pages.Count, item.OrderNo));
                        count = 0;
                    }
                    isCase = true;
                }
                else if (item is QstnModel) 
                {
                    // Questions that follow a case stay on the case's page however many there are.
                    // Other questions open a new page once _pageSize questions are on the current
                    // one.
                    if (!isCase) 
                    {
                        if (count == _pageSize) 
                        {
                            _pages.Add(new PaperPage(_pages.Count, item.OrderNo));
                            isCase = false;
                            count = 0;
                        }
                    }
                    count++;
                }
                // Every item stretches the last page's End. A page must already exist here, so the
                // first item has to be a part: a leading question, case or other item finds _pages
                // empty or indexes ListItems at -1.
                _pages[_pages.Count - 1].End = item.OrderNo;
            }
        }

        /// <summary>
        /// With a value of 1, a question outside a case shares its page only with a part directly
        /// before it.
        /// </summary>
        private int _pageSize = 1;
        private int _scrollBarPosition;
        /// <summary>
        /// The page being shown. Its Index is the position in _pages that _next and _prev step
        /// from.
        /// </summary>
        PaperPage _currentPage;
        ICommand _nextCommand;
        ICommand _prevCommand;

        /// <summary>
        /// Created on first read and reused afterwards, like every command below, so bindings
        /// always get the same instance.
        /// </summary>
        public ICommand QstnSelectedCommand 
        {
            get
            {
                if (_qstnSelectedCommand == null)
                {
                    _qstnSelectedCommand = new RelayCommand(_setDisplayItems);
                }
                return _qstnSelectedCommand;
            }
        }

        /// <summary>
        /// Parameters that are not a QstnViewModel are ignored. Pages cover consecutive,
        /// non-overlapping ranges, so the first page with Start &lt;= OrderNo &lt;= End is the one
        /// holding the question. With the pages [0-1], [2], [3-6], [7-8], OrderNo 5 selects the
        /// third page.
        /// </summary>
        private void _setDisplayItems(object baseItem) 
        {
            if (baseItem is QstnViewModel) 
            {
                var page = _pages.FirstOrDefault(p => p.Start <= (baseItem as QstnViewModel).OrderNo && !(p.End < (baseItem as QstnViewModel).OrderNo));
                _currentPage = page;
                _setDisplayRange(page);
            }
        }

        /// <summary>
        /// Every question is deselected first, so only those on the new page end up selected. Then
        /// every item from Start to End inclusive is added, for example part 3, case 4 and
        /// questions 5 and 6 for page [3-6].
        /// </summary>
        private void _setDisplayRange(PaperPage page) 
        {
            DisplayCollection.Clear();
            foreach (var item in PaperItems) 
            {
                if (item is QstnViewModel) 
                {
                    (item as QstnViewModel).IsSelected = false;
                }
            }
            for (var i = page.Start; i <= page.End; i++) 
            {
                if (_paperItems[i] is QstnViewModel) 
                {
                    (_paperItems[i] as QstnViewModel).IsSelected = true;
                }
                DisplayCollection.Add(_paperItems[i]);
            }
            // Raised after the collection is filled, so handlers see the finished page.
            this.OnDisplayChanged();
        }
        public event EventHandler DisplayChanged;
        protected virtual void OnDisplayChanged() 
        {
            if (DisplayChanged != null)
                DisplayChanged(this, EventArgs.Empty);
        }
        public ICommand NextCommand
        {
            get
            {
                if (_nextCommand == null)
                {
                    _nextCommand = new RelayCommand(p => _next(), p => _canNext());
                }
                return _nextCommand;
            }
        }

        /// <summary>
        /// With 4 pages, Index 3 gives 3 &lt; 3, which is false, so Next is disabled on the last
        /// page.
        /// </summary>
        private bool _canNext()
        {
            return _currentPage.Index < _pages.Count - 1;
        }

        /// <summary>
        /// Relies on each page's Index matching its position in _pages, as _initPages assigns it
        /// from _pages.Count.
        /// </summary>
        private void _next()
        {
            _currentPage = _pages[_currentPage.Index + 1];
            _setDisplayRange(_currentPage);
        }
        public ICommand PrevCommand
        {
            get
            {
                if (_prevCommand == null)
                {
                    _prevCommand = new RelayCommand(p => _prev(), p => _canPrev());
                }
                return _prevCommand;
            }
        }

        private bool _canPrev()
        {
            // Disabled on the first page, whose Index is 0.
            return _currentPage.Index > 0;
        }

        private void _prev()
        {
            _currentPage = _pages[_currentPage.Index - 1];
            _setDisplayRange(_currentPage);
        }

        /// <summary>
        /// Set by _submitPaper and cleared by ReTry. It turns Submit off and ReTry on.
        /// </summary>
        private bool _submited = false;
        ICommand _submitPaperCommand;
        public ICommand SubmitCommand 
        {
            get 
            {
                if (_submitPaperCommand == null)
                    _submitPaperCommand = new RelayCommand(p => _submitPaper(), p => _canSubmitPaper());
                return _submitPaperCommand;
            }
        }
        /// <summary>
        /// Only questions are checked; the first null UserAnswer returns false. Parts and cases
        /// never block submission.
        /// </summary>
        private bool AllQstnAnswered() 
        {
            foreach (var item in PaperItems) 
            {
                if (item is QstnViewModel) 
                {
                    if ((item as QstnViewModel).UserAnswer == null)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Recomputes all four totals from zero on each call. Example: three questions worth 2, 2
        /// and 5, with the first two correct, give TotalQstn 3, TotalCorrect 2, ScoreTotal 9 and
        /// ScoreGot 4. Notifications go out before the dialog opens, and the dialog's DataContext
        /// is this object, so it shows the new values.
        /// </summary>
        private void score() 
        {
            qstnTotal = 0;
            correctTotal = 0;
            scoreTotal = 0;
            scoreGot = 0;
            
            QstnViewModel qstn;
            foreach (var item in PaperItems) 
            {
                if (item is QstnViewModel) 
                {
                    qstn = item as QstnViewModel;
                    qstnTotal++;
                    scoreTotal += qstn.Qstn.ScoreCorrect;
                    if (qstn.Correct) 
                    {
                        scoreGot += qstn.Qstn.ScoreCorrect;
                        correctTotal++;
                    }
                }
            }
            RaisePropertyChanged(() => TotalCorrect);
            RaisePropertyChanged(() => TotalQstn);
            RaisePropertyChanged(() => ScoreGot);
            RaisePropertyChanged(() => ScoreTotal);

            PaperResultWindow resultWindow = new PaperResultWindow()
            {
                Owner = UIGlobal.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                DataContext = this
            };

            // ShowDialog blocks until the result window closes, so the caller saves and raises
            // PaperSubmited only after that.
            resultWindow.ShowDialog();
        }

        private void _submitPaper() 
        {
            if (!AllQstnAnswered()) 
            {
                var res = MessageBox.Show(UIGlobal.MainWindow, Constants.NotAllQstnAnswered, "", MessageBoxButton.YesNo);
                // Answering No leaves the paper unsubmitted. Answering Yes submits it with the
                // blanks included.
                if (res == MessageBoxResult.No) return;
            }
            // Set before grading, so the Submit command is already disabled while the result
            // window is open.
            _submited = true;
            foreach (var item in PaperItems) 
            {
                if (item is QstnViewModel) 
                {
                    (item as QstnViewModel).Submit();
                }
            }

            // Grading with the result dialog, saving the CourseStair under UIGlobal.UserName, and
            // raising PaperSubmited happen in this order.
            score();
            //save record
            _courseStair.Save(UIGlobal.UserName);
            OnPaperSubmited();
        }
        private bool _canSubmitPaper()
        {
            return !_submited;
        }

        /// <summary>
        /// Raised once per completed submission, after the record has been saved.
        /// </summary>
        public event EventHandler PaperSubmited;
        protected virtual void OnPaperSubmited() 
        {
            if (PaperSubmited != null) PaperSubmited(this, EventArgs.Empty);
        }

        ICommand _reTryCommand;
        public ICommand ReTryCommand 
        {
            get 
            {
                // Enabled only after a submission, through the _submited flag.
                _reTryCommand = _reTryCommand ?? new RelayCommand(p => ReTry(), p => _submited);
                return _reTryCommand;
            }
        }

        /// <summary>
        /// Repeats the constructor's build with fresh view models, so the previous attempt's view
        /// models and any answer state they held are dropped. It reads _pages[0] directly, so the
        /// paper must produce at least one page. The score totals are not reset here.
        /// </summary>
        public void ReTry() 
        {
            _submited = false;
            // Both collections are cleared in place, so bound views see them empty before they are
            // refilled.
            PaperItems.Clear();
            DisplayCollection.Clear();
            Stair stair;
            foreach (var item in _paper.ListItems)
            {
                if (item is QstnModel)
                {
                    var qstn = item as QstnModel;
                    stair = _courseStair.Stairs.FirstOrDefault(p => p.Qstn.UID == qstn.UID);
                    if (stair == null) throw new Exception(Constants.CannotReadFromStair);
                    _paperItems.Add(new QstnViewModel(_paper, qstn, stair));
                }
                else if (item is CaseModel)
                {
                    _paperItems.Add(new CaseViewModel(_paper, item as CaseModel));
                }
                else if (item is PaperPartModel)
                {
                    _paperItems.Add(new PaperPartViewModel(_paper, item as PaperPartModel));
                }
            }
            
            _initPages();
            _currentPage = _pages[0];
            _setDisplayRange(_currentPage);    
        }

        private bool _trial = false;

        private ObservableCollection<IPaperItemViewModel> _paperItems;
        private ObservableCollection<IPaperItemViewModel> _displayCollections;
        private List<PaperPage> _pages; 
        private ICommand _qstnSelectedCommand;

        private ICommand _openAceCommand;
        /// <summary>
        /// Uses the same UIHelper.StartAECApp call as OpenJindieCommand; only the failure message
        /// differs.
        /// </summary>
        public ICommand OpenACECommand 
        {
            get 
            {
                _openAceCommand = _openAceCommand ?? new RelayCommand(p => _openACE());
                return _openAceCommand;
            }
        }
        /// <summary>
        /// UIHelper reports the launch result as a bool. On false, Constants.ACEAPPNotInstalled is
        /// shown; success does nothing further here.
        /// </summary>
        private void _openACE() 
        {
            var result = UIHelper.StartAECApp();
            if (!result) 
            {
                MessageBox.Show(Constants.ACEAPPNotInstalled);
            }
        }

        CourseStair _courseStair = null;
        PaperModel _paper;

        /// <summary>
        /// Collapsed unless the course name is contained in Constants.ShiwuTitle; otherwise the
        /// visibility comes from Constants.ShowYongyou.
        /// </summary>
        public Visibility ShowYongyou 
        {
            get
            {
                if (!Constants.ShiwuTitle.Contains(_courseStair.CourseName))
                {
                    return Visibility.Collapsed;
                }
                return Constants.ShowYongyou;
            }

        }


        private ICommand _openJindieCommand;
        /// <summary>
        /// Each OpenJindieCommandN runs _openJindieN, which calls UIHelper.StartAECApp with the
        /// number N+1. For example, OpenJindieCommand3 ends in StartAECApp4, while this unnumbered
        /// one calls plain StartAECApp.
        /// </summary>
        public ICommand OpenJindieCommand
        {
            get
            {
                _openJindieCommand = _openJindieCommand ?? new RelayCommand(p => _openJindie());
                return _openJindieCommand;
            }
        }

        private ICommand _openJindieCommand1;
        public ICommand OpenJindieCommand1
        {
            get
            {
                _openJindieCommand1 = _openJindieCommand1 ?? new RelayCommand(p => _openJindie1());
                return _openJindieCommand1;
            }
        }

        private ICommand _openJindieCommand2;
        public ICommand OpenJindieCommand2
        {
            get
            {
                _openJindieCommand2 = _openJindieCommand2 ?? new RelayCommand(p => _openJindie2());
                return _openJindieCommand2;
            }
        }
        private ICommand _openJindieCommand3;
        public ICommand OpenJindieCommand3
        {
            get
            {
                _openJindieCommand3 = _openJindieCommand3 ?? new RelayCommand(p => _openJindie3());
                return _openJindieCommand3;
            }
        }
        private ICommand _openJindieCommand4;
        public ICommand OpenJindieCommand4
        {
            get
            {
                _openJindieCommand4 = _openJindieCommand4 ?? new RelayCommand(p => _openJindie4());
                return _openJindieCommand4;
            }
        }

        private ICommand _openJindieCommand5;
        public ICommand OpenJindieCommand5
        {
            get
            {

                _openJindieCommand5 = _openJindieCommand5 ?? new RelayCommand(p => _openJindie5());
                return _openJindieCommand5;

            }

        }

        private ICommand _openJindieCommand6;
        public ICommand OpenJindieCommand6
        {
            get
            {
                _openJindieCommand6 = _openJindieCommand6 ?? new RelayCommand(p => _openJindie6());
                return _openJindieCommand6;
            }

        }

        private ICommand _openJindieCommand7;
        public ICommand OpenJindieCommand7
        {
            get
            {
                _openJindieCommand7 = _openJindieCommand7 ?? new RelayCommand(p => _openJindie7());
                return _openJindieCommand7;
            }

        }

        private ICommand _openJindieCommand8;
        public ICommand OpenJindieCommand8
        {
            get
            {
                _openJindieCommand8 = _openJindieCommand8 ?? new RelayCommand(p => _openJindie8());
                return _openJindieCommand8;
            }

        }
        private ICommand _openJindieCommand9;
        public ICommand OpenJindieCommand9
        {
            get
            {
                _openJindieCommand9 = _openJindieCommand9 ?? new RelayCommand(p => _openJindie9());
                return _openJindieCommand9;
            }
        }

        private ICommand _openJindieCommand10;
        public ICommand OpenJindieCommand10
        {
            get
            {
                _openJindieCommand10 = _openJindieCommand10 ?? new RelayCommand(p => _openJindie10());
                return _openJindieCommand10;
            }

        }

        private ICommand _openJindieCommand11;
        public ICommand OpenJindieCommand11
        {
            get
            {
                _openJindieCommand11 = _openJindieCommand11 ?? new RelayCommand(p => _openJindie11());
                return _openJindieCommand11;
            }

        }

        private ICommand _openJindieCommand12;
        public ICommand OpenJindieCommand12
        {
            get
            {
                _openJindieCommand12 = _openJindieCommand12 ?? new RelayCommand(p => _openJindie12());
                return _openJindieCommand12;
            }

        }

        private ICommand _openJindieCommand13;
        public ICommand OpenJindieCommand13
        {
            get
            {
                _openJindieCommand13 = _openJindieCommand13 ?? new RelayCommand(p => _openJindie13());
                return _openJindieCommand13;
            }

        }

        private ICommand _openJindieCommand14;
        public ICommand OpenJindieCommand14
        {
            get
            {
                _openJindieCommand14 = _openJindieCommand14 ?? new RelayCommand(p => _openJindie14());
                return _openJindieCommand14;
            }

        }


        /// <summary>
        /// Every launcher below follows the same pattern: a false result from UIHelper shows
        /// Constants.JindieAPPNotInstalled, and success does nothing further.
        /// </summary>
        private void _openJindie()
        {
            var result = UIHelper.StartAECApp();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }
        }
        /// <summary>
        /// Index offset starts here: _openJindie1 calls StartAECApp2, and each later one stays one
        /// step ahead, up to _openJindie14 calling StartAECApp15.
        /// </summary>
        private void _openJindie1()
        {
            var result = UIHelper.StartAECApp2();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }
        }

        private void _openJindie2()
        {
            var result = UIHelper.StartAECApp3();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }
        }
        private void _openJindie3()
        {
            var result = UIHelper.StartAECApp4();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }
        }
        private void _openJindie4()
        {
            var result = UIHelper.StartAECApp5();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }
        }

        private void _openJindie5()
        {
            var result = UIHelper.StartAECApp6();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }
        }

        private void _openJindie6()
        {
            var result = UIHelper.StartAECApp7();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }
        }

        private void _openJindie7()
        {
            var result = UIHelper.StartAECApp8();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }
        }

        private void _openJindie8()
        {
            var result = UIHelper.StartAECApp9();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }
        }
        private void _openJindie9()
        {
            var result = UIHelper.StartAECApp10();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }
        }
        private void _openJindie10()
        {
            var result = UIHelper.StartAECApp11();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }
        }

        private void _openJindie11()
        {
            var result = UIHelper.StartAECApp12();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }
        }

        private void _openJindie12()
        {
            var result = UIHelper.StartAECApp13();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }

        }

        private void _openJindie13()
        {
            var result = UIHelper.StartAECApp14();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }

        }

        private void _openJindie14()
        {
            var result = UIHelper.StartAECApp15();
            if (!result)
            {
                MessageBox.Show(Constants.JindieAPPNotInstalled);
            }

        }


        /// <summary>
        /// Uses the same course-name rule as ShowYongyou, but takes the visible value from
        /// Constants.ShowJindie.
        /// </summary>
        public Visibility ShowJindie
        {
            get
            {
                if (!Constants.ShiwuTitle.Contains(_courseStair.CourseName))
                { return Visibility.Collapsed; }
                return Constants.ShowJindie;
            }
        }

        private ICommand _openPopupCommand;
        public ICommand OpenPopupCommand
        {
            get
            {
                _openPopupCommand = _openPopupCommand ?? new RelayCommand(p => OpenPopup());
                return _openPopupCommand;

            }
        }
        /// <summary>
        /// Opens PopupView modally with no owner or data context set here, and blocks until it is
        /// closed.
        /// </summary>
        private void OpenPopup()
        {
            var popupview = new PopupView();
            popupview.ShowDialog();
        }
    }
}
