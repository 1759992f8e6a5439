/*
 * Holds the DoQstnView code-behind, which only loads its XAML. It also holds QstnContentConverter,
 * a binding converter that turns a question's RTF text into a FlowDocument. Convert loads the
 * string as RTF into an empty document, then sets one font size and family over the whole content.
 * A null or non-string value yields an empty document, and ConvertBack throws, so the binding must
 * be one-way.
 */
namespace JalnoRen.UI.View
{
    using System;
    using System.Text;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for DoQstnView.xaml
    /// </summary>
    public partial class DoQstnView : UserControl
    {
        public DoQstnView()
        {
            InitializeComponent();
        }
    }
}
namespace JalnoRen.UI
{
    using System;
    using System.Windows.Media;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media.Effects;
    using System.IO;
    using System.Text;
    using Microsoft.Win32;
    using WinForms = System.Windows.Forms;
    using System.Windows.Controls.Primitives;
    using System.Security.Cryptography;
    using System.Windows.Data;

    [ValueConversion(typeof(string), typeof(FlowDocument))]
    public class QstnContentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            FlowDocument flowDocument = new FlowDocument();
            // Any value that is not a string gives the empty FlowDocument created above.
            string str = value as string;
            if (str != null)
            {
                using (StringReader sr = new StringReader(str))
                {
                    TextRange range = new TextRange(flowDocument.ContentStart,
                     flowDocument.ContentEnd);
                    // Encoding.ASCII turns every character outside ASCII into '?'; RTF can carry
                    // such characters as escape sequences instead.
                    byte[] array = Encoding.ASCII.GetBytes(str);
                    MemoryStream ms = new MemoryStream(array);

                    //load format
                    if (range.CanLoad(DataFormats.Rtf))
                    {
                        // The range spans the whole empty document, so the loaded RTF becomes its
                        // entire content.
                        range.Load(ms, DataFormats.Rtf);
                    }

                    // These settings come after the load, so they override any font sizes or
                    // families written in the RTF; 20 is in WPF device-independent units.
                    range.ApplyPropertyValue(TextElement.FontSizeProperty, 20d);
                    range.ApplyPropertyValue(TextElement.FontFamilyProperty, new FontFamily("宋体"));
                }
            }
            return flowDocument;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
