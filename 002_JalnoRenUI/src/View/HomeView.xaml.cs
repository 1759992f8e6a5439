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
        /// Only loads the XAML, which holds a single ContentControl named ContentView.
        /// </summary>
        public HomeView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
