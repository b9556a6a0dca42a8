/*
 * Code-behind for a compiled XAML page based on BaseContentPage; it only builds the markup-defined
 * interface.
 */
using Credits.Controls.Toolbars;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using Plugin.Media;
using Plugin.Media.Abstractions;

using Plugin.Settings;
using Credits.Resources.Strings;

namespace Credits.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditProfileView : BaseContentPage
    {
        public EditProfileView()
        {
            // Loads the compiled XAML; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
