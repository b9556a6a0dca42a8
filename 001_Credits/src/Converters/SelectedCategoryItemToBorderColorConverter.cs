using System;
using System.Globalization;
using Credits.Helpers;
using Xamarin.Forms;

namespace Credits.Converters
{
    /// <summary>
    /// value: the selected category name; parameter: the pill's category name. Same colours as
    /// PartnersCategoriesControl.OnPropertyChanged.
    /// </summary>
    public class SelectedCategoryItemToBorderColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return StyleManager.GetAppResource<Color>(Equals(value, parameter) ? "navBarColor" : "darkGray");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
