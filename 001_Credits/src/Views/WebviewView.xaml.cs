/*
 * Page code deriving from BaseContentPage; construction just builds the content declared in XAML.
 */
namespace Credits.Views
{
	public partial class WebviewView : BaseContentPage
	{
		public WebviewView()
		{
			InitializeComponent();
		}
	}
}
