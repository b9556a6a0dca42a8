/*
 * Colours an ImageSwitcher tab's label. It uses the app's "activeIcon" resource when the bound
 * ActiveItem equals the item ID passed as parameter, and "darkGray" otherwise. Equals compares the
 * boxed values, so an int ID passed as a string never matches.
 */
using System;
using System.Globalization;
using Credits.Helpers;
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// value: ImageSwitcher.ActiveItem; parameter: the item's ID.
    /// </summary>
    public class ItemTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return StyleManager.GetAppResource<Color>(Equals(value, parameter) ? "activeIcon" : "darkGray");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
