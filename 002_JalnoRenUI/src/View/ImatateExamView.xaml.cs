using System.Windows;
using System.Windows.Controls;
using JalnoRen.UI.Client;

namespace JalnoRen.UI.View
{
    /// <summary>
    /// Interaction logic for ImatateExamView.xaml
    /// </summary>
    public partial class ImatateExamView : UserControl
    {
        public ImatateExamView()
        {
            // GlobalState.exerciseMode is set before InitializeComponent, so it holds before the
            // view's markup loads.
            GlobalState.exerciseMode = "模拟考场";
            InitializeComponent();
        }
    }
}
