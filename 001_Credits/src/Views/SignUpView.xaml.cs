/*
 * Code-behind for a page built on BaseContentPage, with its layout compiled from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Credits.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignUpView : BaseContentPage
    {
        public SignUpView()
        {
            // Loads the XAML layout; named controls stay null until this runs.
            InitializeComponent();
        }
    }
}
