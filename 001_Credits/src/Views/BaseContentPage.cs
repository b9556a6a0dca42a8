/*
 * Resolves layout constraints from the app container, applies them as padding on iOS only, turns
 * on Prism view-model autowiring, hides the navigation bar and sets a background image. Lifecycle
 * overrides forward appearing, disappearing and back-button events to a bound view model
 * implementing IViewActionsHandler.
 */
using Credits.Services;
using Prism.Mvvm;
using Prism.Unity;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Credits.Views
{
    public class BaseContentPage : ContentPage
    {
        private readonly ILayoutsConstraints _layoutsConstraints;

        public BaseContentPage()
        {
            _layoutsConstraints = App.Resolve<ILayoutsConstraints>();
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            // OnPlatform takes the iOS value first, then Android and Windows Phone, so other
            // platforms get zero padding.
            Padding = new Thickness(
                Device.OnPlatform<double>(_layoutsConstraints.LeftPadding, 0, 0),
                Device.OnPlatform<double>(_layoutsConstraints.TopPadding, 0, 0),
                Device.OnPlatform<double>(_layoutsConstraints.RightPadding, 0, 0),
                Device.OnPlatform<double>(_layoutsConstraints.BottomPadding, 0, 0));

            // Autowiring sets the BindingContext that the overrides below cast to
            // IViewActionsHandler.
            ViewModelLocator.SetAutowireViewModel(this, true);
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

            BackgroundImage = "bg";
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            var viewModel = BindingContext as IViewActionsHandler;
            viewModel?.OnAppearing();
        }

        protected override bool OnBackButtonPressed()
        {
            bool result = false;
            var viewModel = BindingContext as IViewActionsHandler;
            if (viewModel != null)
            {
                result = viewModel.OnBackButtonPressed();
            }

            // A true result from the view model short-circuits, so base handling runs only when no
            // handler exists or it returned false.
            return result || base.OnBackButtonPressed();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            var viewModel = BindingContext as IViewActionsHandler;
            viewModel?.OnDisappearing();
        }
    }
}
