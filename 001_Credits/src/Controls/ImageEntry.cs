/*
 * Combines an icon, a borderless ExtendedEntry and a one-pixel silver line into a single form
 * field. Each public property is a bindable property on the composite. The inner controls bind to
 * these properties with this view as the explicit source, so the field's own BindingContext stays
 * free for the page's view model. Text flows both ways, so typing updates whatever Text is bound
 * to.
 */
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// Entry with an icon in front of it and a line under it (sign-in and sign-up forms). Text is
    /// two-way by default.
    /// </summary>
    public class ImageEntry : ContentView
    {
        /// <summary>
        /// Because the default mode is TwoWay, a plain Text="{Binding ...}" in XAML writes typed
        /// text back without naming a mode.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ImageEntry), null, BindingMode.TwoWay);

        public static readonly BindableProperty PlaceholderTextProperty =
            BindableProperty.Create(nameof(PlaceholderText), typeof(string), typeof(ImageEntry));

        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(ImageEntry));

        public static readonly BindableProperty KeyboardProperty =
            BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(ImageEntry), Keyboard.Default);

        /// <summary>
        /// IsPassword defaults to false and is passed straight to the entry to mask the input.
        /// </summary>
        public static readonly BindableProperty IsPasswordProperty =
            BindableProperty.Create(nameof(IsPassword), typeof(bool), typeof(ImageEntry), false);

        public ImageEntry()
        {
            var image = new Image { WidthRequest = 24, VerticalOptions = LayoutOptions.Center };
            image.SetBinding(Image.SourceProperty, new Binding(nameof(ImageSource), source: this));

            // HasBorder false turns off the platform underline, because the BoxView below draws
            // the line instead.
            var entry = new ExtendedEntry { HasBorder = false, HorizontalOptions = LayoutOptions.FillAndExpand };
            // Without source: this, these bindings would resolve against the inherited
            // BindingContext and look for these property names on the view model.
            entry.SetBinding(Entry.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, source: this));
            entry.SetBinding(Entry.PlaceholderProperty, new Binding(nameof(PlaceholderText), source: this));
            entry.SetBinding(InputView.KeyboardProperty, new Binding(nameof(Keyboard), source: this));
            entry.SetBinding(Entry.IsPasswordProperty, new Binding(nameof(IsPassword), source: this));

            Content = new StackLayout
            {
                Spacing = 0,
                Children =
                {
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { image, entry } },
                    new BoxView { HeightRequest = 1, BackgroundColor = Color.Silver }
                }
            };
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string PlaceholderText
        {
            get { return (string)GetValue(PlaceholderTextProperty); }
            set { SetValue(PlaceholderTextProperty, value); }
        }

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public Keyboard Keyboard
        {
            get { return (Keyboard)GetValue(KeyboardProperty); }
            set { SetValue(KeyboardProperty, value); }
        }

        public bool IsPassword
        {
            get { return (bool)GetValue(IsPasswordProperty); }
            set { SetValue(IsPasswordProperty, value); }
        }
    }
}
