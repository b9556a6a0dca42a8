/*
 * Code-behind for a page whose layout comes solely from its XAML.
 */
using Xamarin.Forms;
using Credits.Resources.Strings;
using Credits.Controls;
using Credits.Cells;

namespace Credits.Views
{
	public partial class TopView : BaseContentPage
	{
		public TopView ()
		{
			InitializeComponent();
		}
	}
}
