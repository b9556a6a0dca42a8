/*
 * Code-behind for a page whose constructor builds its XAML-declared layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Credits.Resources.Strings;

namespace Credits.Views
{
    public partial class OfferDetailsView : BaseContentPage
    {
        public OfferDetailsView ()
        {
            // Must run first in the constructor; named XAML elements are null until it does.
            InitializeComponent ();
        }
    }
}
