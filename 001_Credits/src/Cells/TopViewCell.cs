/*
 * Builds a row for a top product: a 90-square picture from LargeImageUrl, a bold title and the
 * credit price. Picture and price bind by name. The title is not bound; it is filled in by hand
 * whenever the BindingContext changes, so HTML in it can be stripped first.
 */
using Credits.Converters;
using Credits.Helpers;
using Credits.Models;
using Xamarin.Forms;

namespace Credits.Cells
{
    /// <summary>
    /// Top product row (BindingContext: TopProductModel): picture, title and credit price.
    /// </summary>
    public class TopViewCell : ViewCell
    {
        private readonly Label _title;

        public TopViewCell()
        {
            var picture = new Image { WidthRequest = 90, HeightRequest = 90, Aspect = Aspect.AspectFill };
            picture.SetBinding(Image.SourceProperty, "LargeImageUrl", converter: new CachedImageSourceConverter());

            _title = new Label { FontSize = 17, FontFamily = Styles.FontAvenirHeavy, TextColor = StyleManager.GetAppResource<Color>("darkGray") };

            var price = new Label { FontSize = 15, TextColor = StyleManager.GetAppResource<Color>("darkGray") };
            // "{0:N}" formats the number with group separators and the culture's decimal digits,
            // so in an English culture 1234.5 shows as "1,234.50 €".
            price.SetBinding(Label.TextProperty, "CreditPrice", stringFormat: "{0:N} €");

            View = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(16, 8),
                Spacing = 12,
                Children =
                {
                    picture,
                    new StackLayout { Spacing = 4, HorizontalOptions = LayoutOptions.FillAndExpand, Children = { _title, price } }
                }
            };
        }

        /// <summary>
        /// The title may hold HTML; the row shows its text, as the detail page does.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A context that is not a TopProductModel, or one with a null Title, leaves the label
            // empty.
            _title.Text = (BindingContext as TopProductModel)?.Title?.StripHTML();
        }
    }
}
