/*
 * Backs a folder context menu whose buttons each forward a click to a matching public event. Each
 * private button handler calls a protected On method, which raises its event with the control as
 * sender and does nothing when no handler is attached. Three flags choose which of the three
 * arrange panels is visible, and ViewSlide shows or hides imgSlide. The named elements come from
 * the XAML through InitializeComponent, so they exist only after the constructor has called it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace renledor.Coursewares.Controls
{
    public partial class InFolderContextMenu : UserControl
    {
        /// <summary>
        /// Each event is raised synchronously from a button click with empty EventArgs, so its
        /// handlers finish before the click handling returns.
        /// </summary>
        public event EventHandler ViewDetailClick;

        public event EventHandler ArrangeBySizeClick;

        public event EventHandler ArrangeByGroupClick;

        public event EventHandler PasteClick;

        public event EventHandler NewShortcutClick;

        public event EventHandler ArrangeBySpaceClick;

        public event EventHandler ArrangeByImageSizeClick;

        public event EventHandler ThumbClick;

        public event EventHandler ViewListClick;

        public event EventHandler ArrangeByNameClick;

        public event EventHandler NewFolderClick;

        /// <summary>
        /// The null check makes raising a no-op when nothing is subscribed. Derived classes can
        /// call these methods to raise the events without a click.
        /// </summary>
        protected void OnNewFolderClick()
        {
            if (NewFolderClick != null) NewFolderClick(this, new EventArgs());
        }

        protected void OnArrangeByNameClick()
        {
            if (ArrangeByNameClick != null) ArrangeByNameClick(this, new EventArgs());
        }

        protected void OnViewListClick()
        {
            if (ViewListClick != null) ViewListClick(this, new EventArgs());
        }

        protected void OnThumbClick()
        {
            if (ThumbClick != null) ThumbClick(this, new EventArgs());
        }

        protected void OnArrangeByImageSizeClick()
        {
            if (ArrangeByImageSizeClick != null) ArrangeByImageSizeClick(this, new EventArgs());
        }

        protected void OnArrangeBySpaceClick()
        {
            if (ArrangeBySpaceClick != null) ArrangeBySpaceClick(this, new EventArgs());
        }

        protected void OnNewShortcutClick()
        {
            if (NewShortcutClick != null) NewShortcutClick(this, new EventArgs());
        }

        protected void OnPasteClick()
        {
            if (PasteClick != null) PasteClick(this, new EventArgs());
        }

        protected void OnViewDetailClick()
        {
            if (ViewDetailClick != null) ViewDetailClick(this, new EventArgs());
        }

        protected void OnArrangeBySizeClick()
        {
            if (ArrangeBySizeClick != null) ArrangeBySizeClick(this, new EventArgs());
        }

        protected void OnArrangeByGroupClick()
        {
            if (ArrangeByGroupClick != null) ArrangeByGroupClick(this, new EventArgs());
        }

        /// <summary>
        /// The three folder-kind flags act as one choice. Assigning true shows one arrange panel
        /// and collapses the other two, while assigning false changes nothing, so the previous
        /// choice stays until another flag is set true.
        /// </summary>
        public bool IsInMyComputer
        {
            get
            {
                // Reads back the panel's visibility, so after IsInImagesFolder is set true this
                // returns false.
                return arrangeComputer.Visibility == Visibility.Visible;
            }
            set
            {
                if (value)
                {
                    arrangeComputer.Visibility = Visibility.Visible;
                    arrangeNormal.Visibility = Visibility.Collapsed;
                    arrangeImage.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Example: setting this true leaves arrangeImage Visible and both other panels Collapsed,
        /// so only IsInImagesFolder reads true.
        /// </summary>
        public bool IsInImagesFolder
        {
            get
            {
                return arrangeImage.Visibility == Visibility.Visible;
            }
            set
            {
                if (value)
                {
                    arrangeComputer.Visibility = Visibility.Collapsed;
                    arrangeNormal.Visibility = Visibility.Collapsed;
                    arrangeImage.Visibility = Visibility.Visible;
                }
            }
        }

        public bool IsInNormalFolder
        {
            get
            {
                return arrangeNormal.Visibility == Visibility.Visible;
            }
            // Assigning false here does not make another flag true. If no flag has been set, the
            // panels keep whatever visibility the XAML gave them.
            set
            {
                if (value)
                {
                    arrangeComputer.Visibility = Visibility.Collapsed;
                    arrangeNormal.Visibility = Visibility.Visible;
                    arrangeImage.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Unlike the folder-kind flags, assigning false here does collapse imgSlide.
        /// </summary>
        public bool ViewSlide
        {
            get
            {
                // Reads true only for Visible, so a Hidden imgSlide also reads false.
                return imgSlide.Visibility == Visibility.Visible;
            }
            set
            {
                if (value) imgSlide.Visibility = Visibility.Visible;
                else imgSlide.Visibility = Visibility.Collapsed;
            }
        }

        public InFolderContextMenu()
        {
            // Must run first, because the button fields subscribed below are created by it.
            InitializeComponent();
            // Each button's Click is an EventHandler-typed event, and a private handler forwards
            // it to the matching On method.
            btnArrangeByImageSize.Click += new EventHandler(btnArrangeByImageSize_Click);
            btnArrangeBySpace.Click += new EventHandler(btnArrangeBySpace_Click);
            btnArrange_Size.Click += new EventHandler(btnArrange_Size_Click);
            btnArrange_Group.Click += new EventHandler(btnArrange_Group_Click);
            btnThumb.Click += new EventHandler(btnThumb_Click);
            btnViewList.Click += new EventHandler(btnViewList_Click);
            btnViewDetail.Click += new EventHandler(btnViewDetail_Click);
            btnArrangeByName.Click += new EventHandler(btnArrangeByName_Click);
            // Makes this control the source for bindings inside LayoutRoot, so those bindings
            // resolve against its properties.
            LayoutRoot.DataContext = this;
        }

        private void btnArrangeByName_Click(object sender, EventArgs e)
        {
            OnArrangeByNameClick();
        }

        private void btnViewList_Click(object sender, EventArgs e)
        {
            OnViewListClick();
        }

        private void btnThumb_Click(object sender, EventArgs e)
        {
            OnThumbClick();
        }

        private void btnArrangeBySpace_Click(object sender, EventArgs e)
        {
            OnArrangeBySpaceClick();
        }

        private void btnArrangeByImageSize_Click(object sender, EventArgs e)
        {
            OnArrangeByImageSizeClick();
        }

        private void btnViewDetail_Click(object sender, EventArgs e)
        {
            OnViewDetailClick();
        }

        private void btnArrange_Size_Click(object sender, EventArgs e)
        {
            OnArrangeBySizeClick();
        }

        private void btnArrange_Group_Click(object sender, EventArgs e)
        {
            OnArrangeByGroupClick();
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            OnPasteClick();
        }

        private void btnNewShortcut_Click(object sender, EventArgs e)
        {
            OnNewShortcutClick();
        }

        private void btnNewFolder_Click(object sender, EventArgs e)
        {
            OnNewFolderClick();
        }
    }
}
