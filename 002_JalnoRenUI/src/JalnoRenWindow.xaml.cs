using System.Windows;
using System.Windows.Controls;

namespace JalnoRen.UI
{
    /// <summary>
    /// Interaction logic for JalnoRenWindow.xaml
    /// </summary>
    public partial class JalnoRenWindow : Window
    {
        /// <summary>
        /// Only loads the XAML; the caller sets DataContext and Owner before ShowDialog.
        /// </summary>
        public JalnoRenWindow()
        {
            InitializeComponent();
        }

    }
}
