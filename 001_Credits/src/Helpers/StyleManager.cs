using Xamarin.Forms;

namespace Credits.Helpers
{
    /// <summary>
    /// Reads the shared colours and sizes defined in App.xaml.
    /// </summary>
    public static class StyleManager
    {
        public static T GetAppResource<T>(string key)
        {
            return (T)Application.Current.Resources[key];
        }
    }
}
