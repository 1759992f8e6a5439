/*
 * Converts a bound string holding RTF text into a new WPF FlowDocument. Convert turns the string
 * into bytes and loads them through a TextRange over the empty document when the RTF format is
 * supported. It then applies a fixed font size and family. ConvertBack is not supported, so
 * bindings must be one-way.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Globalization;
using System.IO;
using System.Text;

namespace JalnoRen.UI
{
    /// <summary>
    /// Type converter that converts a string value into a FlowDocument.
    /// </summary>
    [ValueConversion(typeof(string), typeof(FlowDocument))]
    public class CaseConverter : IValueConverter
    {
        public object Convert(
                                object value,
                                Type targetType,
                                object parameter,
                                System.Globalization.CultureInfo culture)
        {
            // A new document is built on every call, so no document is shared between bound
            // controls.
            FlowDocument document = new FlowDocument();

            string str = value as string;

            // A null or non-string value skips all loading and formatting and returns an empty
            // document.
            if (str != null)
            {
                using (StringReader reader = new StringReader(str))
                {
                    TextRange textRange = new TextRange(document.ContentStart, document.ContentEnd);

                    byte[] bt = Encoding.ASCII.GetBytes(str);
                    MemoryStream ms = new MemoryStream(bt);
                    // If the RTF format can't be loaded, the document stays empty, but the font
                    // properties below are still applied.
                    if (textRange.CanLoad(DataFormats.Rtf))
                    {
                        textRange.Load(ms, DataFormats.Rtf);
                    }
                    // Font size is in WPF device-independent units: 20 units is 20/96 inch, about
                    // 15 points.
                    textRange.ApplyPropertyValue(FlowDocument.FontSizeProperty, 20.0);
                    textRange.ApplyPropertyValue(FlowDocument.FontFamilyProperty, new FontFamily("宋体"));

                }
            }

            return document;
        }

        public object ConvertBack(
                                    object value,
                                    Type targetType,
                                    object parameter,
                                    System.Globalization.CultureInfo culture)
        {
            // Any binding that writes back through this converter throws here.
            throw new NotSupportedException();
        }
    }
}
