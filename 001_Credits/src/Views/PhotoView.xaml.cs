/*
 * Code-behind page whose constructor loads its XAML-defined layout.
 */
using Xamarin.Forms.Xaml;
namespace Credits.Views {
    public partial class PhotoView : Credits.Views.BaseContentPage {
        public PhotoView() {
            // Must run before any XAML-named element is used.
            this.InitializeComponent();
        }
    }
}
