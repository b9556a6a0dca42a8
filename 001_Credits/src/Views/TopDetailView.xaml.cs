/*
 * Code-behind for a compiled XAML page derived from BaseContentPage, which only loads its markup
 * when constructed.
 */
using NControl.Controls;
using Credits.Services;
using Credits.ViewModels;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Credits.Resources.Strings;

namespace Credits.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TopDetailView : BaseContentPage
    {
        public TopDetailView()
        {
            // Builds the page from its compiled XAML; any x:Name fields stay null until this runs.
            this.InitializeComponent();
        }
    }
}
