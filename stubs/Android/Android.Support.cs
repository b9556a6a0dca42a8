// Stands in for the Android support library's Android.Support.V4.Widget namespace (imported by the app, nothing used).
namespace Android.Support.V4.Widget
{
    public class DrawerLayout : Android.Views.ViewGroup
    {
        public DrawerLayout(Android.Content.Context context) : base(context)
        {
        }
    }
}
