/*
 * Builds a list row for a partner: a 70-square photo beside a bold title, a street line and a city
 * line, each bound by name to the row's BindingContext. The layout follows OffersCell except for
 * the smaller photo, the two address labels and the tighter 2-point spacing between the text
 * lines.
 */
using Credits.Converters;
using Credits.Helpers;
using Xamarin.Forms;

namespace Credits.Cells
{
    /// <summary>
    /// Partner row (BindingContext: PartnerModel): photo, title and address.
    /// </summary>
    public class PartnersCell : ViewCell
    {
        public PartnersCell()
        {
            var photo = new Image { WidthRequest = 70, HeightRequest = 70, Aspect = Aspect.AspectFill };
            // The converter turns the bound Photo value into the image source, and AspectFill
            // crops the picture to fill the fixed square instead of letterboxing it.
            photo.SetBinding(Image.SourceProperty, "Photo", converter: new CachedImageSourceConverter());

            var title = new Label { FontSize = 17, FontFamily = Styles.FontAvenirHeavy, TextColor = StyleManager.GetAppResource<Color>("darkGray") };
            title.SetBinding(Label.TextProperty, "Title");

            var street = new Label { FontSize = 14, TextColor = StyleManager.GetAppResource<Color>("darkGray") };
            street.SetBinding(Label.TextProperty, "Street");

            var city = new Label { FontSize = 14, TextColor = StyleManager.GetAppResource<Color>("darkGray") };
            city.SetBinding(Label.TextProperty, "City");

            View = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(16, 8),
                Spacing = 12,
                Children =
                {
                    photo,
                    new StackLayout { Spacing = 2, HorizontalOptions = LayoutOptions.FillAndExpand, Children = { title, street, city } }
                }
            };
        }
    }
}
