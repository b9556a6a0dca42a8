/*
 * Builds a tabbed container of four pages, selects the offers tab first, and styles the bar from
 * application resources. Prism wires a view model in as the binding context, and appearing and
 * disappearing events are passed on to it when it implements IViewActionsHandler.
 */
using Xamarin.Forms;

namespace Credits.Views
{
    public class RootView : TabbedPage
    {
        Page TopPage = new TopView();
        Page OffersPage = new OffersView();
        Page PartnersPage = new PartnersView();
        Page PhotoPage = new PhotoView();

        public static readonly BindableProperty ActiveIconColorProperty = BindableProperty.Create("ActiveIconColor", typeof(Color), typeof(RootView), default(Color));

        public Color ActiveIconColor
        {
            get { return (Color)GetValue(ActiveIconColorProperty); }
            set { SetValue(ActiveIconColorProperty, value); }
        }

        public RootView()
        {
            // Tab order follows the order of these Add calls, not the order of the fields above.
            Children.Add(OffersPage);
            Children.Add(TopPage);
            Children.Add(PartnersPage);
            Children.Add(PhotoPage);
            CurrentPage = OffersPage;

            // The cast throws if the resource key is absent or holds something other than a Color.
            ActiveIconColor = (Color)Application.Current.Resources["activeIcon"];

            Prism.Mvvm.ViewModelLocator.SetAutowireViewModel(this, true);

            NavigationPage.SetHasNavigationBar(this, false);
            BarBackgroundColor = (Color)Application.Current.Resources["tabBarBackgroundColor"];

			// Adds 55 of bottom padding on iOS only, since the arguments are given in the order
			// iOS, Android, WinPhone.
			Padding = new Thickness(0,0,0,(double)Device.OnPlatform<int>(0, 55, 0));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // A null binding context, or one that is not a handler, is ignored.
            var handler = BindingContext as Credits.IViewActionsHandler;
            if (handler != null)
            {
                handler.OnAppearing();
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            var handler = BindingContext as Credits.IViewActionsHandler;
            if (handler != null)
            {
                handler.OnDisappearing();
            }
        }
    }
}
