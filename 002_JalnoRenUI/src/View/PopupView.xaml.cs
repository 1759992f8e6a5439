using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using JalnoRen.UI.ViewModels;


namespace JalnoRen.UI.View
{
    public partial class PopupView : Window
    {
        public PopupView()
        {
            InitializeComponent();

            PopupViewModel viewModel = new PopupViewModel();
            this.DataContext = viewModel;
        }

        /// <summary>
        /// Opens a news or Q&amp;A link in the user's browser, as OtherStaticView.HyperlinkClick
        /// does.
        /// </summary>
        private void HyperlinkClick(object sender, RoutedEventArgs e)
        {
            var uri = e.OriginalSource as Hyperlink;

            try
            {
                System.Diagnostics.Process.Start(uri.NavigateUri.ToString());
            }
            catch { }

            e.Handled = true;
        }

    }
}
