/*
 * Draws a 50-high top bar as a single-cell Grid: the title label in the centre and two horizontal
 * stacks pinned to the start and end edges. LeftToolbarItems and RightToolbarItems expose those
 * stacks' children directly, so views added from XAML go straight into the layout.
 */
using System.Collections.Generic;
using Credits.Helpers;
using Xamarin.Forms;

namespace Credits.Controls.Toolbars
{
    /// <summary>
    /// The pages' own top bar: Title in the middle, LeftToolbarItems and RightToolbarItems at the
    /// sides (filled from XAML).
    /// </summary>
    public class NavigationBar : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(NavigationBar));

        private readonly StackLayout _leftLayout;
        private readonly StackLayout _rightLayout;

        public NavigationBar()
        {
            HeightRequest = 50;

            var titleLabel = new Label
            {
                FontSize = 17,
                TextColor = StyleManager.GetAppResource<Color>("darkGray"),
                FontFamily = Styles.FontAvenirHeavy,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                InputTransparent = true
            };
            titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));

            _leftLayout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Start };
            _rightLayout = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.End };

            // Children added later are drawn on top, so both stacks sit above the title.
            Content = new Grid { Children = { titleLabel, _leftLayout, _rightLayout } };
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public IList<View> LeftToolbarItems => _leftLayout.Children;

        public IList<View> RightToolbarItems => _rightLayout.Children;
    }
}
