/*
 * Attached property that keeps a RichTextBox's document and a XAML string in step both ways.
 * Setting the string parses it into a fresh FlowDocument and shows it. Edits to that document save
 * it back as XAML into the same property, and a per-thread flag stops that write from reloading
 * the document.
 */
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.IO;

namespace JalnoRen.UI
{
    public class RichTextBoxHelper : DependencyObject
    {
        /// <summary>
        /// Set while the box writes its own text back, so the callback keeps the document shown.
        /// </summary>
        [System.ThreadStatic]
        private static bool _writingBack;

        /// <summary>
        /// Binds two-way by default, so edits written back by the Changed handler reach the bound
        /// source string.
        /// </summary>
        public static readonly DependencyProperty DocumentXamlProperty =
           DependencyProperty.RegisterAttached(
                "DocumentXaml",
                typeof(string),
                typeof(RichTextBoxHelper),
                new FrameworkPropertyMetadata()
                {
                    BindsTwoWayByDefault = true,
                    PropertyChangedCallback =
                        (obj, e) =>
                        {
                            // A change that came from the write-back below must not rebuild the
                            // document; otherwise each edit would replace the document being
                            // edited.
                            if (_writingBack)
                                return;
                            var richTextBox = (RichTextBox)obj;

                            // Parse the XAML to a document (or use XamlReader.Parse())
                            var xaml = GetDocumentXaml(richTextBox);
                            var doc = new FlowDocument();
                            var range = new TextRange(doc.ContentStart, doc.ContentEnd);
                            // The string is encoded as UTF-8 and loaded as XAML into a range
                            // spanning the whole new document.
                            range.Load(new MemoryStream(Encoding.UTF8.GetBytes(xaml)), 
                                       DataFormats.Xaml);

                            // Set the document
                            richTextBox.Document = doc;

                            // When the document changes update the source
                            range.Changed +=
                                (obj2, e2) =>
                                {
                                    // A later reload assigns a new document, but the handler on
                                    // the old range stays attached; this check stops a replaced
                                    // document from writing back.
                                    if (richTextBox.Document == doc)
                                    {
                                        MemoryStream buffer = new MemoryStream();
                                        range.Save(buffer, DataFormats.Xaml);
                                        // SetDocumentXaml runs the property callback synchronously
                                        // on this thread, so setting the flag around it makes that
                                        // callback return early.
                                        _writingBack = true;
                                        SetDocumentXaml(
                                            richTextBox,
                                            Encoding.UTF8.GetString(buffer.ToArray()));
                                        _writingBack = false;
                                    }
                                };
                        }
                });

        public static string GetDocumentXaml(DependencyObject obj)
        {
            return (string)obj.GetValue(DocumentXamlProperty);
        }

        public static void SetDocumentXaml(DependencyObject obj, string value)
        {
            obj.SetValue(DocumentXamlProperty, value);
        }
    }
}
