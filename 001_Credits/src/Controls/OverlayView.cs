/*
 * A loading overlay: a translucent gray panel with a spinner and a "Loading..." label, shown and
 * hidden by the bindable boolean IsDownloadNextCardFailed. The constructor builds the visuals and
 * starts hidden. When the property changes, the callback fades the inner grid in after making the
 * view visible, or fades it out and then hides the view.
 */
using System;

using Xamarin.Forms;

using Credits.Helpers;
using Credits.Resources.Strings;

namespace Credits.Controls
{
    public class OverlayView : ContentView
    {
        public OverlayView()
        {
            CreateContent();

            // Starts hidden, matching the property's default of false.
            IsVisible = false;
        }

        /// <summary>
        /// Defaults to false, so the callback runs only once the value actually differs, for
        /// example on the first true.
        /// </summary>
        public static readonly BindableProperty IsDownloadNextCardFailedProperty =
            BindableProperty.Create("IsDownloadNextCardFailed", typeof(bool), typeof(OverlayView), false, BindingMode.OneWay, null, IsDownloadNextCardFailedChanged);

        public bool IsDownloadNextCardFailed
        {
            get { return (bool)GetValue(IsDownloadNextCardFailedProperty); }
            set { SetValue(IsDownloadNextCardFailedProperty, value); }
        }
           
        private Grid _mainGrid;

        void CreateContent()
        {
            _mainGrid = new Grid();
            // The grid starts fully transparent so the first ShowOverlay visibly fades in from 0.
            _mainGrid.Opacity = 0;

            var layout = new StackLayout { Spacing = 6 };

            var boxView = new BoxView { Opacity = 0.95, BackgroundColor = Color.Gray };

            var indicator = new ActivityIndicator
            {
                IsRunning = true,
                Color = StyleManager.GetAppResource<Color>("navBarColor"),
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.Center
            };
            var label = new Label
            {
                Text = $"{Strings.Loading}...",
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = StyleManager.GetAppResource<Color>("navBarColor")
            };

            layout.Children.Add(indicator);
            layout.Children.Add(label);

            // Both children share the grid's single cell, and the box view, added first, is drawn
            // behind the spinner and label.
            _mainGrid.Children.Add(boxView);
            _mainGrid.Children.Add(layout);

            Content = _mainGrid;
        }

        static void IsDownloadNextCardFailedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Guards the bool unboxing below, which would throw on null.
            if (newValue == null)
                return;


            // If the bindable is not an OverlayView, the null-conditional calls make this a no-op.
            var overlayView = bindable as OverlayView;
            if ((bool)newValue)
            {
                overlayView?.ShowOverlay();
            }
            else
            {
                overlayView?.HideOverlay();
            }

        }

        async void HideOverlay()
        {
            // Hiding waits for the 300 ms fade so the overlay disappears gradually instead of
            // vanishing at once; a fade cut short by showing again leaves it visible.
            if (!await _mainGrid.FadeTo(0, 300))
                IsVisible = false;
        }

        async void ShowOverlay()
        {
            // The view must be visible before the fade, or the fade-in would not be seen.
            IsVisible = true;

            await _mainGrid.FadeTo(1, 300);
        }

    }
}
