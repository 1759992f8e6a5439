/*
 * Shows a wait window with a message and a row of panels that light up one after another while an
 * action runs on a background thread. InitAction starts a half-second DispatcherTimer and the
 * worker thread. Completion is detected only through the flag that SetFinished sets, so some
 * caller must invoke it. On the first tick after that, the window joins the thread, raises
 * OnFinished, stops the timer and closes itself.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace JalnoRen.UI
{
    /// <summary>
    /// Interaction logic for WaitWindow.xaml
    /// </summary>
    public partial class WaitWindow : Window
    {
        private Action _action;
        /// <summary>
        /// Index of the panel highlighted on the next tick. It wraps back to 0 after the last
        /// child.
        /// </summary>
        int i = 0;
        Thread thread;
        bool _finished = false;
        bool _start = false;
        public event EventHandler OnFinished;

        public WaitWindow()
        {
            InitializeComponent();
        }

        public void InitAction(Action action, string msg)
        {
            DispatcherTimer timer = new DispatcherTimer(DispatcherPriority.Normal);
            this.txbMsg.Text = msg;
            _action = action;
            timer.Tick += new EventHandler(timer_Tick);
            // A 500 ms interval: the highlight moves twice a second, and finishing is noticed up
            // to half a second late.
            timer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            timer.Start();
            ThreadStart start = new ThreadStart(_action);
            thread = new Thread(start);
            thread.Start();
            _start = true;
        }

        public void SetFinished()
        {
            _finished = true;
        }

        protected virtual void OnOnFinished()
        {
            if (OnFinished != null) OnFinished(this, EventArgs.Empty);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (_finished)
            {
                // Blocks the UI thread until the worker returns. If SetFinished is called before
                // the action ends, the window freezes here until it does.
                this.thread.Join();
                OnOnFinished();
                (sender as DispatcherTimer).Stop();
                try
                {
                    this.Close();
                }
                catch
                {
                }
            }
            // Every child of mainPanel must be a StackPanel, or the cast yields null and setting
            // Background throws. All panels are reset to Teal before the current one turns
            // Turquoise, and this still runs on the tick that closes the window.
            foreach (var item in mainPanel.Children)
            {
                (item as StackPanel).Background = Brushes.Teal;
            }
            (mainPanel.Children[i] as StackPanel).Background = Brushes.Turquoise;
            i++;
            // With three panels, i runs 0, 1, 2 and then back to 0, so the highlight cycles left
            // to right.
            if (i == mainPanel.Children.Count)
                i = 0;
        }

    }
}
