/*
 * Page deriving from BaseContentPage whose constructor only loads its XAML-defined layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Credits.Views
{
	public partial class ProfileView : BaseContentPage
	{

        public ProfileView()
		{
			InitializeComponent();
		}

    }
}
