/*
 * Progress window shown while courseware loads. It can be hidden and shown again instead of being
 * built anew.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace renledor.Forms
{
    /// <summary>
    /// 加载课件时显示的进度窗口，隐藏后可再次使用
    /// </summary>
    public partial class ProgressWindow : Window
    {
        public ProgressWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 处理挂起的界面消息，让窗口在同步加载课件之前绘制出来
        /// </summary>
        public void Process()
        {
            // Invoking an empty delegate at Background priority returns only after higher-priority
            // work such as rendering has run. This lets the window draw before synchronous loading
            // blocks the thread.
            Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
        }

        /// <summary>
        /// 隐藏窗口以便再次使用
        /// </summary>
        public void HideWindow()
        {
            Hide();
        }
    }
}
