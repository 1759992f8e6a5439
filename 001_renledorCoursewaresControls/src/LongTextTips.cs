/*
 * Shows a text tip and highlights up to five Borders that sit beside it on the same Canvas. On
 * Loaded it finds those Borders by their configured names, hides them and gives them a red
 * outline. Each time the control becomes visible, it runs one flash storyboard from its resources
 * for each Border it found. Outside the designer it also starts a three-second timer that hides
 * the control again. Each storyboard's Completed handler removes that storyboard from its Border.
 * Show, Hide and the explicit ITipsControl.Visibility setter only set the control's Visibility.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using renledor.Coursewares.Controls.StepPanels;


namespace renledor.Coursewares.Controls
{
    /// <summary>
    /// LongTextTips.xaml 的交互逻辑
    /// </summary>
    public partial class LongTextTips : UserControl, ITipsControl
    {
        /// <summary>
        /// One-shot auto-hide timer: the Tick handler stops it, so it fires once each time it is
        /// started.
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();

        /// <summary>
        /// Holds the raw text; the Tips getter changes it only when read.
        /// </summary>
        string _tips;
        [Category("Appearance")]
        public string Tips
        {
            get
            {
                // Every occurrence of the substring "break" becomes CRLF, so "Step 1breakStep 2"
                // reads as two lines; null stays null and the stored value is left unchanged.
                return _tips == null ? null : _tips.Replace("break", "\r\n"); }
            set { _tips = value; }
        }

        /// <summary>
        /// The five Border slots are filled by UserControl_Loaded from the matching name
        /// properties, or can be set directly; a null slot gets no outline and no flash.
        /// </summary>
        Border _tipsBorder1;
        public Border TipsBorder1
        {
            get { return _tipsBorder1; }
            set { _tipsBorder1 = value; }
        }

        Border _tipsBorder2;
        public Border TipsBorder2
        {
            get { return _tipsBorder2; }
            set { _tipsBorder2 = value; }
        }

        Border _tipsBorder3;
        public Border TipsBorder3
        {
            get { return _tipsBorder3; }
            set { _tipsBorder3 = value; }
        }

        Border _tipsBorder4;
        public Border TipsBorder4
        {
            get { return _tipsBorder4; }
            set { _tipsBorder4 = value; }
        }

        Border _tipsBorder5;
        public Border TipsBorder5
        {
            get { return _tipsBorder5; }
            set { _tipsBorder5 = value; }
        }

        /// <summary>
        /// Each name is compared with the Name of the Border children of the parent Canvas; a null
        /// or empty name leaves its slot unmatched.
        /// </summary>
        string _tipsBorder1Name;
        [Category("Appearance")]
        public string TipsBorder1Name
        {
            get { return _tipsBorder1Name; }
            set { _tipsBorder1Name = value; }
        }
        string _tipsBorder2Name;
        [Category("Appearance")]
        public string TipsBorder2Name
        {
            get { return _tipsBorder2Name; }
            set { _tipsBorder2Name = value; }
        }
        string _tipsBorder3Name;
        [Category("Appearance")]
        public string TipsBorder3Name
        {
            get { return _tipsBorder3Name; }
            set { _tipsBorder3Name = value; }
        }
        string _tipsBorder4Name;
        [Category("Appearance")]
        public string TipsBorder4Name
        {
            get { return _tipsBorder4Name; }
            set { _tipsBorder4Name = value; }
        }
        string _tipsBorder5Name;
        [Category("Appearance")]
        public string TipsBorder5Name
        {
            get { return _tipsBorder5Name; }
            set { _tipsBorder5Name = value; }
        }


        /// <summary>
        /// Has no backing field and passes straight through to imgSource, so it needs
        /// InitializeComponent to have run.
        /// </summary>
        [Category("Appearance")]
        public Visibility BackgroundVisibility
        {
            get
            {
                return imgSource.Visibility;
            }
            set
            {
                imgSource.Visibility = value;
            }
        }

        public LongTextTips()
        {
            InitializeComponent();
            // Lets bindings inside firstTip read this control's properties, such as Tips.
            this.firstTip.DataContext = this;
            timer.Tick += new System.EventHandler(timer_Tick);
            // Hours, minutes, seconds: the tip stays up for three seconds.
            timer.Interval = new System.TimeSpan(0,0, 3);
        }

        private void timer_Tick(object sender, System.EventArgs e)
        {
            // Hidden keeps the control's layout space, unlike Collapsed.
            this.Visibility = Visibility.Hidden;
            timer.Stop();
        }

        private void UserControl_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Only the change to visible does work; becoming invisible starts nothing and stops
            // nothing.
            if (this.IsVisible)
            {
                Storyboard sb=null;
                if (TipsBorder1 != null)
                {
                    sb = this.Resources["TipsBorder1Flash"] as Storyboard;
                    // Points the storyboard's first child at the Border's Name, so the resource
                    // must exist and have at least one child. Begin with isControllable true lets
                    // the matching Completed handler remove it later with the same Border.
                    Storyboard.SetTargetName(sb.Children[0], TipsBorder1.Name);
                    sb.Begin(TipsBorder1, true);
                }

                if (TipsBorder2 != null)
                {
                    sb = this.Resources["TipsBorder2Flash"] as Storyboard;
                    Storyboard.SetTargetName(sb.Children[0], TipsBorder2.Name);
                    sb.Begin(TipsBorder2, true);
                }
                if (TipsBorder3 != null)
                {
                    sb = this.Resources["TipsBorder3Flash"] as Storyboard;
                    Storyboard.SetTargetName(sb.Children[0], TipsBorder3.Name);
                    sb.Begin(TipsBorder3, true);
                }
                if (TipsBorder4 != null)
                {
                    sb = this.Resources["TipsBorder4Flash"] as Storyboard;
                    Storyboard.SetTargetName(sb.Children[0], TipsBorder4.Name);
                    sb.Begin(TipsBorder4, true);
                }
                if (TipsBorder5 != null)
                {
                    sb = this.Resources["TipsBorder5Flash"] as Storyboard;
                    Storyboard.SetTargetName(sb.Children[0], TipsBorder5.Name);
                    sb.Begin(TipsBorder5, true);
                }
                // Keeps the timer from hiding the control while a designer is showing it.
                if(!DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                {
                    timer.Start();
                }
            }
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Borders are looked up only when the direct parent is a Canvas; otherwise only slots
            // assigned directly are used.
            Canvas parentCanvas = this.Parent as Canvas;
            if (parentCanvas != null && parentCanvas.Children.Count > 0)
            {
                Border border = null;
                foreach (var child in parentCanvas.Children)
                {
                    if (child is Border)
                    {
                        border = child as Border;
                        // Because this is an else-if chain, each Border fills at most one slot,
                        // the lowest-numbered slot whose name matches. For example, if
                        // TipsBorder2Name and TipsBorder4Name are both "b", a Border named "b"
                        // goes only to TipsBorder2. A later child with the same name overwrites
                        // the earlier one in that slot.
                        if (!string.IsNullOrEmpty(TipsBorder1Name) && border.Name == TipsBorder1Name)
                            TipsBorder1 = border;
                        else if (!string.IsNullOrEmpty(TipsBorder2Name) && border.Name == TipsBorder2Name)
                            TipsBorder2 = border;
                        else if (!string.IsNullOrEmpty(TipsBorder3Name) && border.Name == TipsBorder3Name)
                            TipsBorder3 = border;
                        else if (!string.IsNullOrEmpty(TipsBorder4Name) && border.Name == TipsBorder4Name)
                            TipsBorder4 = border;
                        else if (!string.IsNullOrEmpty(TipsBorder5Name) && border.Name == TipsBorder5Name)
                            TipsBorder5 = border;
                    }
                }  
            }

            // Each found Border starts hidden and gets a red outline three units wide on every
            // side, replacing any brush and thickness it had.
            if (TipsBorder1 != null)
            {
                TipsBorder1.Visibility = Visibility.Hidden;
                TipsBorder1.BorderBrush = new SolidColorBrush(Colors.Red);
                TipsBorder1.BorderThickness = new Thickness(3, 3, 3, 3);
            }
            if (TipsBorder2 != null)
            {
                TipsBorder2.Visibility = Visibility.Hidden;
                TipsBorder2.BorderBrush = new SolidColorBrush(Colors.Red);
                TipsBorder2.BorderThickness = new Thickness(3, 3, 3, 3);
            }
            if (TipsBorder3 != null)
            {
                TipsBorder3.Visibility = Visibility.Hidden;
                TipsBorder3.BorderBrush = new SolidColorBrush(Colors.Red);
                TipsBorder3.BorderThickness = new Thickness(3, 3, 3, 3);
            }
            if (TipsBorder4 != null)
            {
                TipsBorder4.Visibility = Visibility.Hidden;
                TipsBorder4.BorderBrush = new SolidColorBrush(Colors.Red);
                TipsBorder4.BorderThickness = new Thickness(3, 3, 3, 3);
            }
            if (TipsBorder5 != null)
            {
                TipsBorder5.Visibility = Visibility.Hidden;
                TipsBorder5.BorderBrush = new SolidColorBrush(Colors.Red);
                TipsBorder5.BorderThickness = new Thickness(3, 3, 3, 3);
            }

        }

        /// <summary>
        /// Removing the controllable storyboard clears its animated values, so the Border falls
        /// back to the values set in UserControl_Loaded. This leaves it ready for the next time the
        /// control is shown.
        /// </summary>
        private void TipsBorder1Flash_Completed(object sender, System.EventArgs e)
        {
            if (TipsBorder1 != null)
            {
                Storyboard sb = this.Resources["TipsBorder1Flash"] as Storyboard;
                sb.Remove(TipsBorder1);
            }
        }

        private void TipsBorder2Flash_Completed(object sender, System.EventArgs e)
        {
            if (TipsBorder2 != null)
            {
                Storyboard sb = this.Resources["TipsBorder2Flash"] as Storyboard;
                sb.Remove(TipsBorder2);
            }
        }

        private void TipsBorder3Flash_Completed(object sender, System.EventArgs e)
        {
            if (TipsBorder3 != null)
            {
                Storyboard sb = this.Resources["TipsBorder3Flash"] as Storyboard;
                sb.Remove(TipsBorder3);
            }
        }
        #region ITipsControl 成员

        /// <summary>
        /// Making the control visible fires the visible path above, which restarts the flashes and
        /// the three-second timer.
        /// </summary>
        public void Show()
        {
            this.Visibility = Visibility.Visible;
        }

        public void Hide()
        {
            // Hides the control at once and does not stop a running timer; when that timer ticks
            // later, it only sets Hidden again and stops.
            this.Visibility = Visibility.Hidden;
        }

        #endregion

        /// <summary>
        /// Explicit interface member that reads and writes the control's own Visibility, so setting
        /// it through ITipsControl acts like Show or Hide.
        /// </summary>
        Visibility ITipsControl.Visibility
        {
            get { return this.Visibility; }
            set { this.Visibility = value; }
        }

        /// <summary>
        /// Same cleanup as for slots 1–3, applied to the fourth Border.
        /// </summary>
        private void TipsBorder4Flash_Completed(object sender, System.EventArgs e)
        {
            if (TipsBorder4 != null)
            {
                Storyboard sb = this.Resources["TipsBorder4Flash"] as Storyboard;
                sb.Remove(TipsBorder4);
            }
        }

        /// <summary>
        /// Same cleanup for the fifth Border; it does nothing if that slot was never filled.
        /// </summary>
        private void TipsBorder5Flash_Completed(object sender, System.EventArgs e)
        {
            if (TipsBorder5 != null)
            {
                Storyboard sb = this.Resources["TipsBorder5Flash"] as Storyboard;
                sb.Remove(TipsBorder5);
            }
        }
    }
}
