/*
 * Turns a binding value into a bool that tells whether it is a non-empty collection. The converter
 * is one-way only.
 */
using System;
using System.Collections;
using System.Globalization;
using Xamarin.Forms;

namespace Credits.Converters
{
    /// <summary>
    /// True when the list has items.
    /// </summary>
    public class ListToBoolStateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only ICollection counts here. A plain IEnumerable or null gives false.
            var list = value as ICollection;
            // An empty list gives false. A list with three items gives true.
            return list != null && list.Count > 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
