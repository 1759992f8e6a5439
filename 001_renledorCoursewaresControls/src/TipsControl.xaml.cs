/*
 * A WPF user control that shows a text tip in a callout image placed relative to itself, and
 * flashes its own border and an optional sibling Border when it appears. Setting TipPosition sets
 * a Direction string, which picks the callout image and recomputes firstTip's margin from
 * LeftMargin and TopMargin. On Loaded, the control searches its Canvas parent for the Border named
 * by TipsBorderName, hides it and gives it a red 3-pixel outline. Each time the control becomes
 * visible outside design mode, a three-second timer starts and then hides the control again.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using renledor.Coursewares.Controls.StepPanels;
using System.Windows.Threading;


namespace renledor.Coursewares.Controls
{
    public partial class TipsControl : UserControl, ITipsControl
    {
        /// <summary>
        /// Created once in the constructor, started by the visibility handler and stopped by its
        /// own tick.
        /// </summary>
        DispatcherTimer timer = null;

        private string _direction = null;
        [Category("Appearance")]
        public TipsPosition TipPosition
        {
            get { return _tipPosition; }
            set
            {
                _tipPosition = value;
                // Each position maps to a Direction string, and setting Direction changes the
                // image and margin. A value outside these four cases leaves Direction unchanged.
                switch (value)
                {
                    case TipsPosition.LeftTop: Direction = "Top"; break;
                    case TipsPosition.LeftBottom: Direction = "LeftBottom"; break;
                    case TipsPosition.RightTop: Direction = "RightUp"; break;
                    case TipsPosition.RightBottom: Direction = "RightDown"; break;
                }
            }

        }
        /// <summary>
        /// The setter does not run for this default, so Direction stays null until TipPosition or
        /// Direction is assigned.
        /// </summary>
        private TipsPosition _tipPosition=TipsPosition.LeftBottom;
        public string Direction
        {
            get { return _direction; }
            set
            {
                _direction = value;
                // A null or empty direction leaves the image and margin untouched.
                if (!string.IsNullOrEmpty(value))
                {
                    // The default image is used for every direction except the three named below,
                    // e.g. "LeftBottom".
                    string imgUrl = "/CoursewareBaseControl;component/Images/tips.png";
                    if (value == "Top")
                    {
                        imgUrl = "/CoursewareBaseControl;component/Images/tips2.png";

                    }
                    else if (value == "RightDown")
                    {
                        imgUrl = "/CoursewareBaseControl;component/Images/tipsrb.png";

                    }
                    else if (value == "RightUp")
                    {
                        imgUrl = "/CoursewareBaseControl;component/Images/tipsrightup.png";

                    }
                    // Runs after _direction is assigned, because LeftMargin and TopMargin both
                    // read Direction.
                    firstTip.Margin = new Thickness(LeftMargin, TopMargin, 0, 0);
                    imgSource.Source = new BitmapImage(new Uri(imgUrl, UriKind.Relative));
                }
            }
        }
        /// <summary>
        /// Found by name in UserControl_Loaded or assigned directly; while null, only border1
        /// flashes.
        /// </summary>
        public Border TipsBorder { get; set; }
        string tipsBorderName;
        [Category("Appearance")]
        public string TipsBorderName
        {
            get { return tipsBorderName; }
            set { tipsBorderName = value; }
        }
        private string _tips = null;
        [Category("Appearance")]
        public string Tips
        {
            get { return _tips; }
            set
            {
                _tips = value;
                txtTips.Text = value;
            }
        }
        [Category("Appearance")]
        public double LeftMargin
        {
            get
            {
                // Both right-facing directions ignore alignment and shift the tip 250 units to the
                // left.
                if (Direction == "RightDown")
                {
                    return -250;
                }
                else if (Direction == "RightUp")
                {
                    return -250;
                }
                else
                {
                    // Left alignment gives a fixed 20. Center centres a 250-wide span, e.g. Width
                    // 400 gives 200 - 125 = 75. Any other alignment places the tip at the
                    // control's right edge.
                    if (this.HorizontalAlignment == System.Windows.HorizontalAlignment.Left)
                    {
                        return 20;
                    }
                    else if (this.HorizontalAlignment == System.Windows.HorizontalAlignment.Center)
                    {
                        return (int)(this.Width / 2 - 125);
                    }
                    else
                        return (this.Width);
                }
            }

        }

        [Category("Appearance")]
        public double TopMargin
        {
            get
            {
                // RightDown always lifts the tip 120 units, and RightUp puts it at the control's
                // bottom edge, both before the alignment check.
                if (Direction == "RightDown")
                {
                    return -120;
                }
                else if (Direction == "RightUp")
                {
                    return (this.Height);
                }
                else if (this.VerticalAlignment == System.Windows.VerticalAlignment.Center)
                {
                    // Example: Height 200 gives 100 - 60 = 40.
                    return (int)(this.Height / 2 - 60);
                }
                else
                {
                    // "Top" places the tip at the control's bottom edge. Every other direction,
                    // including null, lifts it 100 units.
                    if (Direction != null && Direction.Equals("Top"))
                    {
                        return (this.Height);
                    }
                    else
                    {
                        return -100;
                    }

                }
            }

        }

        public TipsControl()
        {
            InitializeComponent();
            // Lets bindings in LayoutRoot read this control's own properties.
            LayoutRoot.DataContext = this;
            timer = new DispatcherTimer();
            timer.Tick += new EventHandler(timer_Tick);
            timer.Interval = new TimeSpan(0, 0, 3);


        }

        void timer_Tick(object sender, EventArgs e)
        {
            // Hiding raises IsVisibleChanged with IsVisible false, which that handler ignores.
            this.Visibility = Visibility.Hidden;
            timer.Stop();
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

            if (this.IsVisible)
            {
                // Begun as controllable so Border1Flash_Completed can later remove it from
                // border1.
                Storyboard sb = this.Resources["Border1Flash"] as Storyboard;
                sb.Begin(border1, true);
                if (TipsBorder != null)
                {
                    Storyboard tipsBorderFlash = this.Resources["TipsBorderFlash"] as Storyboard;
                    // The shared storyboard's first child is retargeted to TipsBorder's name
                    // before each run.
                    Storyboard.SetTargetName(tipsBorderFlash.Children[0], TipsBorder.Name);
                    tipsBorderFlash.Begin(TipsBorder, true);
                }
                // Only outside the designer, so the tip does not hide itself on the design
                // surface.
                if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(new DependencyObject()))
                {
                    timer.Start();
                }
            }



        }

        private void TipsBorderFlash_Completed(object sender, EventArgs e)
        {
            if (TipsBorder != null)
            {
                Storyboard tipsBorderFlash = this.Resources["TipsBorderFlash"] as Storyboard;
                // Removing the storyboard from TipsBorder ends its animated values there.
                tipsBorderFlash.Remove(TipsBorder);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // For "Top" the Direction setter has already set this margin. Other directions are
            // recomputed here, once size and alignment are set.
            if (Direction == null || !Direction.Equals("Top"))
                firstTip.Margin = new Thickness(LeftMargin, TopMargin, 0, 0);
            Canvas parent = this.Parent as Canvas;
            Border b = null;
            if (parent!=null&&parent.Children.Count > 0)
            {

                // The first Border whose Name matches TipsBorderName wins. An empty TipsBorderName
                // matches none.
                foreach (var item in parent.Children)
                {
                    if (item is Border)
                    {
                        b = item as Border;
                        if (!string.IsNullOrEmpty(TipsBorderName)&&b.Name==TipsBorderName)
                        {
                            TipsBorder = b;
                            break;
                        }
                    }
                }
            }
            if (TipsBorder != null)
            {
                // The target is hidden and outlined in red before any flash runs on it.
                TipsBorder.Visibility = Visibility.Hidden;
                TipsBorder.BorderBrush = new SolidColorBrush(Colors.Red);
                TipsBorder.BorderThickness = new Thickness(3, 3, 3, 3);
            }


        }
        private void Border1Flash_Completed(object sender, EventArgs e)
        {
            Storyboard sb = this.Resources["Border1Flash"] as Storyboard;
            sb.Remove(border1);
        }

        #region ITipsControl 成员
        /// <summary>
        /// Explicit interface member that forwards directly to the control's own Visibility.
        /// </summary>
        System.Windows.Visibility ITipsControl.Visibility
        {
            get
            {
                return this.Visibility;
            }
            set
            {
                this.Visibility = value;
            }
        }

        /// <summary>
        /// Making the control visible raises IsVisibleChanged, which starts the flashes and the
        /// hide timer.
        /// </summary>
        public void Show()
        {
            this.Visibility = Visibility.Visible;
        }

        public void Hide()
        {
            this.Visibility = Visibility.Hidden;
        }
        #endregion
    }
}
