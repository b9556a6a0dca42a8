using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Credits.Resources.Strings;

namespace Credits.Views
{
    [XamlFilePath("Views/OfferDetailsView.xaml")]
    public partial class OfferDetailsView : BaseContentPage
    {
        public OfferDetailsView ()
        {
            // Builds the controls from OfferDetailsView.xaml; named fields like imageSwitcher
            // exist only afterwards.
            InitializeComponent ();
        }
    }
}
