/*
 * Converts between a PageType value and a bool for two-way bindings, giving true when the binding
 * parameter names that page.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using JalnoRen.UI.Model;

namespace JalnoRen.UI.Converter
{
    public class PageToBoolConverter : IValueConverter
    {
        #region IConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool isPage = false;
            PageType page = (PageType)value;
            // Compares names as strings, so the parameter must spell the enum member exactly,
            // including case.
            if (parameter != null&&parameter.ToString().Equals((page).ToString()))
            {
                isPage = true;
            }
            return isPage;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returning DoNothing on false leaves the source unchanged when another page's control
            // turns off.
            if (false.Equals(value))
                return Binding.DoNothing;
            if (parameter != null)
            {
                return Enum.Parse(typeof(PageType), parameter.ToString());
            }
            return null;
        }

        #endregion
    }

}
