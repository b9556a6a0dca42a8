/*
 * Returns one of two objects chosen by a bool binding value. TrueObj and FalseObj are plain
 * settable properties, so any object type works. Binding only works one way: ConvertBack always
 * throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Credits.Converters
{
    /// <summary>
    /// Picks TrueObj or FalseObj, both set in XAML.
    /// </summary>
    public class BoolToObjectConverter : IValueConverter
    {
        public object TrueObj { get; set; }

        public object FalseObj { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-bool value picks FalseObj, the same as false. Either property is null
            // when it was never set.
            return value is bool && (bool)value ? TrueObj : FalseObj;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
