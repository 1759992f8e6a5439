/*
 * Provides a fixed-size content control that turns WPF mouse input into its own plain events and
 * stores per-button settings that a step panel reads. The constructor subscribes to
 * right-button-up, double-click and mouse-enter, and each handler forwards to a protected On
 * method that raises the matching event only when it has subscribers. Click has no input handler
 * here, so a derived class decides when to call OnClick, which raises Click and then, for a cancel
 * button, Cancel with CancelStep. The NextWhen flags are only stored in this class.
 */
using System;
using System.Windows.Controls;
using renledor.Coursewares.Controls.StepPanels;
using System.Windows.Input;

namespace renledor.Coursewares.Controls
{
    public class CustomBaseButton : ContentControl, ICustomButton
    {
        /// <summary>
        /// Step count passed in the CancelEventArgs that a cancel button raises; starts at 1.
        /// </summary>
        private int _cancelStep = 1;

        public event EventHandler Click;

        public event EventHandler<CancelEventArgs> Cancel;

        public event EventHandler RightClick;

        public event EventHandler DoubleClick;

        public event EventHandler MouseEntered;

        static CustomBaseButton()
        {
            // Points the default style key at this type, so WPF looks up a theme style keyed by
            // CustomBaseButton instead of using the ContentControl style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomBaseButton), new System.Windows.FrameworkPropertyMetadata(typeof(CustomBaseButton)));
        }

        public CustomBaseButton():base()
        {
            MouseRightButtonUp += CustomBaseButton_MouseRightButtonUp;
            MouseDoubleClick +=CustomBaseButton_MouseDoubleClick;
            MouseEnter += CustomBaseButton_MouseEnter;
            // Starts with empty content at 71 by 17; values set in XAML are applied after the
            // constructor and replace these.
            Content = "";
            Height = 17;
            Width = 71;

        }

        void CustomBaseButton_MouseEnter(object sender, MouseEventArgs e)
        {
            OnMouseEntered();
        }

        void CustomBaseButton_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            OnDoubleClick();
        }

        void CustomBaseButton_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            OnRightClick();
        }

        protected void OnMouseEntered()
        {
            if (MouseEntered != null) MouseEntered(this, new EventArgs());
        }

        protected void OnCancel()
        {
            if (Cancel != null) Cancel(this, new CancelEventArgs(CancelStep));
        }

        protected void OnClick()
        {
            if (Click != null) Click(this, new EventArgs());
            // Cancel is raised after Click, so for one press the Click subscribers run before the
            // Cancel subscribers.
            if (CancelButton) OnCancel();
        }

        protected void OnRightClick()
        {
            if (RightClick != null) RightClick(this, new EventArgs());
        }

        protected void OnDoubleClick()
        {
            if (DoubleClick != null) DoubleClick(this, new EventArgs());
        }

        [System.ComponentModel.Category("Common Properties")]
        public int CancelStep
        {
            get { return _cancelStep; }
            set { _cancelStep = value; }
        }

        /// <summary>
        /// Each NextWhen backing field starts false, so a button finishes no step until a flag is
        /// set.
        /// </summary>
        private bool _nextWhenDoubleClick=false;
        [System.ComponentModel.Category("Common Properties")]
        public bool NextWhenClick
        {
            get { return _nextWhenClick; }
            set { _nextWhenClick = value; }
        }

        private bool _nextWhenRightClick = false;
        [System.ComponentModel.Category("Common Properties")]
        public bool NextWhenRightClick
        {
            get { return _nextWhenRightClick; }
            set { _nextWhenRightClick = value; }
        }

        [System.ComponentModel.Category("Common Properties")]
        public bool NextWhenDoubleClick
        {
            get { return _nextWhenDoubleClick; }
            set { _nextWhenDoubleClick = value; }
        }

        private bool _nextWhenClick=false;
        [System.ComponentModel.Category("Common Properties")]
        public bool NextWhenMouseEntered
        {
            get { return _nextWhenMouseEntered; }
            set { _nextWhenMouseEntered = value; }
        }

        private bool _nextWhenMouseEntered=false;
        private bool _cancelButton;

        /// <summary>
        /// When true, a StepPanel puts this button in its cancel list instead of hooking its events
        /// to finish the step.
        /// </summary>
        [System.ComponentModel.Category("Common Properties")]
        public bool CancelButton
        {
            get => _cancelButton;
            set => _cancelButton = value;
        }

    }
}
