using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using JalnoRen.UI.Client;


namespace JalnoRen.UI.View
{
    public partial class ProgramHomeView : UserControl
    {
        public ProgramHomeView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the course's QA, video or outline link in the user's browser, as
        /// OtherStaticView.HyperlinkClick does.
        /// </summary>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            OtherStaticView.OpenLink(e);
        }

        /// <summary>
        /// A paper button hands its PaperViewModel to UIGlobal.BeginToDoPaper.
        /// </summary>
        private void Paper_Click(object sender, RoutedEventArgs e)
        {
            // Clicks do nothing when no handler is assigned. The sender must be a
            // FrameworkElement, or the cast throws.
            if (UIGlobal.BeginToDoPaper != null)
            {
                UIGlobal.BeginToDoPaper(((FrameworkElement)sender).DataContext);
            }
        }

    }
}
