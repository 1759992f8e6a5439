/*
 * Starts the WPF app by passing the first command-line argument to a new main window as its mode.
 */
using System.Windows;

namespace renledor
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// 启动参数：无参数为考试（ExamBoard），practice为练习、test为测验（CoursewareTestBoard）
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // With no arguments, mode is an empty string rather than null.
            string mode = e.Args.Length > 0 ? e.Args[0] : "";
            MainWindow window = new MainWindow(mode);
            window.Show();
        }
    }
}
