/*
 * A transparent button that stores its selected state in its Opacity, where 0 means unselected and
 * 0.25 means selected. A left-button release toggles that state, and selecting may require a
 * modifier key read from the Windows Forms keyboard state. OnSelected or OnDeselected then update
 * IsSelected and raise the matching event. Once loaded, the button hooks its parent's left-button
 * press, so pressing directly on a StepPanel parent clears the selection. A StepPanel parent's
 * Initializing event resets the button through Init.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace renledor.Coursewares.Controls
{
    public class CustomSelectionButton : CustomBaseButton
    {
        public event EventHandler Selected;

        public event EventHandler Deselected;

        /// <summary>
        /// When true, which is the constructor's default, selecting needs a held modifier key. When
        /// false, any release on an unselected button selects it.
        /// </summary>
        public bool ByModifier { get; set; }

        /// <summary>
        /// Compared case-sensitively with "Ctrl", "Shift" and "Alt". Null or empty means Ctrl, and
        /// any other text means a release never selects.
        /// </summary>
        public string ModifierKey { get; set; }

        /// <summary>
        /// Not linked to Opacity: setting it by hand changes neither the look nor the toggle, which
        /// reads Opacity.
        /// </summary>
        public bool IsSelected { get; set; }

        protected void OnSelected()
        {
            // IsSelected is set before OnClick and the Selected event run, while Opacity is still
            // 0, because callers raise it to 0.25 only afterwards.
            IsSelected = true;
            OnClick();
            if (Selected != null) Selected(this, new EventArgs());
        }

        protected void OnDeselected()
        {
            IsSelected = false;
            if (Deselected != null) Deselected(this, new EventArgs());
        }

        public FrameworkElement Element
        {
            set
            {
                if (value != null)
                {
                    // Removing the handler first stops repeated assignments of the same element,
                    // for example when Loaded fires again, from attaching it twice.
                    value.MouseLeftButtonDown -= new MouseButtonEventHandler(Element_MouseLeftButtonDown);
                    value.MouseLeftButtonDown += new MouseButtonEventHandler(Element_MouseLeftButtonDown);
                }
            }
        }

        public CustomSelectionButton()
        {
            this.MouseLeftButtonUp += new MouseButtonEventHandler(CustomSelectionButton_MouseLeftButtonUp);
            Opacity = 0;
            Initialized += new EventHandler(CustomSelectionButton_Initialized);
            Loaded += new RoutedEventHandler(CustomSelectionButton_Loaded);
            ByModifier = true;
        }

        void CustomSelectionButton_Loaded(object sender, RoutedEventArgs e)
        {
            if (Parent != null)
            {
                Element = Parent as FrameworkElement;
                if (Parent is StepPanel)
                {
                    (Parent as StepPanel).Initializing += new EventHandler(CustomSelectionButton_Initializing);
                }
            }
        }

        private void CustomSelectionButton_Initialized(object sender, EventArgs e)
        {

        }

        void CustomSelectionButton_Initializing(object sender, EventArgs e)
        {
            Init();
        }

        private void Element_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // OriginalSource is the StepPanel only when the press lands on the panel itself rather
            // than on one of its children, such as this button.
            if (e.OriginalSource is StepPanel)
            {
                if (Opacity != 0)
                {
                    Opacity = 0;
                    OnDeselected();
                }
            }
        }

        private void CustomSelectionButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Example: with ByModifier true and ModifierKey "Shift", a release on an unselected
            // button while Shift is held selects it, and without Shift nothing changes. A release
            // on a selected button deselects it whatever keys are held.
            if (Opacity == 0)
            {
                if (ByModifier)
                {
                    if (!string.IsNullOrEmpty(ModifierKey))
                    {
                        if (ModifierKey == "Ctrl")
                        {
                            if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) != 0)
                            {
                                OnSelected();
                                Opacity = 0.25;
                            }
                        }
                        else if (ModifierKey == "Shift")
                        {
                            if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) != 0)
                            {
                                OnSelected();
                                Opacity = 0.25;
                            }


                        }
                        else if (ModifierKey == "Alt")
                        {
                            if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Alt) != 0)
                            {
                                OnSelected();
                                Opacity = 0.25;
                            }
                        }
                    }
                    else
                    {
                        if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) != 0)
                        {
                            OnSelected();
                            Opacity = 0.25;
                        }

                    }
                }
                else
                {
                    OnSelected();
                    Opacity = 0.25;
                }
            }
            else
            {
                OnDeselected();
                Opacity = 0;
            }
        }

        static CustomSelectionButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomSelectionButton), new FrameworkPropertyMetadata(typeof(CustomSelectionButton)));
        }

        /// <summary>
        /// Resets to unselected without raising Deselected, so subscribers are not told.
        /// </summary>
        public void Init()
        {
            Opacity = 0;
            IsSelected = false;
        }
    }
}
