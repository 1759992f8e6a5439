using System.Windows;
using System.Windows.Controls;

namespace JalnoRen.UI.View
{
    /// <summary>
    /// Interaction logic for HomeView.xaml
    /// </summary>
    public partial class HomeView : UserControl
    {
        #region ctor

        /// <summary>
        /// Only loads the XAML: the left panel, the page switch and the ContentView that shows
        /// HomeViewModel.CurrentView.
        /// </summary>
        public HomeView()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Opens the link in the user's browser, as OtherStaticView.HyperlinkClick does.
        /// </summary>
        private void HyperlinkClick(object sender, RoutedEventArgs e)
        {
            OtherStaticView.OpenLink(e);
        }
    }
}
