/*
 * A picker whose PlaceholderText is copied into the base Picker's Title, which the picker shows
 * while nothing is selected. The copy happens only in the change callback, so a Title set directly
 * afterwards overrides it.
 */
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// Picker that shows PlaceholderText until an item is picked.
    /// </summary>
    public class CustomPicker : Picker
    {
        public static readonly BindableProperty PlaceholderTextProperty =
            BindableProperty.Create(nameof(PlaceholderText), typeof(string), typeof(CustomPicker),
                propertyChanged: (bindable, oldValue, newValue) => ((CustomPicker)bindable).Title = (string)newValue);

        public string PlaceholderText
        {
            get { return (string)GetValue(PlaceholderTextProperty); }
            set { SetValue(PlaceholderTextProperty, value); }
        }
    }
}
