using System;
using System.Globalization;
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// value: ImageSwitcher.ActiveItem; parameter: the item. The active item shows its active
    /// image.
    /// </summary>
    public class ItemImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var item = (ImageSwitcherItemModel)parameter;
            return ImageSource.FromFile(Equals(value, item.ID) ? item.ActiveImageSource : item.InactiveImageSource);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
