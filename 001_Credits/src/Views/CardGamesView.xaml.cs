/*
 * Code-behind for a XAML page that keeps its card stack's move distance at 30% of the page width.
 */
using Prism.Common;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Credits.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardGamesView : BaseContentPage
    {
        public CardGamesView()
        {
            InitializeComponent();

            // Recomputed on every layout change, so resizing or rotating updates the distance.
            LayoutChanged += (sender, e) =>
            {
                // A width of 410 gives 123 after truncation to int.
                cardStack.CardMoveDistance = (int) (Width * 0.30f);
            };
        }
    }
}
