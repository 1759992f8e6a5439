/*
 * Code-behind for a folder context menu control that turns clicks inside its markup into public
 * events, each raised with this control as the sender. Handlers wired in the markup, such as
 * btnCopy_Click, call a protected On... method, and that method raises the matching event only
 * when something has subscribed. The inner icon's DoubleClick is attached in the constructor and
 * passed on as this control's DoubleClick. AlignWithBottom reads and writes the icon directly,
 * while ImageSource is stored here and reached by markup bindings through the DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace renledor.Coursewares.Controls
{
	public partial class FolderContextMenu : UserControl
	{
		public event EventHandler DeleteClick;
		public event EventHandler Click;
		public event EventHandler SendToDesktopClick;
		public event EventHandler OpenClick;
		public event EventHandler DoubleClick;
		public event EventHandler ShareClick;
		public event EventHandler PropertyClick;
		public event EventHandler CopyClick;
		public event EventHandler CutClick;
		public event EventHandler ReNameClick;

		/// <summary>
		/// The On... methods are protected so a derived control can raise the same events. Each
		/// checks for null first because invoking an event with no subscribers would throw.
		/// </summary>
		protected void OnReNameClick()
		{
			if (ReNameClick != null) ReNameClick(this, new EventArgs());
		}

		protected void OnCutClick()
		{
			if (CutClick != null) CutClick(this, new EventArgs());
		}

		protected void OnCopyClick()
		{
			if (CopyClick != null) CopyClick(this, new EventArgs());
		}

		protected void OnPropertyClick()
		{
			if (PropertyClick != null) PropertyClick(this, new EventArgs());
		}

		protected void OnShareClick()
		{
			if (ShareClick != null) ShareClick(this, new EventArgs());
		}

		protected void OnDoubleClick()
		{
			if (DoubleClick != null) DoubleClick(this, new EventArgs());
		}

		protected void OnOpenClick()
		{
			if (OpenClick != null) OpenClick(this, new EventArgs());
		}

		protected void OnDeleteClick()
		{
			if (DeleteClick != null) DeleteClick(this, new EventArgs());
		}

		protected void OnSendToDesktopClick()
		{
			if (SendToDesktopClick != null) SendToDesktopClick(this, new EventArgs());
		}

		protected void OnClick()
		{
			if (Click != null) Click(this, new EventArgs());
		}


		/// <summary>
		/// No value is kept here; reads and writes go straight to the icon element, so this
		/// property only works once InitializeComponent has created icon.
		/// </summary>
		public bool AlignWithBottom
		{
			set
			{
				icon.AlignWithBottom = value;
			}
			get
			{
				return icon.AlignWithBottom;
			}
		}

		/// <summary>
		/// Backing field for ImageSource; the setter only stores the value and raises no change
		/// notification.
		/// </summary>
		ImageSource imgSource;
		public ImageSource ImageSource
		{
			get
			{
				return imgSource;
			}
			set
			{
				imgSource = value;
			}
		}

		/// <summary>
		/// InitializeComponent must run first so that icon and LayoutRoot exist before the handler
		/// is attached and the DataContext is set. Setting the DataContext to this lets markup
		/// bindings read properties such as ImageSource.
		/// </summary>
		public FolderContextMenu()
		{
			InitializeComponent();
			icon.DoubleClick += new EventHandler(icon_DoubleClick);

			LayoutRoot.DataContext = this;
		}

		void icon_DoubleClick(object sender, EventArgs e)
		{
			OnDoubleClick();
		}


		/// <summary>
		/// The click handlers from here on are attached in the markup, not in code, and each only
		/// forwards to its On... method.
		/// </summary>
		private void CustomIconButton_Click(object sender, EventArgs e)
		{
			OnClick();
		}

		private void btnSendToDesktop_Click(object sender, EventArgs e)
		{
			OnSendToDesktopClick();	
		}

		


		private void btnOpen_Click(object sender, EventArgs e)
		{
			OnOpenClick();	
		}

		private void btnShare_Click(object sender, EventArgs e)
		{
			OnShareClick();	
		}

		private void btnProperty_Click(object sender, EventArgs e)
		{
			OnPropertyClick();
		}

		private void btnCopy_Click(object sender, EventArgs e)
		{
			OnCopyClick();
		}

		private void btnCut_Click(object sender, EventArgs e)
		{
			OnCutClick();	
		}

		private void btnReName_Click(object sender, EventArgs e)
		{
			OnReNameClick();	
		}

		private void mnuFile_Delete_Click(object sender, EventArgs e)
		{
			OnDeleteClick();
		}



	}
}
