/*
 * One-way WPF converter that shows an element only when the bound value's text is non-empty.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace JalnoRen.UI.Converter
{
    public class StringToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null and "" collapse the element; whitespace such as " " still shows it, since only
            // emptiness is tested.
            var input = value == null ? null : value.ToString();
            if (string.IsNullOrEmpty(input))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
