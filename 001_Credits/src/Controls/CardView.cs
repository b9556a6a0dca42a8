/*
 * A rounded card that shows either a spinner or a centred question, depending on ViewState.
 * Setting CardQuestion stores the text and switches the state. The state setter then decides which
 * of the two overlapping views in the grid is visible. Background sets the card's colour from a
 * hex string, and the constructor leaves a new card white and loading.
 */
using Credits.Enums;
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// One question card of CardStackView: a spinner while Loading, the question once it has
    /// one, nothing at GameOver.
    /// </summary>
    public class CardView : ContentView
    {
        #region Private fields

        private readonly Label _questionLabel;
        private readonly ActivityIndicator _loadingIndicator;

        /// <summary>
        /// Backing fields for the three properties. The setters, not these fields, keep the label,
        /// spinner and colour in step.
        /// </summary>
        private ECardViewState _ViewState;
        private string _CardQuestion;
        private string _Background;

        #endregion

        #region Constructor

        public CardView()
        {
            _questionLabel = new Label
            {
                FontSize = 22,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            _loadingIndicator = new ActivityIndicator { IsRunning = true, VerticalOptions = LayoutOptions.Center };

            // The frame itself is transparent, so the colour set on the card through Background
            // shows behind it.
            Content = new Frame
            {
                CornerRadius = 10,
                Padding = 20,
                BackgroundColor = Color.Transparent,
                Content = new Grid { Children = { _questionLabel, _loadingIndicator } }
            };
            Background = null;
            ViewState = ECardViewState.Loading;
        }

        #endregion

        #region Public properties

        public ECardViewState ViewState
        {
            get { return _ViewState; }
            set
            {
                _ViewState = value;
                // Any other value hides both views and leaves the card empty.
                _loadingIndicator.IsVisible = value == ECardViewState.Loading;
                _questionLabel.IsVisible = value == ECardViewState.ContentUploaded;
            }
        }

        /// <summary>
        /// A question makes the card ready to swipe; null empties it.
        /// </summary>
        public string CardQuestion
        {
            get { return _CardQuestion; }
            set
            {
                _CardQuestion = value;
                _questionLabel.Text = value;
                ViewState = value == null ? ECardViewState.Loading : ECardViewState.ContentUploaded;
            }
        }

        /// <summary>
        /// Card colour as hex ("#RRGGBB"); none gives white.
        /// </summary>
        public new string Background
        {
            get { return _Background; }
            set
            {
                _Background = value;
                // For example, "#FF0000" gives red, while null or "" falls back to white.
                BackgroundColor = string.IsNullOrEmpty(value) ? Color.White : Color.FromHex(value);
            }
        }

        #endregion
    }
}
