/*
 * WPF code-behind whose constructor builds the view from its XAML markup.
 */
using System.Windows.Input;

namespace JalnoRen.UI.View
{
    /// <summary>
    /// RedoWrongView.xaml 的交互逻辑
    /// </summary>
    public partial class RedoWrongView
    {
        public RedoWrongView()
        {
            // Named XAML elements stay null until this runs.
            InitializeComponent();
        }
        private void ContentPresenter_GotStylusCapture(object sender, StylusEventArgs e)
        {
        }
    }

}
