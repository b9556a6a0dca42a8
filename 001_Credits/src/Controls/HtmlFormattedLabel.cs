/*
 * A Label subclass that adds nothing to the base Xamarin.Forms Label.
 */
using Xamarin.Forms;

namespace Credits.Controls
{
	public class HtmlFormattedLabel : Label
	{
		public HtmlFormattedLabel ()
		{
		}
	}
}
