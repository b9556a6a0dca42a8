// Stands in for Prism.Forms' navigation contracts (namespace Prism.Navigation): INavigationService,
// NavigationParameters and the INavigationAware family.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Prism.Navigation
{
    public interface INavigationService
    {
        /// <summary>
        /// Navigates to a "/"-separated path of registered page names. A leading "/" replaces
        /// MainPage; otherwise the pages are pushed from the current one.
        /// </summary>
        Task NavigateAsync(string name, NavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);

        /// <summary>
        /// Pops the current page and hands the parameters to the page that comes back.
        /// </summary>
        Task<bool> GoBackAsync(NavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);
    }

    /// <summary>
    /// Values handed from one page's view model to the next.
    /// </summary>
    public class NavigationParameters : Dictionary<string, object>
    {
        /// <summary>
        /// The value under the key as T, or default(T) when the key is absent.
        /// </summary>
        public T GetValue<T>(string key)
        {
            return TryGetValue(key, out var value) && value is T typed ? typed : default(T);
        }
    }

    public interface INavigatingAware
    {
        /// <summary>Called before the page is shown.</summary>
        void OnNavigatingTo(NavigationParameters parameters);
    }

    public interface INavigatedAware
    {
        /// <summary>Called on the page that was left.</summary>
        void OnNavigatedFrom(NavigationParameters parameters);

        /// <summary>Called once the page is shown (also when it comes back).</summary>
        void OnNavigatedTo(NavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware, INavigatingAware
    {
    }
}
