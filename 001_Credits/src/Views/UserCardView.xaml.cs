/*
 * Code-behind for a page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Credits.Resources.Strings;

namespace Credits.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UserCardView : BaseContentPage
	{ 
		public UserCardView()
		{
            // Creates the controls declared in the XAML; named elements stay null until this call.
            InitializeComponent();
		}
	}
}
