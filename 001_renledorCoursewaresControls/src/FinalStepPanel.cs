/*
 * Shows a templated completion panel that, one second after Initialize, stops its timer and raises
 * StepFinished so the courseware can move on. The template's TextBlock named PART_Header is looked
 * up in OnApplyTemplate; Initialize then plays a pop-in animation on it, or collapses it in test
 * mode. Initialize starts the timer in both modes. Hide collapses the panel and stops the timer,
 * so a pending StepFinished is not raised.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace renledor.Coursewares.Controls
{
    public class FinalStepPanel : Control
    {
        #region Fields

        DispatcherTimer timer = new DispatcherTimer();
        /// <summary>
        /// White works as a marker for "not set": only a colour other than White replaces the
        /// template's foreground, and only if it is set before the template is applied.
        /// </summary>
        private Color _textColor = Colors.White;

        #endregion

        #region Properties

        /// <summary>
        /// Event to indicate that the step panel is closing and the courseware should continue.
        /// </summary>
        public event EventHandler StepFinished;

        /// <summary>
        /// Call the actual event
        /// </summary>
        protected void OnStepFinished()
        {

            if (this.StepFinished != null)
                this.StepFinished(this, new EventArgs());
        }

        public System.Windows.Media.Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        public bool IsTestMode
        {
            get { return _isTestMode; }
            set { _isTestMode = value; }
        }

        #endregion

        #region Constractors

        public FinalStepPanel()
            : base()
        {
            this.timer.Tick += new EventHandler(timer_Tick);
            // The one-second interval is the delay between Initialize and StepFinished.
            this.timer.Interval = new TimeSpan(0, 0, 1);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Initialize
        /// </summary> 
        public void Initialize()
        {
            this.Visibility = System.Windows.Visibility.Visible;
            // The timer starts before the header is checked, so StepFinished still fires when the
            // template has not been applied yet and txtSuccessful is null.
            this.timer.Start();

            if (this.txtSuccessful != null)
            {

                if (!IsTestMode)
                    Play(this.txtSuccessful);
                else
                    this.txtSuccessful.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each Initialize produce exactly one StepFinished.
            this.timer.Stop();
            this.OnStepFinished();
        }
        #endregion

        #region Animation

        bool _isTestMode;

        /// <summary>
        /// Builds and starts a 300 ms storyboard: opacity goes 0 → 0.8 at 200 ms → 1 at 300 ms.
        /// ScaleX and ScaleY overshoot from 0.55 to 1.28 and settle at 1.
        /// </summary>
        public static void Play(UIElement controlToAnimate)
        {

            Storyboard storyboard = new Storyboard();
           
        
            DoubleAnimationUsingKeyFrames opacityAnimation = new DoubleAnimationUsingKeyFrames();
            opacityAnimation.BeginTime = new TimeSpan?(TimeSpan.FromMilliseconds(0));
            opacityAnimation.KeyFrames.Add(new SplineDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(0))));
            opacityAnimation.KeyFrames.Add(new SplineDoubleKeyFrame(0.8, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(200))));
            opacityAnimation.KeyFrames.Add(new SplineDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(300))));
            ((SplineDoubleKeyFrame)opacityAnimation.KeyFrames[2]).KeySpline = new KeySpline(0, 1, 1, 1);
            Storyboard.SetTarget(opacityAnimation, controlToAnimate);
            Storyboard.SetTargetProperty(opacityAnimation, new PropertyPath(UIElement.OpacityProperty));
            storyboard.Children.Add(opacityAnimation);

            DoubleAnimationUsingKeyFrames scaleXAnimation = new DoubleAnimationUsingKeyFrames();
            scaleXAnimation.BeginTime = new TimeSpan?(TimeSpan.FromMilliseconds(0));
            scaleXAnimation.KeyFrames.Add(new SplineDoubleKeyFrame(0.55, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(0))));
            scaleXAnimation.KeyFrames.Add(new SplineDoubleKeyFrame(1.28, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(200))));
            scaleXAnimation.KeyFrames.Add(new SplineDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(300))));
            Storyboard.SetTarget(scaleXAnimation, controlToAnimate);
            // The path addresses the first child of a TransformGroup render transform, which must
            // be a ScaleTransform. The block before Begin supplies one when the element has no
            // group.
            Storyboard.SetTargetProperty(scaleXAnimation, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleX)",new object[0]));
            storyboard.Children.Add(scaleXAnimation);
            DoubleAnimationUsingKeyFrames scaleYAnimation = new DoubleAnimationUsingKeyFrames();
            scaleYAnimation.BeginTime = new TimeSpan?(TimeSpan.FromMilliseconds(0));
            scaleYAnimation.KeyFrames.Add(new SplineDoubleKeyFrame(0.55, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(0))));
            scaleYAnimation.KeyFrames.Add(new SplineDoubleKeyFrame(1.28, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(200))));
            scaleYAnimation.KeyFrames.Add(new SplineDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(300))));
            Storyboard.SetTarget(scaleYAnimation, controlToAnimate);
            Storyboard.SetTargetProperty(scaleYAnimation, new PropertyPath("(UIElement.RenderTransform).(TransformGroup.Children)[0].(ScaleTransform.ScaleY)", new object[0]));
            storyboard.Children.Add(scaleYAnimation);


            // An element whose RenderTransform is already a TransformGroup keeps it as it is and
            // gets no new ScaleTransform.
            if (!(controlToAnimate.RenderTransform is TransformGroup))
            {
                TransformGroup transformGroup = new TransformGroup();

                // The centre is half the current RenderSize, so the scaling grows from the
                // element's middle. For a 200 × 40 element that is (100, 20); before layout it is
                // (0, 0).
                transformGroup.Children.Add(new ScaleTransform(1, 1, controlToAnimate.RenderSize.Width / 2, controlToAnimate.RenderSize.Height / 2));
                controlToAnimate.RenderTransform = transformGroup;
            }
            storyboard.Begin();


        }



        #endregion

        #region Style

        public ImageSource ImageSource
        {
            get
            {
                return (ImageSource)this.GetValue(ImageSourceProperty);
            }
            set
            {
                this.SetValue(ImageSourceProperty, value);
            }
        }
        public static readonly DependencyProperty ImageSourceProperty;
        TextBlock txtSuccessful;
        static FinalStepPanel()
        {
            // This OverrideMetadata call tells the system that this element wants to provide a style that is different than its base 
            //class.
            ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(FinalStepPanel));
            // Without this default style key the control would use Control's style and have no
            // template, so PART_Header would not be found.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FinalStepPanel), new FrameworkPropertyMetadata(typeof(FinalStepPanel)));


        }

        public override void OnApplyTemplate()
        {
            // Retrieve the template part that has been named PART_Header

            base.OnApplyTemplate();
            this.txtSuccessful = base.GetTemplateChild("PART_Header") as TextBlock;
            // Uses the White marker; the template's own foreground is kept when TextColor was left
            // at or set to White.
            if (_textColor != Colors.White)
            {
                txtSuccessful.Foreground = new SolidColorBrush(_textColor);
            }
        }

        #endregion

        public void Hide()
        {
            this.Visibility = Visibility.Collapsed;
            // A restart within the one-second delay must not raise the old StepFinished.
            this.timer.Stop();
        }
    }




}
