/*
 * Main application window. Its constructor publishes the instance through UIGlobal.MainWindow, so
 * other code can use it as the owner of modal dialogs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using System.Reactive;
using System.Runtime.Serialization.Json;
using System.Windows.Threading;
using System.ServiceModel;

using JalnoRen.UI.ViewModels;
using JalnoRen.UI.Client;
using JalnoRen.Model;
using JalnoRen.UI.DataService;

using System.Security.AccessControl;


namespace JalnoRen.UI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        public MainWindow()
        {
            InitializeComponent();
            // CourseViewModel reads this value as the dialog owner, so this window must be built
            // before any such dialog opens.
            UIGlobal.MainWindow = this;
        }
    }
}
