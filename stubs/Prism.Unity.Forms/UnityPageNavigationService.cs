// Stands in for Prism.Unity.Forms' UnityPageNavigationService (namespace Prism.Unity.Navigation):
// page navigation over Xamarin.Forms' MainPage, NavigationPage stack and modal stack.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prism.Common;
using Prism.Navigation;
using Unity;
using Xamarin.Forms;

namespace Prism.Unity.Navigation
{
    public class UnityPageNavigationService : INavigationService
    {
        private readonly IUnityContainer _container;

        /// <summary>
        /// The page whose view model holds this service; null for the application's service.
        /// </summary>
        internal Page Page { get; set; }

        public UnityPageNavigationService(IUnityContainer container)
        {
            _container = container;
        }

        public async Task NavigateAsync(string name, NavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            parameters = parameters ?? new NavigationParameters();
            var left = PageUtilities.TopPage();
            var absolute = name.StartsWith("/");
            Page parent = absolute ? null : Page ?? left;
            Page newRoot = null;
            var shown = new List<Page>();

            // Each segment is resolved by its whole text; Prism also splits a "?key=value" query
            // off a segment into the parameters, which this stub does not.
            foreach (var segment in name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var page = (Page)_container.Resolve<object>(segment);
                // Only the view model is asked here, through PageUtilities.Invoke; Prism also
                // calls these methods on the page itself when the page implements them.
                PageUtilities.Invoke<INavigatingAware>(page, aware => aware.OnNavigatingTo(parameters));

                if (parent == null)
                {
                    // The new root is built fully before it replaces MainPage.
                    newRoot = page;
                }
                else
                {
                    var navigationPage = useModalNavigation == true ? null : PageUtilities.FindNavigationPage(parent);
                    if (navigationPage != null)
                    {
                        await navigationPage.PushAsync(page, animated);
                    }
                    else
                    {
                        await ResetMainPageAsync(newRoot);
                        newRoot = null;
                        await Application.Current.MainPage.Navigation.PushModalAsync(page, animated);
                    }
                }

                parent = page;
                shown.Add(page);
            }

            await ResetMainPageAsync(newRoot);

            PageUtilities.Invoke<INavigatedAware>(left, aware => aware.OnNavigatedFrom(parameters));
            foreach (var page in shown)
            {
                PageUtilities.Invoke<INavigatedAware>(page, aware => aware.OnNavigatedTo(parameters));
            }
        }

        /// <summary>
        /// Closes the open modal pages and makes the page MainPage (nothing when it is null).
        /// </summary>
        private static async Task ResetMainPageAsync(Page page)
        {
            if (page == null)
            {
                return;
            }
            var navigation = Application.Current.MainPage?.Navigation;
            while (navigation?.ModalStack.Count > 0)
            {
                await navigation.PopModalAsync(false);
            }
            Application.Current.MainPage = page;
        }

        public async Task<bool> GoBackAsync(NavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            parameters = parameters ?? new NavigationParameters();
            var navigation = Application.Current.MainPage.Navigation;
            var current = PageUtilities.TopPage();
            var navigationPage = useModalNavigation == true ? null : PageUtilities.FindNavigationPage(current);

            Page left;
            if (navigationPage != null && navigationPage.StackDepth > 1)
            {
                left = await navigationPage.PopAsync(animated);
            }
            else if (useModalNavigation != false && navigation.ModalStack.Count > 0)
            {
                left = await navigation.PopModalAsync(animated);
            }
            else
            {
                return false;
            }

            PageUtilities.Invoke<INavigatedAware>(left, aware => aware.OnNavigatedFrom(parameters));
            PageUtilities.Invoke<INavigatedAware>(PageUtilities.TopPage(), aware => aware.OnNavigatedTo(parameters));
            return true;
        }
    }
}
