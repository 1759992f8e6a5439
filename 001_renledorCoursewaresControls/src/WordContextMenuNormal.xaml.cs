/*
 * A user control for a word-processor context menu whose buttons turn clicks into public events.
 * FontDirectClick and LinkClick are raised with this control as sender and a new EventArgs.
 * FontClick, PragraphClick and ItemSymbolClick pass on the inner button's sender and arguments
 * unchanged. With LayoutRoot's DataContext set to the control, XAML bindings can read
 * AlignWithBottom, which is stored on the icon element, and ImageSource.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace renledor.Coursewares.Controls
{
    public partial class WordContextMenuNormal : UserControl
    {
        public WordContextMenuNormal()
        {
            InitializeComponent();
           
            // Makes this control the binding source for everything under LayoutRoot.
            LayoutRoot.DataContext = this;
        }

        private event EventHandler fontDirectClick; public event EventHandler FontDirectClick { add { fontDirectClick += value; } remove { fontDirectClick -= value; } }
        private void btnFontDirect_Click(object sender, EventArgs e)
        {
            if (fontDirectClick != null)
            {
                fontDirectClick(this, new EventArgs());
            }
        }

        public event EventHandler FontClick;

        private void btnFont_Click(object sender, EventArgs e)
        {
            // Subscribers get the clicked element as sender, not this menu.
            if(FontClick!=null)
            {
                FontClick(sender, e);
            }
        }

        public event EventHandler PragraphClick;
        
        private void btnPragraph_Click(object sender, EventArgs e)
        {
            if(PragraphClick!=null)
            {
                PragraphClick(sender, e);
            }
        }

        public event EventHandler ItemSymbolClick;

        private void btnItemSymbol_Click(object sender, EventArgs e)
        {
            if(ItemSymbolClick!=null)
            {
                ItemSymbolClick(sender, e);
            }
        }

        private event EventHandler linkClick; public event EventHandler LinkClick { add { linkClick += value; } remove { linkClick-=value; } }
        private void btnLink_Click(object sender, EventArgs e)
        {
            if (linkClick != null)
            {
                linkClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// Has no field of its own; reads and writes go straight to the icon element.
        /// </summary>
        public bool AlignWithBottom
        {
            get
            {
                return icon.AlignWithBottom;
            }
            set
            {
                icon.AlignWithBottom = value;
            }
        }

        /// <summary>
        /// A plain auto-property that raises no change notification.
        /// </summary>
        public ImageSource ImageSource { get; set; }
    }
}
