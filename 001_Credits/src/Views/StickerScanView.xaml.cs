/*
 * Code-behind for the sticker scan page; it only loads its compiled XAML layout.
 */
using Xamarin.Forms.Xaml;

namespace Credits.Views
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class StickerScanView : BaseContentPage
  {
    public StickerScanView()
    {
      InitializeComponent();
    }
  }
}
