using System.Windows;

namespace JalnoRen.UI
{
    /// <summary>
    /// Interaction logic for PaperResultWindow.xaml
    /// </summary>
    public partial class PaperResultWindow : Window
    {
        /// <summary>
        /// Shows the scores of the paper view model the caller sets as DataContext.
        /// </summary>
        public PaperResultWindow()
        {
            InitializeComponent();
        }
    }
}
