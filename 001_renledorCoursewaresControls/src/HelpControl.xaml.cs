using System;
using System.Windows;
using System.Windows.Controls;

namespace renledor.Coursewares.Controls
{
    /// <summary>
    /// Help and Redo buttons of a courseware. The step managers show the current step's tips on
    /// Help and restart at the first step on Redo.
    /// </summary>
    public partial class HelpControl : UserControl
    {
        public event EventHandler HelpButtonClicked;

        public event EventHandler ReDoButtonClicked;

        public HelpControl()
        {
            InitializeComponent();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            if (HelpButtonClicked != null) HelpButtonClicked(this, new EventArgs());
        }

        private void btnReDo_Click(object sender, RoutedEventArgs e)
        {
            if (ReDoButtonClicked != null) ReDoButtonClicked(this, new EventArgs());
        }
    }
}
