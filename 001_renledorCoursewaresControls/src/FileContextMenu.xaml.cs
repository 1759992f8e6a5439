/*
 * A WPF user control that offers file actions (open, copy, cut, rename, delete, zip, properties,
 * attach start, click and double-click) as plain EventHandler events. The handlers in the last
 * region receive the XAML element events and forward each one to a protected On method. That
 * method raises the matching public event, with this control as the sender. AlignWithBottom is
 * passed straight through to the inner icon element, and ImageSource is a plain auto-property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace renledor.Coursewares.Controls {
    public partial class FileContextMenu : UserControl {
        public FileContextMenu() {
            InitializeComponent();

            // DataContext is set on LayoutRoot and not on the control, so bindings inside the
            // layout resolve against this control's own properties, such as ImageSource. The
            // DataContext that a host gives the control itself stays unchanged.
            this.LayoutRoot.DataContext = this;
        }

        #region Interface

        /// <summary>
        /// There is no backing field, so the value lives only on icon. It can be read or written
        /// only after InitializeComponent has created icon.
        /// </summary>
        public bool AlignWithBottom {
            get {
                return this.icon.AlignWithBottom;
            }
            set {
                this.icon.AlignWithBottom = value;
            }
        }

        public ImageSource ImageSource { get; set; }

        #endregion

        #region System Event

        /// <summary>
        /// No event carries file data, because each is raised with an empty EventArgs. Subscribers
        /// must already know which file this menu belongs to.
        /// </summary>
        public event EventHandler DeleteClick;
        public event EventHandler Click;

        public event EventHandler CopyClick;
        public event EventHandler AttachStartClick;
        public event EventHandler RenameClick;

        public event EventHandler OpenClick;
        public event EventHandler DoubleClick;
        public event EventHandler PropertyClick;

        public event EventHandler ZipClick;
        public event EventHandler CutClick;

        #endregion

        #region On

        /// <summary>
        /// The null check makes raising with no subscribers a no-op. Every On method below follows
        /// the same pattern, and being protected lets a derived control raise these events from
        /// code.
        /// </summary>
        protected void OnCutClick() {
            if ( this.CutClick != null ) {
                this.CutClick( this, new EventArgs() );
            }
        }

        protected void OnZipClick() {
            if ( this.ZipClick != null ) {
                this.ZipClick( this, new EventArgs() );
            }
        }

        protected void OnPropertyClick() {
            if ( this.PropertyClick != null ) {
                this.PropertyClick( this, new EventArgs() );
            }
        }

        protected void OnDoubleClick() {
            if ( this.DoubleClick != null ) {
                this.DoubleClick( this, new EventArgs() );
            }
        }

        protected void OnOpenClick() {
            if ( this.OpenClick != null ) {
                this.OpenClick( this, new EventArgs() );
            }
        }

        protected void OnRenameClick() {
            if ( this.RenameClick != null ) {
                this.RenameClick( this, new EventArgs() );
            }
        }

        protected void OnAttachStartClick() {
            if ( this.AttachStartClick != null ) {
                this.AttachStartClick( this, new EventArgs() );
            }
        }

        protected void OnDeleteClick() {
            if ( this.DeleteClick != null ) {
                this.DeleteClick( this, new EventArgs() );
            }
        }

        protected void OnClick() {
            if ( this.Click != null ) {
                this.Click( this, new EventArgs() );
            }
        }

        protected void OnCopyClick() {
            if ( this.CopyClick != null ) {
                this.CopyClick( this, new EventArgs() );
            }
        }
        #endregion

        #region xaml.cs

        /// <summary>
        /// A click on the icon button raises the general Click event, not OpenClick.
        /// </summary>
        private void CustomIconButton_Click( object sender, EventArgs e ) {
            this.OnClick();
        }

        /// <summary>
        /// This handler takes MouseButtonEventArgs, while the other handlers take EventArgs. The
        /// args are ignored here, and DeleteClick is raised the same way as the other events.
        /// </summary>
        private void mnuFile_Delete_MouseLeftButtonDown( object sender, MouseButtonEventArgs e ) {
            this.OnDeleteClick();
        }

        private void btnCopy_Click( object sender, EventArgs e ) {
            this.OnCopyClick();
        }

        private void AttachStart_Click( object sender, EventArgs e ) {
            this.OnAttachStartClick();
        }

        private void btnRename_Click( object sender, EventArgs e ) {
            this.OnRenameClick();
        }

        private void btnOpen_Click( object sender, EventArgs e ) {
            this.OnOpenClick();
        }
        /// <summary>
        /// DoubleClick is kept separate from OpenClick, so a host that wants a double-click to open
        /// the file must handle both events.
        /// </summary>
        private void icon_DoubleClick( object sender, EventArgs e ) {
            this.OnDoubleClick();
        }

        private void btnProperty_Click( object sender, EventArgs e ) {
            this.OnPropertyClick();
        }

        private void btnZip_Click( object sender, EventArgs e ) {
            this.OnZipClick();
        }

        private void btnCut_Click( object sender, EventArgs e ) {
            this.OnCutClick();
        }

        #endregion
    }
}
