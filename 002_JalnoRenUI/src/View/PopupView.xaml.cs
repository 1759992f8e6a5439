using System.Windows;
using System.Windows.Controls;
using JalnoRen.UI.ViewModels;


namespace JalnoRen.UI.View
{
    public partial class PopupView : Window
    {
        public PopupView()
        {
            InitializeComponent();

            // Each window gets its own PopupViewModel as DataContext, so XAML bindings resolve
            // against it.
            PopupViewModel viewModel = new PopupViewModel();
            this.DataContext = viewModel;
        }

        /// <summary>
        /// Opens a news, picture, Q&amp;A or second-level entry's link in the user's browser, as
        /// OtherStaticView.HyperlinkClick does.
        /// </summary>
        private void HyperlinkClick(object sender, RoutedEventArgs e)
        {
            OtherStaticView.OpenLink(e);
        }

    }
}
