using Credits.Resources.Strings;
using Xamarin.Forms;

namespace Credits.Views
{
    public partial class SettingsView : BaseContentPage
    {
        public SettingsView()
        {
            // Builds this page's controls from its XAML markup, so call it first.
            InitializeComponent();
        }
    }
}
