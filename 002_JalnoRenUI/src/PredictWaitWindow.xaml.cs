/*
 * Shows a message with a cycling highlight while polling a caller's stop condition every half
 * second, and closes itself when the condition holds or the time limit passes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using JalnoRen.UI.ViewModels;

namespace JalnoRen.UI
{
    public partial class PredictWaitWindow : Window
    {
        private int i=0;
        private bool _finished;
        private int _limit=0;
        private int _span = 0;
        private Func<bool> _stopWhen;
        public PredictWaitWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// limit is in milliseconds: each tick adds 500 to _span after the check, so the default
        /// 20000 closes the window on the 42nd tick, when _span has reached 20500.
        /// </summary>
        public void InitAction(Func<bool> stopWhen,string msg, int limit = 20000)
        {
            DispatcherTimer timer = new DispatcherTimer(DispatcherPriority.Normal);
            txbMsg.Text = msg;
            _stopWhen = stopWhen;
            timer.Tick += timer_Tick;
            timer.Interval = new TimeSpan(0, 0, 0,0,500);
            _span = 0;
            _limit = limit;
            timer.Start();
        }

        /// <summary>
        /// Occurs when finished.
        /// </summary>
        public event EventHandler OnFinished;

        /// <summary>
        /// Raises the <see cref="E:OnFinished"/> event.
        /// </summary>
        protected virtual void OnOnFinished()
        {
            EventHandler handler = OnFinished;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }


        void timer_Tick(object sender, EventArgs e)
        {
            if(_stopWhen()||_span>_limit)
            {
                (sender as DispatcherTimer).Stop();
                Close();
            }
            _span += 500;
            i++;
            foreach (var item in mainPanel.Children)
            {
                (item as StackPanel).Background = Brushes.Teal;
            }
            (mainPanel.Children[i] as StackPanel).Background = Brushes.Turquoise;
            // Indexes run 1 to 7 because i is incremented before use, so mainPanel must hold at
            // least eight StackPanel children.
            if (i == 7) i = 0;
        }


    }
}
