using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace renledor.Coursewares.Controls
{
	public partial class StartMenu : UserControl
	{
		// 开始菜单中“立即体验Microsoft Paint” 被点击事件。
		// Event happens when “Try out Microsoft Paint now” in start menu is clicked.
		public event EventHandler PaintClick;

		// 开始菜单中“运行” 被点击事件。
		// Event happens when “Run...” in start menu is clicked.
		public event EventHandler RunClick;

		// 开始菜单中“控制面板” 被点击事件。
		// Event happens when “Control Panel” in start menu is clicked.
		public event EventHandler ControlPanelClick;

		// 开始菜单中“搜索” 被点击事件。
		// Event happens when “HELP AND SUPPORT” in start menu is clicked.
		public event EventHandler SearchClick;

		// 开始菜单中的“写字板” 被点击事件。
		// Event happens when “WordPad” in start menu is clicked.
		public event EventHandler WordPadClick;

		// 开始菜单中的“通讯簿” 被点击事件。
		// Event happens when “Wab” in start menu is clicked.
		public event EventHandler WabClick;

		// 开始菜单中的“记事本” 被点击事件。
		// Event happens when “Notepad” in start menu is clicked.
		public event EventHandler NotepadClick;

		// 开始菜单中的“命令提示符” 被点击事件。
		// Event happens when “Command Prompt” in start menu is clicked.
		public event EventHandler CMDClick;

		// 开始菜单中的“打印机和传真” 被点击事件。
		// Event happens when “Printer and Faxes” in start menu is clicked.
		public event EventHandler PrinterClick;

		// 开始菜单中的“计算器” 被点击事件。
		// Event happens when “Calculator” in start menu is clicked.
		public event EventHandler CalClick;

		// 开始菜单中的“放大镜” 被点击事件。
		// Event happens when “Magnifier” in start menu is clicked.
		public event EventHandler ZoomToolClick;

		// 开始菜单中的“屏幕键盘” 被点击事件。
		// Event happens when “Screen Keyboard” in start menu is clicked.
		public event EventHandler ScreenKeyboardClick;

		// 开始菜单中“磁盘清理” 被点击事件。
		// Event happens when “Disk Cleanup” in start menu is clicked.
		public event EventHandler CleanClick;

		// 开始菜单中“磁盘检查” 被点击事件。
		// Event happens when “Error-Checking” in start menu is clicked.
		public event EventHandler DriveFixClick;

		// 开始菜单中“备份” 被点击事件。
		// Event happens when “Backup” in start menu is clicked.
		public event EventHandler BackupClick;

		// 开始菜单中“还原” 被点击事件。
		// Event happens when “Restore” in start menu is clicked.
		public event EventHandler RestoreClick;

		// 开始菜单中的“Word” 被点击事件。
		// Event happens when “Word” in start menu is clicked.
		public event EventHandler WordClick;

		// 开始菜单中的“Excel” 被点击事件。
		// Event happens when “Excel” in start menu is clicked.
		public event EventHandler ExcelClick;

		// 开始菜单中的“电子邮件” 被点击事件。
		// Event happens when “Email” in start menu is clicked.
		public event EventHandler EmailClick;

		/// <summary>
		/// 开始菜单中的“Word” 被点击触发。
		/// Event that is fired when “Word” in start menu is clicked.
		/// </summary>
		protected void OnWordClick()
		{
			// Each On... method raises its event only when a handler is attached; with none the
			// field is null, and calling it would throw NullReferenceException. The sender is
			// always this StartMenu and the arguments are always empty.
			if (WordClick != null)
				WordClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中的“还原” 被点击触发。
		/// Event that is fired when “Restore” in start menu is clicked.
		/// </summary>
		protected void OnRestoreClick()
		{
			if (RestoreClick != null)
				RestoreClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中的“备份” 被点击触发。
		/// Event that is fired when “Backup” in start menu is clicked.
		/// </summary>
		protected void OnBackupClick()
		{
			if (BackupClick != null)
				BackupClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中的“磁盘检查” 被点击触发。
		/// Event that is fired when “Error-Checking” in start menu is clicked.
		/// </summary>
		protected void OnDriveFixClick()
		{
			if (DriveFixClick != null)
				DriveFixClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中的“磁盘清理” 被点击触发。
		/// Event that is fired when “Disk Cleanup” in start menu is clicked.
		/// </summary>
		protected void OnCleanClick()
		{
			if (CleanClick != null)
				CleanClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中的“屏幕键盘” 被点击触发。
		/// Event that is fired when “Screen Keyboard” in start menu is clicked.
		/// </summary>
		protected void OnScreenKeyboardClick()
		{
			if (ScreenKeyboardClick != null)
				ScreenKeyboardClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中的“放大镜” 被点击触发。
		/// Event that is fired when “Magnifier” in start menu is clicked.
		/// </summary>
		protected void OnZoomToolClick()
		{
			if (ZoomToolClick != null)
				ZoomToolClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中的“计算器” 被点击触发。
		/// Event that is fired when “Calculator” in start menu is clicked.
		/// </summary>
		protected void OnCalClick()
		{
			if (CalClick != null)
				CalClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中的“打印机和传真” 被点击触发。
		/// Event that is fired when “Printer and Faxes” in start menu is clicked.
		/// </summary>
		protected void OnPrinterClick()
		{
			if (PrinterClick != null)
				PrinterClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中的“命令提示符” 被点击触发。
		/// Event that is fired when “Command Prompt” in start menu is clicked.
		/// </summary>
		protected void OnCMDClick()
		{
			if (CMDClick != null)
				CMDClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中的“记事本” 被点击触发。
		/// Event that is fired when “Notepad” in start menu is clicked.
		/// </summary>
		protected void OnNotepadClick()
		{
			if (NotepadClick != null)
				NotepadClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中的“通讯簿” 被点击触发。
		/// Event that is fired when “Wab” in start menu is clicked.
		/// </summary>
		protected void OnWabClick()
		{
			if (WabClick != null)
				WabClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中的“写字板” 被点击触发。
		/// Event that is fired when “WordPad” in start menu is clicked.
		/// </summary>
		protected void OnWordPadClick()
		{
			if (WordPadClick != null)
				WordPadClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中的“HELP AND SUPPORT” 被点击触发。
		/// Event that is fired when “HELP AND SUPPORT” in start menu is clicked.
		/// </summary>
		protected void OnSearchClick()
		{
			if (SearchClick != null)
				SearchClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中的“控制面板” 被点击触发。
		/// Event that is fired when “Control Panel” in start menu is clicked.
		/// </summary>
		protected void OnControlPanelClick()
		{
			if (ControlPanelClick != null)
				ControlPanelClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中“运行” 被点击触发。
		/// Event that is fired when “Run...” in start menu is clicked.
		/// </summary>
		protected void OnRunClick()
		{
			if (RunClick != null)
				RunClick(this, new EventArgs());
		}

		/// <summary>
		/// 开始菜单中“立即体验Microsoft Paint” 被点击，触发。
		/// Event that is fired when “Try out Microsoft Paint now” in start menu is clicked.
		/// </summary>
		protected void OnPaintClick()
		{
			if (PaintClick != null)
				PaintClick(this, new EventArgs());
		}

        /// <summary>
        /// 开始菜单中的“Excel” 被点击触发。
        /// Event that is fired when “Excel” in start menu is clicked.
        /// </summary>
        protected void OnExcelClick()
        {
            if (ExcelClick != null)
                ExcelClick(this, new EventArgs());
        }

        /// <summary>
        /// 开始菜单中的“电子邮件” 被点击触发。
        /// Event that is fired when “Email” in start menu is clicked.
        /// </summary>
        protected void OnEmailClick()
        {
            if (EmailClick != null)
                EmailClick(this, new EventArgs());
        }

		public StartMenu()
		{
			// Must run before any handler, since startImage and menuPanel are only set once the
			// XAML has loaded.
			InitializeComponent();
		}

		/// <summary>
		/// True only between a click on the start picture and the next LostFocus. While it is true,
		/// hover changes no picture.
		/// </summary>
		private bool clicked = false;

		/// <summary>
		/// 处理即鼠标移入时的动画效果。
		/// The mouse-enter animation handler while mouse enters “开始” glyph.
		/// </summary>
		private void startImage_MouseEnter(object sender, MouseEventArgs e)
		{
			// Hover only swaps pictures while the menu is closed; otherwise entering would replace
			// the pressed picture.
			if (!clicked)
			{
				// The relative pack URI loads the picture from the CoursewareBaseControl assembly,
				// so each picture has to be built into that assembly as a resource. A new
				// BitmapImage is made on every hover.
				startImage.Source = new BitmapImage(new Uri("/CoursewareBaseControl;component/Images/startenter.png", UriKind.Relative));
			}
		}

		/// <summary>
		/// 处理鼠标移出事件。
		/// The mouse-leave animation handler while mouse leaves “开始” glyph.
		/// </summary>
		private void startImage_MouseLeave(object sender, MouseEventArgs e)
		{
			// Same rule as MouseEnter: leaving the picture while the menu is open keeps the
			// pressed picture.
			if (!clicked)
			{
				startImage.Source = new BitmapImage(new Uri("/CoursewareBaseControl;component/Images/startleave.png", UriKind.Relative));
			}
		}

		/// <summary>
		/// 点击“开始”时事件处理程序。
		/// Event handler that fires while “开始” glyph is clicked.
		/// </summary>
		private void startImage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
            // Taking keyboard focus here is what lets LostFocus fire later and close the menu;
            // without it the menu stays open. It depends on Focusable="True" in the XAML.
            this.Focus();
			// The panel is shown before the flag is set, and the show does not depend on the flag,
			// so a second click on the start picture while the menu is open leaves it open.
			menuPanel.Visibility = Visibility.Visible;
            startImage.Source = new BitmapImage(new Uri("/CoursewareBaseControl;component/Images/startclick.png", UriKind.Relative));
            // Set last, so that while the menu is open the hover handlers leave the pressed
            // picture alone until LostFocus clears the flag.
            clicked = true;
		}

        /// <summary>
        /// Each menu entry handler only forwards to its On... method, so lesson code sees the
        /// StartMenu as sender, not the menu entry that was clicked.
        /// </summary>
        private void startMenu_Paint_Click(object sender, EventArgs e)
        {
            OnPaintClick();
        }

        /// <summary>
        /// Closing the menu is done here: it hides the panel, clears clicked and restores the
        /// normal picture. LostFocus bubbles, so this also runs when a focusable element inside the
        /// control loses focus.
        /// </summary>
        private void UserControl_LostFocus(object sender, RoutedEventArgs e)
        {
            // Hidden matches the panel's starting state in the XAML, so the control looks the same
            // as after load.
            menuPanel.Visibility = Visibility.Hidden;
            clicked = false;
            startImage.Source = new BitmapImage(new Uri("/CoursewareBaseControl;component/Images/startleave.png", UriKind.Relative));
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // This runs after startImage_MouseLeftButtonUp, because MouseLeftButtonUp bubbles from
            // the image up to the control. On a click on the start picture, clicked is already
            // true, so the menu that was just opened stays open.
            if (!clicked)
            {
                menuPanel.Visibility = Visibility.Hidden;
                clicked = false;
                startImage.Source = new BitmapImage(new Uri("/CoursewareBaseControl;component/Images/startleave.png", UriKind.Relative));
            }
        }

        private void mnuRun_Click(object sender, EventArgs e)
        {
            OnRunClick();
        }

        private void mnuControlPanel_Click(object sender, EventArgs e)
        {
            OnControlPanelClick();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            OnSearchClick();
        }

        private void btnWordPad_Click(object sender, EventArgs e)
        {
            OnWordPadClick();
        }

        private void btnWab_Click(object sender, EventArgs e)
        {
            OnWabClick();
        }

        private void btnNotepad_Click(object sender, EventArgs e)
        {
            OnNotepadClick();
        }

        private void btnCMD_Click(object sender, EventArgs e)
        {
            OnCMDClick();
        }

        private void btnPrinter_Click(object sender, EventArgs e)
        {
            OnPrinterClick();
        }

        private void btnCal_Click(object sender, EventArgs e)
        {
            OnCalClick();
        }

        private void btnZoomTool_Click(object sender, EventArgs e)
        {
            OnZoomToolClick();
        }

        private void btnScreenKey_Click(object sender, EventArgs e)
        {
            OnScreenKeyboardClick();
        }

        private void btnClean_Click(object sender, EventArgs e)
        {
            OnCleanClick();
        }

        private void btnDriveFix_Click(object sender, EventArgs e)
        {
            OnDriveFixClick();
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            OnBackupClick();
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            OnRestoreClick();
        }

        private void btnWord_Click(object sender, EventArgs e)
        {
            OnWordClick();
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            OnExcelClick();
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            OnEmailClick();
        }
	}
}
