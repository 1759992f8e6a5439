/*
 * Code-behind for a static view whose hyperlinks open their target URI with the system's default
 * handler. Each click handler takes the Hyperlink that raised the routed event and starts a
 * process on its NavigateUri. Any exception inside that try is swallowed, and the event is then
 * marked handled so it stops bubbling. OpenLink holds these steps as an internal static method so
 * other views can reuse them, while the video handlers repeat the same body inline.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JalnoRen.UI.View
{
    /// <summary>
    /// Interaction logic for OtherStaticView.xaml
    /// </summary>
    public partial class OtherStaticView : UserControl
    {
        public OtherStaticView()
        {
            InitializeComponent();
        }

        public void Bind()
        {

        }

        /// <summary>
        /// Delegates to OpenLink, so a change there changes this link's behaviour too.
        /// </summary>
        private void HyperlinkClick(object sender, RoutedEventArgs e)
        {
            OpenLink(e);
        }

        /// <summary>
        /// HyperlinkClick's steps, shared with the other views' link handlers.
        /// </summary>
        internal static void OpenLink(RoutedEventArgs e)
        {
            // The "as" cast gives null when the source is not a Hyperlink. The resulting null
            // dereference happens inside the try, so it is swallowed like a failed launch.
            var link = e.OriginalSource as Hyperlink;

            try
            {
                System.Diagnostics.Process.Start(link.NavigateUri.ToString());
            }
            catch { }

            // Set whether or not the launch succeeded, so a failed link still counts as handled.
            e.Handled = true;
        }

        /// <summary>
        /// Same steps as OpenLink, repeated for the HD video link. An edit here does not reach
        /// OpenLink or the other video handlers.
        /// </summary>
        private void HDVideoHyperlinkClick(object sender, RoutedEventArgs e)
        {
            var link = e.OriginalSource as Hyperlink;

            try
            {
                System.Diagnostics.Process.Start(link.NavigateUri.ToString());
            }
            catch { }

            e.Handled = true;
        }
        private void HDxVideoHyperlinkClick(object sender, RoutedEventArgs e)
        {
            var link = e.OriginalSource as Hyperlink;

            try
            {
                System.Diagnostics.Process.Start(link.NavigateUri.ToString());
            }
            catch { }

            e.Handled = true;
        }
        private void HDsVideoHyperlinkClick(object sender, RoutedEventArgs e)
        {
            var link = e.OriginalSource as Hyperlink;

            try
            {
                System.Diagnostics.Process.Start(link.NavigateUri.ToString());
            }
            catch { }

            e.Handled = true;
        }
        private void HDsVideoHyperlinkClicks(object sender, RoutedEventArgs e)
        {
            var link = e.OriginalSource as Hyperlink;

            try
            {
                System.Diagnostics.Process.Start(link.NavigateUri.ToString());
            }
            catch { }

            e.Handled = true;
        }
    }
}
