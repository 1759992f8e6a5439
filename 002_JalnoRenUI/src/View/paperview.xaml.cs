/*
 * Code-behind for the exam paper view. A DispatcherTimer updates a text block every half second
 * with the time elapsed since the view was constructed. The constructor shows or hides the sixteen
 * controls a1 to a16 according to the exam name and exercise mode in GlobalState. On Loaded it
 * subscribes to the PaperViewModel's DisplayChanged event, which scrolls back to the top, and its
 * PaperSubmited event, which stops the clock for good. Unloaded pauses the timer and Loaded
 * restarts it unless the paper was submitted. Time spent unloaded still counts, because startTime
 * is taken only once.
 */
namespace JalnoRen.UI.View
{
    using System;
    using System.IO.Compression;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using lrb;
    /// <summary>
    /// Interaction logic for PaperView.xaml
    /// </summary>
    public partial class PaperView : UserControl

    {
        DispatcherTimer timer = null;
        private DateTime startTime;
        /// <summary>
        /// Once set, this keeps Loaded from restarting the clock.
        /// </summary>
        private bool _paperSubmited = false;
        public PaperView()
        {
            InitializeComponent();

            // Elapsed time is measured from here, not from the first Loaded.
            startTime = DateTime.Now;
            timer = new DispatcherTimer();
            timer.Tick += new EventHandler(timer_Tick);
            // 500 ms is half the display's one-second resolution, so a new second appears within
            // half a second.
            timer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            timer.Start();
            this.Loaded += new RoutedEventHandler(PaperView_Loaded);
            this.Unloaded += new RoutedEventHandler(PaperView_Unloaded);
            // For the exam "会计电算化", "同步练习" hides the sixteen controls, "模拟考场" shows them, and any
            // other mode leaves their XAML defaults. Every other exam hides all sixteen.
            if (Client.GlobalState.examName=="会计电算化")
            {
                if (Client.GlobalState.exerciseMode == "同步练习")
                {
                    a1.Visibility = Visibility.Hidden;
                    a2.Visibility = Visibility.Hidden;
                    a3.Visibility = Visibility.Hidden;
                    a4.Visibility = Visibility.Hidden;
                    a5.Visibility = Visibility.Hidden;
                    a6.Visibility = Visibility.Hidden;
                    a7.Visibility = Visibility.Hidden;
                    a8.Visibility = Visibility.Hidden;
                    a9.Visibility = Visibility.Hidden;
                    a10.Visibility = Visibility.Hidden;
                    a11.Visibility = Visibility.Hidden;
                    a12.Visibility = Visibility.Hidden;
                    a13.Visibility = Visibility.Hidden;
                    a14.Visibility = Visibility.Hidden;
                    a15.Visibility = Visibility.Hidden;
                    a16.Visibility = Visibility.Hidden;
                }
                if (Client.GlobalState.exerciseMode == "模拟考场")
                {
                    a1.Visibility = Visibility.Visible;
                    a2.Visibility = Visibility.Visible;
                    a3.Visibility = Visibility.Visible;
                    a4.Visibility = Visibility.Visible;
                    a5.Visibility = Visibility.Visible;
                    a6.Visibility = Visibility.Visible;
                    a7.Visibility = Visibility.Visible;
                    a8.Visibility = Visibility.Visible;
                    a9.Visibility = Visibility.Visible;
                    a10.Visibility = Visibility.Visible;
                    a11.Visibility = Visibility.Visible;
                    a12.Visibility = Visibility.Visible;
                    a13.Visibility = Visibility.Visible;
                    a14.Visibility = Visibility.Visible;
                    a15.Visibility = Visibility.Visible;
                    a16.Visibility = Visibility.Visible;
                }
            }
            else
            {
                a1.Visibility = Visibility.Hidden;
                a2.Visibility = Visibility.Hidden;
                a3.Visibility = Visibility.Hidden;
                a4.Visibility = Visibility.Hidden;
                a5.Visibility = Visibility.Hidden;
                a6.Visibility = Visibility.Hidden;
                a7.Visibility = Visibility.Hidden;
                a8.Visibility = Visibility.Hidden;
                a9.Visibility = Visibility.Hidden;
                a10.Visibility = Visibility.Hidden;
                a11.Visibility = Visibility.Hidden;
                a12.Visibility = Visibility.Hidden;
                a13.Visibility = Visibility.Hidden;
                a14.Visibility = Visibility.Hidden;
                a15.Visibility = Visibility.Hidden;
                a16.Visibility = Visibility.Hidden;
            }



        }
        /// <summary>
        /// DataContext must already be a PaperViewModel when Loaded fires, or the casts below yield
        /// null and the subscription throws.
        /// </summary>
        private void PaperView_Loaded(object sender, RoutedEventArgs e)
        {
            (this.DataContext as ViewModels.PaperViewModel).DisplayChanged += new EventHandler(PaperView_DisplayChanged);
            (this.DataContext as ViewModels.PaperViewModel).PaperSubmited += new EventHandler(PaperView_PaperSubmited);
            // Shown again after Unloaded: the clock runs on unless the paper was submitted.
            if (!_paperSubmited) timer.Start();
        }

        /// <summary>
        /// A running timer is held by the dispatcher and would keep the view alive after it is
        /// left or closed, so it stops here; Loaded starts it again.
        /// </summary>
        private void PaperView_Unloaded(object sender, RoutedEventArgs e)
        {
            timer.Stop();
        }

        void PaperView_PaperSubmited(object sender, EventArgs e)
        {
            // The flag is set before stopping, so a later Loaded sees it and leaves the timer
            // stopped.
            _paperSubmited = true;
            timer.Stop();
        }

        void PaperView_DisplayChanged(object sender, EventArgs e)
        {
            // New content appears scrolled to its top instead of at the previous offset.
            paperScrollViewer.ScrollToVerticalOffset(0);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Each component is padded to two digits: 1 h 2 min 5 s shows "01:02:05". Hours is
            // only the hours part, so at 25 h 3 min 7 s the display reads "01:03:07".
            TimeSpan ts = DateTime.Now - startTime;
            TxbTime.Text = "已用时： " + ts.Hours.ToString("D2") + ":" + ts.Minutes.ToString("D2") + ":" + ts.Seconds.ToString("D2");

        }
    }
}
