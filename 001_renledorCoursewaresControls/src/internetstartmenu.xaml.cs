/*
 * A start-menu control: releasing the mouse on startImage shows menuPanel and pins the image to
 * its clicked picture, while hovering swaps between enter and leave pictures only when the menu is
 * closed. Losing focus collapses the panel and returns to the unclicked state. Each menu item
 * handler calls a protected On method that raises a matching public event with this control as
 * sender, so the host decides what every item does. The Email and IE handlers raise their events
 * directly and pass on the incoming arguments.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Windows.Media.Imaging;

namespace renledor.Coursewares.Controls
{
    public partial class InternetStartMenu : UserControl
    {

        public InternetStartMenu()
        {
            // Builds the markup-declared elements, including startImage and menuPanel, which every
            // handler below reads or changes, so it has to run before any of them.
            this.InitializeComponent();

        }

        /// <summary>
        /// True while the menu is open; the hover handlers check it so the clicked picture is not
        /// replaced by the enter or leave picture until the menu closes.
        /// </summary>
        private Boolean clicked = false;

        private void startImage_MouseEnter(object sender, MouseEventArgs e)
        {
            // Example: with the menu closed, hovering shows startenter.png; after a click, clicked
            // is true and hovering leaves startclick.png in place.
            if (!clicked)
            {
                startImage.Source = new BitmapImage(new Uri("/CoursewareBaseControl;component/Images/startenter.png", UriKind.Relative));
            }
        }

        private void startImage_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!clicked)
            {
                startImage.Source = new BitmapImage(new Uri("/CoursewareBaseControl;component/Images/startleave.png", UriKind.Relative));
            }
        }

        /// <summary>
        /// Opens the menu and locks the start button in its clicked look until focus leaves the
        /// control.
        /// </summary>
        private void startImage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //Removes the Focus from the "startimage"
            this.Focus();

            //Set the panel to visible with the full menu.
            menuPanel.Visibility = Visibility.Visible;
             
            startImage.Source = new BitmapImage(new Uri("/CoursewareBaseControl;component/Images/startclick.png", UriKind.Relative));
            // Set last so the hover handlers stop swapping images from here until LostFocus resets
            // the flag.
            clicked = true; 
        }

        /// <summary>
        /// Each item handler from here to btnExcel_Click only forwards to its On method, which
        /// raises the public event.
        /// </summary>
        private void InternetStartMenu_Paint_Click(object sender, EventArgs e)
        {
            OnPaintClick();
        }

        /// <summary>
        /// The only place shown that closes an open menu: the panel collapses, the flag resets and
        /// the leave picture returns, so hovering works again.
        /// </summary>
        private void UserControl_LostFocus(object sender, RoutedEventArgs e)
        {
            menuPanel.Visibility = Visibility.Collapsed;
            clicked = false;
            startImage.Source = new BitmapImage(new Uri("/CoursewareBaseControl;component/Images/startleave.png", UriKind.Relative));
        }

        /// <summary>
        /// Acts only while the menu is closed, so a button-up elsewhere on the control leaves an
        /// open menu open. If the start image's button-up bubbles here after opening the menu,
        /// clicked is already true and the panel stays visible.
        /// </summary>
        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!clicked)
            {
                menuPanel.Visibility = Visibility.Collapsed;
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

        /// <summary>
        /// Every event starts with no subscribers, and the On methods raise one only after checking
        /// it is not null.
        /// </summary>
        public event EventHandler PaintClick = null;
        public event EventHandler RunClick = null;
        public event EventHandler ControlPanelClick = null;
        public event EventHandler SearchClick = null;
        public event EventHandler WordPadClick = null;
        public event EventHandler WabClick = null;
        public event EventHandler NotepadClick = null;
        public event EventHandler CMDClick = null;
        public event EventHandler PrinterClick = null;
        public event EventHandler CalClick = null;
        public event EventHandler ZoomToolClick = null;
        public event EventHandler ScreenKeyboardClick = null;
        public event EventHandler CleanClick = null;
        public event EventHandler DriveFixClick = null;
        public event EventHandler BackupClick = null;
        public event EventHandler RestoreClick = null;
        public event EventHandler WordClick = null;
        public event EventHandler ExcelClick = null;

        /// <summary>
        /// Each On method follows this pattern: if anyone subscribed, raise the event with this
        /// control as sender and a new empty EventArgs, not the button that was clicked.
        /// </summary>
        protected void OnWordClick()
        {
            if (WordClick != null)
                WordClick(this, new EventArgs());
        }

        protected void OnRestoreClick()
        {
            if (RestoreClick != null)
                RestoreClick(this, new EventArgs());
        }

        protected void OnBackupClick()
        {
            if (BackupClick != null)
                BackupClick(this, new EventArgs());
        }

        protected void OnDriveFixClick()
        {
            if (DriveFixClick != null)
                DriveFixClick(this, new EventArgs());
        }

        protected void OnCleanClick()
        {
            if (CleanClick != null)
                CleanClick(this, new EventArgs());
        }

        protected void OnScreenKeyboardClick()
        {
            if (ScreenKeyboardClick != null)
                ScreenKeyboardClick(this, new EventArgs());
        }

        protected void OnZoomToolClick()
        {
            if (ZoomToolClick != null)
                ZoomToolClick(this, new EventArgs());
        }

        protected void OnCalClick()
        {
            if (CalClick != null)
                CalClick(this, new EventArgs());
        }

        protected void OnPrinterClick()
        {
            if (PrinterClick != null)
                PrinterClick(this, new EventArgs());
        }

        protected void OnCMDClick()
        {
            if (CMDClick != null)
                CMDClick(this, new EventArgs());
        }

        protected void OnNotepadClick()
        {
            if (NotepadClick != null)
                NotepadClick(this, new EventArgs());
        }

        protected void OnWabClick()
        {
            if (WabClick != null)
                WabClick(this, new EventArgs());
        }

        protected void OnWordPadClick()
        {
            if (WordPadClick != null)
                WordPadClick(this, new EventArgs());
        }

        protected void OnSearchClick()
        {
            if (SearchClick != null)
                SearchClick(this, new EventArgs());
        }

        protected void OnControlPanelClick()
        {
            if (ControlPanelClick != null)
                ControlPanelClick(this, new EventArgs());
        }

        protected void OnRunClick()
        {
            if (RunClick != null)
                RunClick(this, new EventArgs());
        }
        protected void OnPaintClick()
        {
            if (PaintClick != null)
                PaintClick(this, new EventArgs());
        }

        protected void OnExcelClick()
        {
            if (ExcelClick != null)
                ExcelClick(this, new EventArgs());
        }

        /// <summary>
        /// Unlike the events above, EmailClick and IEClick have no On method; their handlers raise
        /// them directly.
        /// </summary>
        public event EventHandler EmailClick = null;
        private void Email_Click(object sender, EventArgs e)
        {
            // Passes the original event arguments on instead of new empty ones, while still giving
            // this control as sender.
            if (EmailClick != null)
                EmailClick(this, e);
        }

        public event EventHandler IEClick = null;
        /// <summary>
        /// Follows the same pattern as Email_Click: raises IEClick only if it has subscribers, and
        /// forwards the incoming arguments.
        /// </summary>
        private void IE_Click(object sender, EventArgs e)
        {
            if (IEClick != null)
                IEClick(this, e);
        }
    }
}
