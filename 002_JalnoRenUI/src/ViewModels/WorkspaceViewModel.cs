/*
 * Defines view models for question display and workspace tabs. StairViewModel exposes one Stair's
 * texts and answer for binding. WorkspaceViewModel is the closable base: CloseCommand raises
 * RequestClose for whoever hosts the workspace. SuggestedErrorStairViewModel groups a
 * CourseStair's stairs flagged IsErrorAndSuggested by paper name and rebuilds them on each
 * StairChanged. ActivationViewModel checks trial, login and online state, runs a CourseActivator
 * for SN inside a WaitWindow, then asks the parent to close other workspaces.
 */
using System;
using System.Collections.ObjectModel;
using JalnoRen.UI.Model;
using JalnoRen.Model;
using System.Windows;
using JalnoRen.UI.Commands;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Controls;
using JalnoRen.UI.Client;
using System.Windows.Input;
using JalnoRen.UI.Properties;
using System.IO.Compression;
using System.Windows.Forms;
using JalnoRen.UI.Events;

namespace JalnoRen.UI.ViewModels
{
    /// <summary>
    /// Read-only wrapper: each getter reads through to the wrapped Stair and no change
    /// notifications are raised, so edits to the Stair show only when the view reads again.
    /// </summary>
    public class StairViewModel : ViewModelBase
    {
        private Stair _stair;
        public StairViewModel(Stair stair)
        {
            _stair = stair;
        }


        public string Title
        {
            get
            {
                // QstnNo 5 gives 第5题.
                return string.Format("第{0}题", _stair.Qstn.QstnNo);
            }
        }

        public string RtfCase
        {
            // Comes from the Stair itself, while the other texts come from its Qstn.
            get { return _stair.QstnCaseRtf; }
        }

        public string RtfContent
        {
            get { return _stair.Qstn.RtfContent; }
        }


        public string RtfAnalysis
        {
            get { return _stair.Qstn.RtfAnalysis; }
        }

        public string Answer
        {
            get { return _stair.Qstn.Answer; }
        }


        public int QstnNo
        {
            get { return _stair.Qstn.QstnNo; }
        }
    }

    public abstract class WorkspaceViewModel : ViewModelBase
    {
        private RelayCommand _closeCommand;
        private bool _isCanBeClose = true;

        protected WorkspaceViewModel()
        {
        }

        #region CloseCommand

        public ICommand CloseCommand
        {
            get
            {
                // Created on first read and reused, so every binding gets the same command
                // instance.
                if (_closeCommand == null)
                    _closeCommand = new RelayCommand(param => this.OnRequestClose());

                return _closeCommand;
            }
        }

        public bool IsCanBeClose
        {
            get { return this._isCanBeClose; }
            set
            {
                this._isCanBeClose = value;
                this.RaisePropertyChanged(() => this.IsCanBeClose);
            }
        }

        public event EventHandler RequestClose;
        protected void OnRequestClose()
        {
            // Copying to a local first means a handler removed between the null check and the call
            // cannot cause a NullReferenceException.
            EventHandler handler = this.RequestClose;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion // CloseCommand

        #region 按钮标题属性

        public string ListViewTitle
        {
            get
            {
                // Not virtual, so every workspace returns the same constant.
                return Constants.SyncExerciseListViewTitle;
            }
        }

        #endregion

        /// <summary>
        /// Empty default hook; subclasses override it to react to a course change.
        /// </summary>
        public virtual void OnCourseChanged()
        { }
    }

    public class SuggestedErrorStairViewModel : WorkspaceViewModel
    {
        private ObservableCollection<PaperStairViewModel> _papers;
        private CourseStair _courseStair;
        private List<string> _tags;

        public SuggestedErrorStairViewModel(CourseStair courseStair)
        {
            _papers = new ObservableCollection<PaperStairViewModel>();
            _tags = new List<string>();
            _courseStair = courseStair;
            // Lets courseStair_StairChanged rebuild Papers whenever the course's stairs change.
            _courseStair.StairChanged += courseStair_StairChanged;

            // GroupBy keeps paper names in order of first appearance and stairs in their original
            // order, e.g. stairs A1, B1, A2 give papers A [A1, A2] and B [B1]; with no flagged
            // stairs Papers stays empty.
            foreach (var group in courseStair.Stairs.Where(p => p.IsErrorAndSuggested).GroupBy(p => p.PaperName))
            {
                var paper = new PaperStairViewModel(group.Key);
                foreach (var s in group)
                {
                    paper.Stairs.Add(new StairViewModel(s));
                }
                _papers.Add(paper);
            }

            this.RaisePropertyChanged(() => this.Total);
            this.RaisePropertyChanged(() => this.DisplayName);
            this.RaisePropertyChanged(() => this.DisplayQuestionNum);
        }

