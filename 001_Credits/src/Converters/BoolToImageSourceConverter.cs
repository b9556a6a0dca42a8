using System;
using System.Globalization;
using Xamarin.Forms;

namespace Credits.Converters
{
    /// <summary>
    /// True → the "selected" mark laid over the empty radio image; false → no image.
    /// </summary>
    public class BoolToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool && (bool)value ? ImageSource.FromFile("select") : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
