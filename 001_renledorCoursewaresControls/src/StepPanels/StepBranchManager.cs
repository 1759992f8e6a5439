/*
 * Coordinates several step sequences, each a StepPanelManager, with one of them as the current
 * branch that navigation calls act on. Adding a manager to StepBranchs hooks its final-step event,
 * and the first such event raises TestFinished once until BranchInitialize rearms it. When a help
 * control is assigned, its help button shows the current step's tips and its redo button calls
 * BranchInitialize.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Specialized;

namespace renledor.Coursewares.Controls.StepPanels
{
    public class StepBranchManager
    {
        #region Fields
        private HelpControl _helpControl;
        private int currentBranch;
        private ObservableCollection<StepPanelManager> _stepBranchs;
        #endregion

        #region Properties
        /// <summary>
        /// Stored without range checking; an index at or past StepBranchs.Count makes the guarded
        /// navigation methods and the help handler return without doing anything.
        /// </summary>
        public int CurrentBranch
        {
            get
            {
                return currentBranch;
            }
            set
            {
                currentBranch = value;
            }
        }
        public HelpControl HelpControl
        {
            get { return _helpControl; }
            // Handlers move from the old control to the new one. Removing before adding keeps a
            // reassignment of the same control from subscribing twice, since delegates with the
            // same target and method compare equal.
            set
            {
                if (_helpControl != null)
                {
                    _helpControl.HelpButtonClicked -= new EventHandler(_helpControl_HelpButtonClicked);
                    _helpControl.ReDoButtonClicked -= new EventHandler(_helpControl_ReDoButtonClicked);
                }
                _helpControl = value;
                if (_helpControl != null)
                {
                    _helpControl.HelpButtonClicked -= new EventHandler(_helpControl_HelpButtonClicked);
                    _helpControl.HelpButtonClicked += new EventHandler(_helpControl_HelpButtonClicked);
                    _helpControl.ReDoButtonClicked -= new EventHandler(_helpControl_ReDoButtonClicked);
                    _helpControl.ReDoButtonClicked += new EventHandler(_helpControl_ReDoButtonClicked);
                }
            }
        }
        public ObservableCollection<StepPanelManager> StepBranchs
        {
            get { return _stepBranchs; }
        }
        #endregion

        #region Events
        public event EventHandler TestFinished;
        protected void OnTestFinished()
        {
            if (TestFinished != null)
                TestFinished(this, new EventArgs());
        }
        #endregion

        #region Constructors
        public StepBranchManager()
        {
            _stepBranchs = new ObservableCollection<StepPanelManager>();
            _stepBranchs.CollectionChanged += new NotifyCollectionChangedEventHandler(_stepBranchs_CollectionChanged);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only the first entry of NewItems is hooked; a plain Add raises one item per event, so
        /// each added manager gets its handler.
        /// </summary>
        void _stepBranchs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                StepPanelManager stepPanelManager = (StepPanelManager)e.NewItems[0];
                stepPanelManager.FinalStepFinished += new EventHandler(stepPanelManager_FinalStepFinished);
            }
        }

        /// <summary>
        /// Latch for TestFinished: if two branches finish, only the first report raises it, and
        /// BranchInitialize clears it.
        /// </summary>
        private bool finishedEventFired = false;
        void stepPanelManager_FinalStepFinished(object sender, EventArgs e)
        {
            if (!finishedEventFired)
            {
                finishedEventFired = true;
                OnTestFinished();
            }
        }
        void _helpControl_ReDoButtonClicked(object sender, EventArgs e)
        {
            BranchInitialize();
        }

        /// <summary>
        /// Shows the tips of the current step in the current branch, skipping out-of-range branch
        /// or step indices and steps without a TipsHelper.
        /// </summary>
        void _helpControl_HelpButtonClicked(object sender, EventArgs e)
        {
            if (StepBranchs.Count <= 0 || currentBranch >= StepBranchs.Count)
                return;

            StepPanelManager stepPanelManager = StepBranchs[currentBranch];

            if (stepPanelManager.StepPanels.Count > 0 && stepPanelManager.CurrentStep < stepPanelManager.StepPanels.Count)
            {
                if (stepPanelManager.StepPanels[stepPanelManager.CurrentStep].TipsHelper != null)
                {
                    stepPanelManager.StepPanels[stepPanelManager.CurrentStep].TipsHelper.Show();
                }
            }
        }

        /// <summary>
        /// Switches the current branch before advancing, so later calls without an argument keep
        /// acting on this branch.
        /// </summary>
        public void NextStep(int branchNumber)
        {
            currentBranch = branchNumber;
            NextStepAndDisplayPreviousPanel();
        }

        public void NextStepAndDisplayPreviousPanel()
        {
            if (StepBranchs.Count <= 0 || currentBranch >= StepBranchs.Count)
                return;

            StepBranchs[currentBranch].NextStepAndDisplayPreviousPanel();
        }
        public void NextStep()
        {
            if (StepBranchs.Count <= 0 || currentBranch >= StepBranchs.Count)
                return;

            StepBranchs[currentBranch].NextStep();
        }

        /// <summary>
        /// Leaves CurrentBranch unchanged and has no range guard, so branchNumber must be a valid
        /// index or the collection indexer throws.
        /// </summary>
        public void NextStepWithStepBranch(int branchNumber)
        {
            StepBranchs[branchNumber].NextStep();
        }
        public void PreviousStep()
        {
            if (StepBranchs.Count <= 0 || currentBranch >= StepBranchs.Count)
                return;

            StepBranchs[currentBranch].BackToPrevious();
        }
        /// <summary>
        /// Same guard as the parameterless overload; stepCount is passed on to the manager
        /// unchanged.
        /// </summary>
        public void PreviousStep(int stepCount)
        {
            if (StepBranchs.Count <= 0 || currentBranch >= StepBranchs.Count)
                return;

            StepBranchs[currentBranch].BackToPrevious(stepCount);
        }
        /// <summary>
        /// Clears the latch first so a rerun after a redo can raise TestFinished again, then resets
        /// every branch in order.
        /// </summary>
        public void BranchInitialize()
        {
            finishedEventFired = false;
            for (int s = 0; s < StepBranchs.Count; s++)
            {
                StepBranchs[s].Initialize();
            }
        }
        #endregion
    }
}
