// Stands in for Prism's ViewModelLocator (namespace Prism.Mvvm), PageUtilities (Prism.Common) and
// the namespaces Prism.Services and Prism.AppModel, which the app imports without using.
using System.Linq;
using Prism.Unity;
using Prism.Unity.Navigation;
using Unity;
using Unity.Resolution;
using Xamarin.Forms;

namespace Prism.Mvvm
{
    public static class ViewModelLocator
    {
        /// <summary>
        /// Sets the view's BindingContext to its view model: X.Views.NameView gets
        /// X.ViewModels.NameViewModel from the view's assembly, resolved from the container with a
        /// navigation service bound to the view. A view without a view model is left as it is.
        /// </summary>
        public static void SetAutowireViewModel(BindableObject bindable, bool? value)
        {
            var viewType = bindable.GetType();
            var viewModelType = value == true ? viewType.Assembly.GetType(viewType.FullName.Replace(".Views.", ".ViewModels.") + "Model") : null;
            if (viewModelType == null)
            {
                return;
            }

            var container = ((PrismApplication)Application.Current).Container;
            var navigationService = new UnityPageNavigationService(container) { Page = bindable as Page };
            bindable.BindingContext = container.Resolve(viewModelType, null, new ParameterOverride("navigationService", navigationService));
        }
    }
}

namespace Prism.Common
{
    public static class PageUtilities
    {
        /// <summary>
        /// The page the user sees: the top modal page, or MainPage, looking into a NavigationPage.
        /// </summary>
        public static Page TopPage()
        {
            var mainPage = Application.Current.MainPage;
            var page = mainPage?.Navigation.ModalStack.LastOrDefault() ?? mainPage;
            return page is NavigationPage navigationPage ? navigationPage.CurrentPage : page;
        }

        /// <summary>
        /// The NavigationPage that is the page or holds it, or null.
        /// </summary>
        public static NavigationPage FindNavigationPage(Page page)
        {
            while (page != null && !(page is NavigationPage))
            {
                page = page.Parent as Page;
            }
            return (NavigationPage)page;
        }

        /// <summary>
        /// Calls the action on the page's view model when it implements T.
        /// </summary>
        public static void Invoke<T>(Page page, System.Action<T> action) where T : class
        {
            if (page?.BindingContext is T aware)
            {
                action(aware);
            }
        }
    }
}

namespace Prism.Services
{
    /// <summary>Placeholder: the app imports this namespace but uses nothing from it.</summary>
    public static class NamespacePlaceholder
    {
    }
}

namespace Prism.AppModel
{
    /// <summary>Placeholder: the app imports this namespace but uses nothing from it.</summary>
    public static class NamespacePlaceholder
    {
    }
}