        private void courseStair_StairChanged(object sender, EventArgs e)
        {
            // Rebuilds from scratch with new StairViewModel instances but keeps the same
            // collection object, so views bound to Papers see a Clear followed by one Add per
            // paper.
            _papers.Clear();
            foreach (var group in _courseStair.Stairs.Where(p => p.IsErrorAndSuggested).GroupBy(p => p.PaperName))
            {
                var paper = new PaperStairViewModel(group.Key);
                foreach (var s in group)
                {
                    paper.Stairs.Add(new StairViewModel(s));
                }
                _papers.Add(paper);
            }

            // Total, DisplayName and DisplayQuestionNum have no setter, so they have to be
            // announced by hand after each rebuild.
            this.RaisePropertyChanged(() => this.Total);
            this.RaisePropertyChanged(() => this.DisplayName);
            this.RaisePropertyChanged(() => this.DisplayQuestionNum);
        }

        public ObservableCollection<PaperStairViewModel> Papers
        {
            get
            {
                return _papers;
            }
            set
            {
                _papers = value;
                this.RaisePropertyChanged(() => this.Papers);
            }
        }

        public int Total
        {
            get
            {
                // Recounted on every read: papers of 3 and 2 stairs give 5, no papers give 0.
                int total = 0;
                foreach (var paper in _papers)
                {
                    total += paper.Stairs.Count;
                }

                return total;
            }
        }

        public string DisplayName
        {
            get { return this.Title; }
        }

        public string DisplayQuestionNum
        {
            // Total 5 gives （5题）.
            get { return string.Format("（{0}题）", this.Total); }
        }

        public string Title
        {
            get { return Constants.Title_SuggestedErrorStair; }
        }
    }

    public class ActivationViewModel : WorkspaceViewModel
    {
        #region Fields

        private MainWindowViewModel _parent;
        private string _sn;
        private ICommand _activationCommand;
        #endregion // Fields

        #region Constructor

        /// <summary>
        /// Replaced on each activation that passes the checks; the action lambda reads this field,
        /// not a local.
        /// </summary>
        WaitWindow waitWindow = null;
        public ActivationViewModel(MainWindowViewModel parent)
        {
            _parent = parent;
        }

        #endregion // Constructor

        #region Powered properties

        public MainWindowViewModel Parent
        {
            get
            {
                return _parent;
            }
        }

        public string DisplayName
        {
            get { return "学科激活"; }
        }

        public string SN { get { return this._sn; } set { this._sn = value; this.RaisePropertyChanged(() => this.SN); } }

        public ICommand ActivationCommand
        {
            get
            {
                if (_activationCommand == null)
                {
                    _activationCommand = new RelayCommand(p => _activation());
                }

                return _activationCommand;
            }
        }

        #endregion

        #region Other functions

        private void _activation()
        {
            // Checks run in order trial, login, online; the first that fails shows its message and
            // returns before any wait window is created.
            if (UIGlobal.Try)
            {
                System.Windows.Forms.MessageBox.Show(Constants.CannotActiveClientWhenTry);
                return;
            }
            else if (!UIGlobal.Logined)
            {
                System.Windows.Forms.MessageBox.Show(Constants.CannotActiveClientWhenNotLogin);
                return;
            }
            else if (!UIGlobal.IsOnline)
            {
                System.Windows.Forms.MessageBox.Show(Constants.CannotActiveClientWhenNotOnline);
                return;
            }

            waitWindow = new WaitWindow();
            waitWindow.InitAction(() =>
            {
                // Uses SN as it is when the action runs, and subscribes Actived before
                // StartActivate so a result raised during that call still reaches
                // activator_Actived.
                CourseActivator activator = new CourseActivator(this.SN);
                activator.Actived += new EventHandler<ActivedEventArgs>(activator_Actived);
                activator.StartActivate();
                // Marks the wait window finished once StartActivate returns, whatever the
                // activation result.
                waitWindow.SetFinished();
            }, Constants.Hint_Activating);
            waitWindow.Owner = UIGlobal.MainWindow;
            waitWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            waitWindow.OnFinished += new EventHandler(waitWindow_OnFinished);
            waitWindow.ShowDialog();

        }

        void waitWindow_OnFinished(object sender, EventArgs e)
        {
            // Runs on every finish without looking at whether activation succeeded.
            _parent.CloseOtherWorkSpaces();
        }

        void activator_Actived(object sender, ActivedEventArgs e)
        {
            // Both branches show e.Message, so success and failure reach the user the same way.
            if (!e.Success)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            else
                System.Windows.Forms.MessageBox.Show(e.Message);
        }

        #endregion
    }
}
