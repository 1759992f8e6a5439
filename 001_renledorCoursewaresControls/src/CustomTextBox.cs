/*
 * A single-line text box that raises Click once its text matches TargetValue, ignoring case. In
 * the default mode each text change is checked, and in the other mode (NextByEnterPressed) only an
 * Enter key release is checked. A one-shot flag stops Click from being raised more than once. When
 * the parent StepPanel raises Initializing, the box restores InitValue, takes focus and re-arms
 * the flag. Most ICustomButton members return fixed values.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using renledor.Coursewares.Controls.StepPanels;

namespace renledor.Coursewares.Controls
{
    public class CustomTextBox : TextBox, renledor.Coursewares.Controls.StepPanels.ICustomButton
    {
        string _targetValue;
        string _initValue;
        /// <summary>
        /// Set after the first Click and cleared only in the Initializing handler, so Click fires
        /// at most once per step initialization.
        /// </summary>
        private Boolean eventFired = false;
        private Boolean nextByEnterPressed = false;

        public Boolean NextByEnterPressed
        {
            get { return nextByEnterPressed; }
            set { nextByEnterPressed = value; }
        }

        public String InitValue
        {
            get { return _initValue; }
            set { _initValue = value; }
        }

        public String TargetValue
        {
            get { return _targetValue; }
            set { _targetValue = value; }
        }

        public CustomTextBox()
            : base()
        {
            FontFamily = new System.Windows.Media.FontFamily("宋体");
            KeyUp += new KeyEventHandler(CustomTextBox_KeyUp);
            TextChanged += new TextChangedEventHandler(CustomTextBox_TextChanged);
            Initialized += new EventHandler(CustomTextBox_Initialized);
            MaxLines = 1;
            Padding = new Thickness(0, 0, 0, 0);
            UndoLimit = 0;
            TargetValue = "";
            InitValue = "";
            BorderThickness = new Thickness(0);
        }

        /// <summary>
        /// This path is active only when Enter mode is off. Every edit is tested, so Click fires at
        /// the first moment the text equals the target. For example, typing toward target "ABC"
        /// fires on reaching "abc".
        /// </summary>
        void CustomTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!NextByEnterPressed)
            {
                if (IsNextValid())
                {
                    if (!eventFired)
                    {
                        OnClick();
                        eventFired = true;
                    }
                }
            }
        }

        /// <summary>
        /// The handler is attached only if the direct parent is a StepPanel when Initialized runs.
        /// Otherwise the flag is never reset after the first Click.
        /// </summary>
        void CustomTextBox_Initialized(object sender, EventArgs e)
        {
            if (this.Parent != null && this.Parent is StepPanel)
            {
                (this.Parent as StepPanel).Initializing += new EventHandler(CustomTextBox_Initializing);
            }
        }

        /// <summary>
        /// Assigning Text raises TextChanged before the flag is cleared. A box that has already
        /// fired stays silent here, while an unfired box whose InitValue matches the target fires
        /// at once.
        /// </summary>
        void CustomTextBox_Initializing(object sender, EventArgs e)
        {
            Text = InitValue;
            this.Focus();
            eventFired = false;
        }

        /// <summary>
        /// The check happens on key release and only for Return, so typing alone never advances in
        /// this mode.
        /// </summary>
        void CustomTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (NextByEnterPressed)
            {
                if (e.Key == Key.Return)
                {
                    if (IsNextValid())
                    {
                        if (!eventFired)
                        {
                            OnClick();
                            eventFired = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Both sides are lowercased before comparing, so "Abc" and "aBC" both become "abc" and
        /// match.
        /// </summary>
        public Boolean IsNextValid()
        {
            if (Text.ToLower().Equals(TargetValue.ToLower()))
                return true;
            else
            {
                return false;
            }
        }


        public event EventHandler Click;
        public event EventHandler<renledor.Coursewares.Controls.StepPanels.CancelEventArgs> Cancel;
        public event EventHandler RightClick;
        public event EventHandler DoubleClick;
        public event EventHandler MouseEntered;

        protected void OnClick()
        {
            if (Click != null) Click(this, new EventArgs());
        }

        #region ICustomButton 成员

        private Boolean _nextWhenClick = false;

        public Boolean NextWhenClick
        {
            get { return _nextWhenClick; }
            set { _nextWhenClick = value; }
        }

        /// <summary>
        /// Setters discard the value. These members always report false, and CancelStep always
        /// reports 1.
        /// </summary>
        public Boolean NextWhenRightClick
        {
            get { return false; }
            set { }
        }

        public Boolean NextWhenDoubleClick
        {
            get { return false; }
            set { }
        }

        public Boolean NextWhenMouseEntered
        {
            get { return false; }
            set { }
        }

        public int CancelStep
        {
            get { return 1; }
            set { }
        }

        public Boolean CancelButton
        {
            get { return false; }
            set { }
        }

        #endregion
    }
}
