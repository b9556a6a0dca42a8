/*
 * Page code deriving from BaseContentPage, whose constructor only loads the layout declared in
 * XAML.
 */
namespace Credits.Views
{
	public partial class WebDetailsWithAutorizationView : BaseContentPage
	{
		public WebDetailsWithAutorizationView()
		{
			InitializeComponent();
		}
	}
}
