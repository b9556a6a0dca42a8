/*
 * Sign-in page whose controls come from its XAML, compiled at build time.
 */
using Plugin.Messaging;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Credits.Views
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class SignInView : BaseContentPage
    {
		public SignInView ()
		{
			// Builds the XAML controls; they stay null until this runs.
			InitializeComponent ();
		}
    }
}
