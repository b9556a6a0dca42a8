using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// Entry whose platform underline can be switched off (HasBorder="False").
    /// </summary>
    public class ExtendedEntry : Entry
    {
        public static readonly BindableProperty HasBorderProperty =
            BindableProperty.Create(nameof(HasBorder), typeof(bool), typeof(ExtendedEntry), true);

        public bool HasBorder
        {
            get { return (bool)GetValue(HasBorderProperty); }
            set { SetValue(HasBorderProperty, value); }
        }
    }
}
