// Stands in for Prism.Unity.Forms' PrismApplication, IPlatformInitializer and UnityExtensions
// (namespace Prism.Unity): the application base that owns the Unity container.
using Prism.Navigation;
using Prism.Unity.Navigation;
using Unity;
using Unity.Injection;
using Xamarin.Forms;

namespace Prism.Unity
{
    /// <summary>
    /// Registers platform types; the app passes none.
    /// </summary>
    public interface IPlatformInitializer
    {
    }

    /// <summary>
    /// An application whose pages and view models come from a Unity container.
    /// </summary>
    public abstract class PrismApplication : Application
    {
        public IUnityContainer Container { get; }

        protected INavigationService NavigationService { get; }

        /// <summary>
        /// Creates the container and the application's navigation service, then runs
        /// RegisterTypes and OnInitialized, before the derived constructor's body.
        /// </summary>
        protected PrismApplication(IPlatformInitializer initializer = null)
        {
            Container = new UnityContainer();
            NavigationService = new UnityPageNavigationService(Container);
            RegisterTypes();
            OnInitialized();
        }

        protected abstract void RegisterTypes();

        protected abstract void OnInitialized();
    }

    public static class UnityExtensions
    {
        /// <summary>
        /// Registers a page under a navigation name (default: its class name). Pages are built by
        /// their parameterless constructor.
        /// </summary>
        public static IUnityContainer RegisterTypeForNavigation<TView>(this IUnityContainer container, string name = null)
            where TView : Page
        {
            return container.RegisterType(typeof(object), typeof(TView), name ?? typeof(TView).Name, new InjectionConstructor());
        }
    }
}
