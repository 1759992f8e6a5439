/*
 * Hosts one step of a courseware sequence on a canvas and raises StepFinished when that step is
 * completed. When WPF raises Initialized, the panel scans its children once: it collapses the tips
 * control, collects cancel buttons, and hooks flagged buttons, hot-key buttons and main menus so
 * that their signals finish the step. It also makes the child named by FocusControl focusable. A
 * step can also finish through FinishButton, StepFinishedByManual, or a DispatcherTimer that
 * Initialize starts when DelayToFinish is positive. FocusControl and each child's flags have to be
 * set before Initialized fires; changing them afterwards rewires nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using renledor.Coursewares.Controls.StepPanels;
using System.Windows.Media;
using System.Windows.Input;
using renledor.Coursewares.Controls.Menus;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace renledor.Coursewares.Controls
{ 
    public class StepPanel : Canvas
    {
        public event EventHandler StepFinished;

        public event EventHandler Initializing;

        public event EventHandler Click;

        private ICustomButton _finishButton;

        private ITipsControl _tipsHelper;

        private string _branchFlag;

        /// <summary>
        /// -1 means no timed finish; any value of 0 or less keeps the timer from starting.
        /// </summary>
        private int _delayToFinish = -1;

        private DispatcherTimer timer = new DispatcherTimer();

        private List<ICustomButton> _cancelButtons;

        private string _focusControl;

        /// <summary>
        /// Makes the scan hook only the first child whose Name matches FocusControl.
        /// </summary>
        private bool focusControlFound=false;

        private ImageSource _imageSource;

        private string _finishButtonName;

        public StepPanel(): base()
        {
            // Default branch flag; this class only stores and returns it.
            _branchFlag = "0,";
            Focusable = true;
            Initialized += StepPanel_Initialized;
            timer.Tick += timer_Tick;
            MouseLeftButtonUp += StepPanel_MouseLeftButtonUp;
        }

        void StepPanel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Source is the element the click started on, so releasing over a child control
            // neither focuses the panel nor raises Click.
            if (e.Source is StepPanel)
            {
                Focus();
                OnClick();
            }
        }

        /// <summary>
        /// Runs once the DelayToFinish interval has passed after Initialize started the timer.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            OnStepFinished();
            timer.Stop();
        }

        protected void OnClick()
        {
            if (Click != null) Click(this, new EventArgs());
        }

        void StepPanel_Initialized(object sender, EventArgs e)
        {
            // The list is rebuilt here and replaces anything assigned to CancelButtons before
            // initialization.
            _cancelButtons = new List<ICustomButton>();
            for (int i = 0; i < Children.Count; i++)
            {
                if (!string.IsNullOrEmpty(_focusControl) && focusControlFound==false)
                {
                    // The name match is exact and case-sensitive.
                    if ((Children[i] as FrameworkElement).Name.Equals(_focusControl))
                    {
                        focusControlFound = true;
                        Children[i].Focusable = true;
                        Children[i].MouseLeftButtonUp += FocusControl_MouseLeftButtonUp;
                    }
                }
                // Checked before ICustomButton, so a child that implements both is handled only as
                // the tips control; with several tips controls each is collapsed, but the last one
                // stays in TipsHelper.
                if (Children[i] is ITipsControl)
                {
                    _tipsHelper = Children[i] as ITipsControl;
                    _tipsHelper.Visibility = Visibility.Collapsed;
                }
                else if (Children[i] is ICustomButton )
                {
                    ICustomButton cb = Children[i] as ICustomButton;
                    // Cancel buttons never finish the step here, even when their NextWhen flags
                    // are set; they are only listed and exposed through CancelButtons.
                    if (cb.CancelButton) _cancelButtons.Add(cb);
                    else
                    {
                        // Each flag adds its own subscription, so a button with both NextWhenClick
                        // and NextWhenMouseEntered raises StepFinished on the hover and again on
                        // the click.
                        if (cb.NextWhenClick) cb.Click+= NextEventFired;
                        if (cb.NextWhenDoubleClick) cb.DoubleClick+= NextEventFired;
                        if (cb.NextWhenMouseEntered) cb.MouseEntered+= NextEventFired;
                        if (cb.NextWhenRightClick) cb.RightClick+= NextEventFired;
                    }
                }
                else if (Children[i] is CustomHotKeyButton)
                {
                    (Children[i] as CustomHotKeyButton).AHotKeyPressed += NextEventFired;
                }
                else if (Children[i] is IMainMenu)
                {
                    (Children[i] as IMainMenu).Next += NextEventFired;
                }
            }
        }

        private void NextEventFired(object sender, EventArgs e)
        {
            OnStepFinished();
        }

        private void FocusControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as UIElement).Focus();
        }

        protected virtual void OnStepFinished()
        {
            // A step finished early must not be finished again by its pending delay.
            timer.Stop();
            if (StepFinished != null) StepFinished(this, new EventArgs());
        }

        protected virtual void OnInitializing()
        {
            if (Initializing != null) Initializing(this, new EventArgs());
        }

        private void _finishButton_Click(object sender, EventArgs e)
        {
            OnStepFinished();
        }
        public ICustomButton FinishButton
        {
            get { return _finishButton; }
            set
            {
                // Detaching from the old button stops it from finishing this step once it has been
                // replaced.
                if (_finishButton != null)
                    _finishButton.Click -= _finishButton_Click;
                _finishButton = value;
                if (_finishButton != null)
                {
                    // Removing before adding keeps a single subscription, so a button that is
                    // assigned twice still raises StepFinished once per click.
                    _finishButton.Click -= _finishButton_Click;
                    _finishButton.Click += _finishButton_Click;
                }
            }
        }

        public ITipsControl TipsHelper
        {
            get { return _tipsHelper; }
            set { _tipsHelper = value; }
        }
        public string BranchFlag
        {
            get { return _branchFlag; }
            set { _branchFlag = value; }
        }

        public int DelayToFinish
        {
            get { return _delayToFinish; }
            // The interval is counted in whole seconds, so 5 gives a five-second wait; a value of
            // 0 or less keeps the previous interval, and Initialize won't start the timer.
            set { _delayToFinish = value; if (value > 0) timer.Interval = new TimeSpan(0, 0, value); }
        }

        public List<ICustomButton> CancelButtons
        {
            get { return _cancelButtons; }
            set { _cancelButtons = value; }
        }

        public string FocusControl
        {
            get
            {
                return _focusControl;
            }
            set
            {
                _focusControl = value;
            }
        }

        public string FinishButtonName
        {
            get { return _finishButtonName; }
            set { _finishButtonName = value; }
        }

        public ImageSource ImageSource
        {
            get
            {
                return _imageSource;
            }
            set
            {
                _imageSource = value;
                // Every set replaces Background with a new ImageBrush built from the value.
                Background = new ImageBrush(value);
            }
        }

        public virtual void Initialize()
        {
            // The panel is made visible before Initializing handlers run, and the delay only
            // starts after they return.
            Visibility = Visibility.Visible;
            OnInitializing();
            if (DelayToFinish > 0) timer.Start();
        }

        public virtual void Hide()
        {
            Visibility = Visibility.Collapsed;
            // Initialize starts the delay again when the step is shown.
            timer.Stop();
        }

        public virtual void StepFinishedByManual()
        {
            // Lets outside code finish the step directly, which also stops any pending delay.
            OnStepFinished();
        }


    }
}
