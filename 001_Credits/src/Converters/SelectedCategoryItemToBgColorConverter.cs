/*
 * Gives a category pill its background colour: navBarColor from the app resources when the pill is
 * the selected one, otherwise transparent. The converter is one-way only.
 */
using System;
using System.Globalization;
using Credits.Helpers;
using Xamarin.Forms;

namespace Credits.Converters
{
    /// <summary>
    /// value: the selected category name; parameter: the pill's category name.
    /// </summary>
    public class SelectedCategoryItemToBgColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // object.Equals compares by value, so two equal strings match. Two nulls also count as
            // equal and give the highlight.
            return Equals(value, parameter) ? StyleManager.GetAppResource<Color>("navBarColor") : Color.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
