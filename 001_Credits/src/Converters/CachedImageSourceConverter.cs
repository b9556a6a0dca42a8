using System;
using System.Globalization;
using Xamarin.Forms;

namespace Credits.Converters
{
    /// <summary>
    /// Photo address → image source: an absolute URL is loaded from the web, anything else is a
    /// bundled image name; empty gives no image, so the placeholder shows.
    /// </summary>
    public class CachedImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var path = value as string;
            if (string.IsNullOrWhiteSpace(path))
            {
                return null;
            }

            Uri uri;
            return Uri.TryCreate(path, UriKind.Absolute, out uri) && uri.Scheme.StartsWith("http")
                ? ImageSource.FromUri(uri)
                : ImageSource.FromFile(path);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
