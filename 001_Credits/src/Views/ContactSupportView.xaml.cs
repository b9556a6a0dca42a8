/*
 * Page class whose constructor only builds the interface declared in its paired XAML.
 */
using Credits.ViewModels;
using Xamarin.Forms;
using Xui = Xamarin.Forms.Xaml.Internals;

namespace Credits.Views {
	public partial class ContactSupportView : BaseContentPage
	{
		public ContactSupportView ()
		{
			InitializeComponent ();
		}
	}
}
