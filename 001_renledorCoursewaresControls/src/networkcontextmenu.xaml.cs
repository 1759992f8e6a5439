/*
 * Code-behind for a network context menu whose button handlers, wired in the markup, raise the
 * matching public event (Open, Explorer, Search or Disconnect). Each event is raised with this
 * control as the sender and is skipped when it has no subscribers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace renledor.Coursewares.Controls
{
	public partial class NetworkContextMenu : UserControl
	{
		public NetworkContextMenu()
		{
			// Required to initialize variables
			InitializeComponent();

			// Lets bindings in the markup resolve against this control's own properties.
			LayoutRoot.DataContext = this;
		}

		public event EventHandler OpenClick;
		private void btnOpen_Click(object sender, EventArgs e)
		{
			if (OpenClick != null)
				OpenClick(this, new EventArgs());
		}



		public event EventHandler ExplorerClick;
		private void btnExplorer_Click(object sender, EventArgs e)
		{
			if (ExplorerClick != null)
				ExplorerClick(this, new EventArgs());
		}

		public event EventHandler SearchClick;
		private void btnSearch_Click(object sender, EventArgs e)
		{
			if (SearchClick != null)
				SearchClick(this, new EventArgs());
		}

		/// <summary>
		/// This event only notifies subscribers; any actual disconnecting is left to them.
		/// </summary>
		public event EventHandler DisconnectClick;
		private void btnDisconnect_Click(object sender, EventArgs e)
		{
			if (DisconnectClick != null)
				DisconnectClick(this, new EventArgs());
		}
	}
}
