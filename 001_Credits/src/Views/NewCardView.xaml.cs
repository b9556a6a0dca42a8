/*
 * Code-behind for a page whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Credits.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewCardView : BaseContentPage
	{
		public NewCardView()
		{
			// Builds the XAML layout; named elements stay null until this runs.
			InitializeComponent();
		}
	}
}
