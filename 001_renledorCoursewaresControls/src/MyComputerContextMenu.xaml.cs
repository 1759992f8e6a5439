/*
 * A user control for a right-click menu with three actions: Open, Explorer and Property. Each
 * button handler calls a protected On… method, which raises the matching public event with this
 * control as sender and a new EventArgs. The public events are add/remove wrappers over private
 * backing events, so only this class can raise them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace renledor.Coursewares.Controls
{
    public partial class MyComputerContextMenu : UserControl
    {
        protected void OnPropertyClick()
        {
            // With no subscribers the delegate is null and the click does nothing.
            if (propertyClick != null)
            {
                propertyClick(this, new EventArgs());
            }
        }

        protected void OnExplorerClick()
        {
            if (explorerClick != null)
            {
                explorerClick(this, new EventArgs());
            }
        }

        protected void OnOpenClick()
        {
            if (openClick != null)
            {
                openClick(this, new EventArgs());
            }
        }

        public MyComputerContextMenu()
        {
            InitializeComponent();
            // Bindings in the XAML tree under LayoutRoot resolve against this control's own
            // properties.
            LayoutRoot.DataContext = this;
        }

        /// <summary>
        /// Backing delegate for OpenClick; the other two action events follow the same pattern
        /// below.
        /// </summary>
        private event EventHandler openClick;
        public event EventHandler OpenClick
        {
            add { openClick += value; }
            remove { openClick -= value; }
        }

        private event EventHandler explorerClick;
        public event EventHandler ExplorerClick
        {
            add { explorerClick += value; }
            remove { explorerClick -= value; }
        }

        private event EventHandler propertyClick;
        public event EventHandler PropertyClick
        {
            add { propertyClick += value; }
            remove { propertyClick -= value; }
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OnOpenClick();
        }

        private void btnExplorer_Click(object sender, EventArgs e)
        {
            OnExplorerClick();
        }

        private void btnProperty_Click(object sender, EventArgs e)
        {
            OnPropertyClick();
        }
    }
}
