/*
 * Page whose only logic is building its XAML-declared layout when it is constructed.
 */
using Xamarin.Forms;
using Credits.Resources.Strings;

namespace Credits.Views
{
    public partial class PartnersView : BaseContentPage
    {
        #region Constructor

        public PartnersView()
        {
            // Loads the XAML markup; named elements are null until this runs.
            InitializeComponent ();
        }

        #endregion
    }
}
