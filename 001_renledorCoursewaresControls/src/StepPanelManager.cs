/*
 * Runs an ordered sequence of step panels, using CurrentStep as the index of the active one. A
 * panel's StepFinished moves forward: the current panel is hidden and the next is initialized, and
 * after the last panel the FinalStepPanel is initialized instead. Cancel buttons on a panel move
 * back a given number of steps, and Initialize or the help control's redo button returns to step
 * 0. The FinalStepPanel's own StepFinished is re-raised as FinalStepFinished. Set
 * CoursewareControl before HelpControl and FinalStepPanel, because their setters read IsTestMode
 * only at the moment of assignment.
 */
using System;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Controls;

namespace renledor.Coursewares.Controls
{
    public class StepPanelManager
    {
        #region Properties
        private ObservableCollection<StepPanel> _stepPanels;

        private HelpControl _helpControl;
        [Obsolete("已经过时的属性")]
        public HelpControl HelpControl
        {
            get { return _helpControl; }
            // Detaches the old control before replacing it. Removing handlers before adding them
            // keeps a single subscription when the same control is assigned again.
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
                    if (CoursewareControl != null)
                    {
                        if (CoursewareControl.IsTestMode)
                            _helpControl.Visibility = Visibility.Collapsed;
                        else
                            _helpControl.Visibility = Visibility.Visible;
                    }

                    _helpControl.HelpButtonClicked -= new EventHandler(_helpControl_HelpButtonClicked);
                    _helpControl.HelpButtonClicked += new EventHandler(_helpControl_HelpButtonClicked);

                    _helpControl.ReDoButtonClicked -= new EventHandler(_helpControl_ReDoButtonClicked);
                    _helpControl.ReDoButtonClicked += new EventHandler(_helpControl_ReDoButtonClicked);
                }
            }
        }

        private void _helpControl_ReDoButtonClicked(object sender, EventArgs e)
        {
            Initialize();
        }

        /// <summary>
        /// The index check guards against CurrentStep having been set out of range through its
        /// public setter.
        /// </summary>
        private void _helpControl_HelpButtonClicked(object sender, EventArgs e)
        {
            if (StepPanels.Count > 0 && CurrentStep < StepPanels.Count)
            {
                if (StepPanels[CurrentStep].TipsHelper != null)
                    StepPanels[CurrentStep].TipsHelper.Show();
            }
        }

        private FinalStepPanel _finalStepPanel;

        private ICoursewareControl _coursewareControl;
        public ICoursewareControl CoursewareControl
        {
            get { return _coursewareControl; }
            set
            {
                _coursewareControl = value;

            }
        }

        public ObservableCollection<StepPanel> StepPanels
        {
            get { return _stepPanels; }
        }

        public FinalStepPanel FinalStepPanel
        {
            get { return _finalStepPanel; }
            // IsTestMode is copied once here, so later changes to CoursewareControl do not reach
            // this panel.
            set
            {
                _finalStepPanel = value;
                if (_finalStepPanel != null)
                {
                    if (CoursewareControl != null)
                    {
                        _finalStepPanel.IsTestMode = CoursewareControl.IsTestMode;
                    }
                    _finalStepPanel.StepFinished -= new EventHandler(_finalStepPanel_StepFinished);
                    _finalStepPanel.StepFinished += new EventHandler(_finalStepPanel_StepFinished);
                }
            }
        }

        private int _currentStep;
        /// <summary>
        /// This setter has no range check, so every method that reads CurrentStep checks the bounds
        /// itself.
        /// </summary>
        public int CurrentStep
        {
            get { return _currentStep; }
            set { _currentStep = value; }
        }
        #endregion Properties

        #region Events
        private void _finalStepPanel_StepFinished(object sender, EventArgs e)
        {
            OnFinalStepFinished();
        }

        public event EventHandler FinalStepFinished;

        protected void OnFinalStepFinished()
        {
            if (FinalStepFinished != null)
                FinalStepFinished(this, new EventArgs());
        }

        #endregion Events

        #region Constructor
        /// <summary>
        /// The collection handler is attached before any panel can be added, so each Add gets
        /// wired.
        /// </summary>
        public StepPanelManager()
            : base()
        {
            CurrentStep = 0;
            _stepPanels = new ObservableCollection<StepPanel>();
            StepPanels.CollectionChanged += new NotifyCollectionChangedEventHandler(StepPanels_CollectionChanged);
        }

        /// <summary>
        /// Only e.NewItems[0] is wired. A single ObservableCollection Add or Insert reports exactly
        /// one new item, and a Remove has no NewItems, so nothing is unhooked.
        /// </summary>
        private void StepPanels_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                StepPanel stepPanel = (StepPanel)e.NewItems[0];
                stepPanel.StepFinished +=new EventHandler(StepFinished);
                
                // 为当前 StepPanel 的 CancelButton 添加 Cancel 事件
                if (stepPanel.CancelButtons != null && stepPanel.CancelButtons.Count > 0)
                {
                    for (int i = 0; i < stepPanel.CancelButtons.Count; i++)
                    {
                        stepPanel.CancelButtons[i].Cancel += new EventHandler<Coursewares.Controls.StepPanels.CancelEventArgs>(CancelButton_Cancel);
                    }
                }

            }
        }

        // Cancel 事件处理，返回到之前的步骤
        private void CancelButton_Cancel(object sender, Coursewares.Controls.StepPanels.CancelEventArgs e)
        {
            BackToPrevious(e.CancelStep);
        }
      
        #endregion Constructor
        #region Public Methods

        // 当前步骤完成触发函数
        private void StepFinished(object sender, EventArgs e)
        {
            NextStep();
        }

        // 部分Courseware 的 StepPanel 不需要隐藏时调用
        private void NextStep(bool hidePreviousPanel)
        {
            if (StepPanels.Count > 0)
            {
                if (hidePreviousPanel)
                {
                    if (CurrentStep >= 0 && CurrentStep < StepPanels.Count)
                        StepPanels[CurrentStep].Hide();
                }
                if (CurrentStep < StepPanels.Count - 1)
                {
                    CurrentStep = CurrentStep + 1;
                    StepPanels[CurrentStep].Initialize();
                }
                else if (CurrentStep == StepPanels.Count - 1)
                {
                    if (FinalStepPanel != null)
                        FinalStepPanel.Initialize();
                }
            }
        }

        public void NextStep()
        {
            NextStep(true);
        }

        /// <summary>
        /// Moves forward but leaves the finished panel on screen.
        /// </summary>
        public void NextStepAndDisplayPreviousPanel()
        {
            NextStep(false);
        }

        /// <summary>
        /// Hands completion to the current panel's StepFinishedByManual, and does nothing when
        /// there are no panels or CurrentStep is past the end.
        /// </summary>
        public void CurrentStepFinished()
        {
            if (StepPanels.Count > 0)
            {
                if (CurrentStep < StepPanels.Count)
                {
                    StepPanels[CurrentStep].StepFinishedByManual();
                }
            }
        }

        /// <summary>
        /// Steps back exactly one panel. At step 0, or with an index out of range, nothing changes.
        /// </summary>
        public void BackToPrevious()
        {
            if (StepPanels.Count > 0)
            {
                // 只有前一个，或者当前已经在第一个 StepPanel 时(CurrentStep = 0)不处理
                if (CurrentStep > 0 && CurrentStep < StepPanels.Count)
                {
                    StepPanels[CurrentStep].Hide();
                    CurrentStep = CurrentStep - 1;
                    StepPanels[CurrentStep].Initialize();
                }
            }
        }




        /// <summary>
        /// Hides stepCount panels counting down from the current one, then initializes the one
        /// reached. Example: CurrentStep 4, stepCount 2 hides panels 4 and 3 and initializes panel
        /// 2. A stepCount of 0 or less hides nothing and re-initializes the current panel. Going
        /// back further than the first step stops at panel 0.
        /// </summary>
        public void BackToPrevious(int stepCount)
        {
            if (StepPanels.Count > 0)
            {
                // 只有前一个，或者当前已经在第一个 StepPanel 时(CurrentStep = 0)不处理
                if (CurrentStep > 0 && CurrentStep < StepPanels.Count)
                {
                    //回退到第一个步骤为止，不会出现负的索引
                    //隐藏当前步骤，并转换到前一个步骤
                    for (int i = 1; i <= stepCount && CurrentStep > 0; i++)
                    {
                        StepPanels[CurrentStep].Hide();
                        CurrentStep = CurrentStep - 1;
                    }

                    //Initialize the new previous step
                    StepPanels[CurrentStep].Initialize();
                }
            }
        }

        /// <summary>
        /// Also used by the help control's redo button. Panel 0 is initialized before the rest are
        /// hidden, and the final panel is hidden first, so only the first step stays active.
        /// </summary>
        public void Initialize()
        {
            CurrentStep = 0;
            //跳到第一步
            if (FinalStepPanel != null)
                FinalStepPanel.Hide();

            if (StepPanels.Count > 0)
            {
                StepPanels[0].Initialize();
                for (int i = 1; i < StepPanels.Count; i++)
                {
                    StepPanels[i].Hide();
                }
            }
        }
        #endregion Public Methods
    }
}
