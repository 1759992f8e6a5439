/*
 * Code-behind for a user control whose constructor only loads the XAML; all its content and
 * bindings come from the markup.
 */
using System.Windows.Controls;

namespace JalnoRen.UI.View
{
    /// <summary>
    /// Interaction logic for SystemCenterView.xaml
    /// </summary>
    public partial class SystemCenterView : UserControl
    {
        #region ctor

        public SystemCenterView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
