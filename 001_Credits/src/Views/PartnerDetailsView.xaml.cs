/*
 * Code-behind for a Xamarin.Forms page whose controls are defined in XAML.
 */
using Xamarin.Forms;

namespace Credits.Views
{
    public partial class PartnerDetailsView : BaseContentPage
    {
        public PartnerDetailsView()
        {
            // Loads the XAML markup.
            InitializeComponent();
        }
    }
}
