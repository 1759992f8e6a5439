/*
 * Code-behind for a user control; its constructor only loads the control's XAML content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace JalnoRen.UI.View
{
    /// <summary>
    /// DoJalnoRenView.xaml 的交互逻辑
    /// </summary>
    public partial class DoJalnoRenView : System.Windows.Controls.UserControl
    {
        public DoJalnoRenView()
        {
            InitializeComponent();
        }

    }
}
