/*
 * Code-behind for a BaseContentPage whose layout and content all come from its XAML markup.
 */
using Credits.Cells;
using Credits.Controls;
using Credits.Controls.Toolbars;
using Credits.Resources.Strings;
using NControl.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Credits.Views
{
    public partial class OffersView : BaseContentPage
    {
        public OffersView()
        {
            // Loads the XAML markup; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
