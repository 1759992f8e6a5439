using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;


namespace JalnoRen.UI.View
{
    public partial class ProgramHomeView : UserControl
    {
        public ProgramHomeView()
        {
            InitializeComponent();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
        }

    }
}
