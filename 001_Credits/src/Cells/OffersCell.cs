/*
 * Builds a list row for an offer: a 90-square photo on the left and, stacked beside it, a bold
 * title over a description. Every view binds by property name to the row's BindingContext, so the
 * cell works with any item exposing Photo, Title and Description. The photo value goes through
 * CachedImageSourceConverter before it reaches the image.
 */
using Credits.Converters;
using Credits.Helpers;
using Xamarin.Forms;

namespace Credits.Cells
{
    /// <summary>
    /// Offer row (BindingContext: PartnerModel): photo, title and the offer's description.
    /// </summary>
    public class OffersCell : ViewCell
    {
        public OffersCell()
        {
            var photo = new Image { WidthRequest = 90, HeightRequest = 90, Aspect = Aspect.AspectFill };
            photo.SetBinding(Image.SourceProperty, "Photo", converter: new CachedImageSourceConverter());

            var title = new Label { FontSize = 17, FontFamily = Styles.FontAvenirHeavy, TextColor = StyleManager.GetAppResource<Color>("darkGray") };
            title.SetBinding(Label.TextProperty, "Title");

            // MaxLines caps a long description at three lines so that offer rows keep a similar
            // height.
            var description = new Label { FontSize = 14, MaxLines = 3, TextColor = StyleManager.GetAppResource<Color>("darkGray") };
            description.SetBinding(Label.TextProperty, "Description");

            View = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(16, 8),
                Spacing = 12,
                Children =
                {
                    photo,
                    new StackLayout { Spacing = 4, HorizontalOptions = LayoutOptions.FillAndExpand, Children = { title, description } }
                }
            };
        }
    }
}
