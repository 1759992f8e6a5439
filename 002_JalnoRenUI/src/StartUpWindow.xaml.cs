/*
 * Splash window that closes itself after half a second: a DispatcherTimer fires once, raises
 * Finished, then stops and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using JalnoRen.UI.Events;

namespace JalnoRen.UI
{
    /// <summary>
    /// Interaction logic for StartUpWindow.xaml
    /// </summary>
    public partial class StartUpWindow : Window
    {
        public StartUpWindow()
        {
            InitializeComponent();
            DispatcherTimer timer = new DispatcherTimer();
            // 500 ms; Finished must be subscribed before this first tick, or the subscriber misses
            // it.
            timer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            timer.Tick += TimerOnTick;
            timer.Start();
        }

        void TimerOnTick(object sender, EventArgs eventArgs)
        {
            // Finished is raised before Close, while the window is still open.
            OnFinished();
            (sender as DispatcherTimer).Stop();
            this.Close();
        }

        #region Finished
        public event EventHandler Finished;
        protected virtual void OnFinished()
        {
            var handler = Finished;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
