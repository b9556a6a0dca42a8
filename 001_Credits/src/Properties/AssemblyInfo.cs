using Xamarin.Forms.Xaml;

// Every page's XAML is compiled at build time, so a XAML error fails the build.
[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
