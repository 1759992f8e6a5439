/*
 * Lets a FlowDocument be data-bound: each non-null value set on the Document dependency property
 * is copied into the base RichTextBox's Document.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;

namespace JalnoRen.UI
{
    public class BindableRichTextBox : RichTextBox
    {
        public static readonly DependencyProperty DocumentProperty =
            DependencyProperty.Register("Document", typeof(FlowDocument), typeof(BindableRichTextBox),
                                        new FrameworkPropertyMetadata(null, OnDocumentChanged));

        public FlowDocument Document
        {
            get { return (FlowDocument)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        public static void OnDocumentChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if (args.NewValue != null)
            {
                RichTextBox rtb = (RichTextBox)obj;
                // The RichTextBox cast sets the base Document, not the hiding property above, so
                // this callback is not re-entered; null values are skipped, keeping the old
                // document.
                rtb.Document = (FlowDocument)args.NewValue;
            }
        }
    }
}
