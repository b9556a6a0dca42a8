// Stands in for Plugin.Settings, which the app only imports (EditProfileView.xaml.cs) and never calls.
namespace Plugin.Settings
{
    public static class CrossSettings
    {
    }
}
