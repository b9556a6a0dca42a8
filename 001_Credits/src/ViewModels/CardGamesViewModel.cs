/*
 * Runs a swipe card game. On construction it loads the first card and the coin award, and each
 * swipe sends a left or right answer for the swiped card and puts the returned card into NextCard.
 * A final card or a non-card swipe switches the page to the congratulations state. The shared
 * LocalStorage.IsGameOver flag is read at start and set when the game ends or the first card
 * cannot be loaded. The stored tutorial flag is the inverse of IsNeedGameTutorial, and
 * _isPageOpen, cleared by the back command, ends the retry loop in UpdateCards.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Credits.Enums;
using Credits.Extensions;
using Credits.Helpers;
using Credits.Models;
using Credits.Resources.Strings;
using Credits.Services;
using Credits.Services.Coins;
using Credits.Views;
using Prism.Navigation;
using Xamarin.Forms;

namespace Credits.ViewModels
{
    public class CardGamesViewModel : BasePageViewModel
    {
        private INavigationService _navigationService;

        private readonly ICardManager _cardManager;
        private readonly IUserDialogs _userDialogs;
        private readonly ILocalStorage _localStorage;
        private readonly ICoinsManagerService _coinsManagerService;

        /// <summary>
        /// Cleared only by OnBackCommand. UpdateCards checks it after each request, so once the
        /// user has left, no card is applied, no alert is shown and no retry is made.
        /// </summary>
        private bool _isPageOpen = true;

        private IList<CardModel> _currentGameCards;
        private IList<CardModel> _gameResults;

        /// <summary>
        /// Assigned only from the first card's CoinsAward in InitData, so the end-of-game message
        /// shows that initial value whatever cards follow.
        /// </summary>
        private double _coins;

        #region Bindable Properties Implementation
        private IList<CardModel> _Cards;
        public IList<CardModel> Cards
        {
            get { return _Cards; }
            set { SetProperty(ref _Cards, value); }
        }

        private string _CoinsAward;
        public string CoinsAward
        {
            get { return _CoinsAward; }
            set { SetProperty(ref _CoinsAward, value); }
        }

        // Take a new card after swipe
        private CardModel _NextCard;
        public CardModel NextCard
        {
            get { return _NextCard; }
            set { SetProperty(ref _NextCard, value); }
        }

        private bool _IsNextCard = true;
        public bool IsNextCard
        {
            get { return _IsNextCard; }
            set { SetProperty(ref _IsNextCard, value); }
        }

        /// <summary>
        /// Starts as true so the tutorial shows until InitData has read the stored flag.
        /// </summary>
        private bool _IsNeedGameTutorial = true;
        public bool IsNeedGameTutorial
        {
            get => _IsNeedGameTutorial;
            set => SetProperty(ref _IsNeedGameTutorial, value);
        }

        /// <summary>
        /// Set when a SetCardAnswerAsync call fails. While it is true, UpdateCards waits before
        /// each request and keeps looping.
        /// </summary>
        private bool _IsDownloadNextCardFailed;
        public bool IsDownloadNextCardFailed
        {
            get { return _IsDownloadNextCardFailed; }
            set { SetProperty(ref _IsDownloadNextCardFailed, value); }
        }

        private EGameCondition _GameCondition;
        public EGameCondition GameCondition
        {
            get { return _GameCondition; }
            set { SetProperty(ref _GameCondition, value); }
        }
        #endregion

        #region Command Implementation
        private ICommand _BackCommand;
        public ICommand BackCommand => _BackCommand ?? (_BackCommand = SingleExecutionCommand.FromFunc(OnBackCommand));

        private ICommand _SwipedLeftCommand;
        public ICommand SwipedLeftCommand => _SwipedLeftCommand ?? (_SwipedLeftCommand = new Command(OnSwipedLeftCommand));

        private ICommand _SwipedRightCommand;
        public ICommand SwipedRightCommand => _SwipedRightCommand ?? (_SwipedRightCommand = new Command(OnSwipedRightCommand));

        private ICommand _CleanInterviewsCommand;
        public ICommand CleanInterviewsCommand => _CleanInterviewsCommand ?? (_CleanInterviewsCommand = new Command(OnCleanInterviewsCommand));

        private ICommand _TapCommand;
        public ICommand TapCommand => _TapCommand ?? (_TapCommand = new Command(OnTapCommand));

        /// <summary>
        /// Time of the first tap of a pending double tap on CleanInterviewsCommand; null when no
        /// tap is pending.
        /// </summary>
        private DateTime? _lastPressedTime;
        #endregion

        public CardGamesViewModel(ILocalStorage localStorage,
            ICoinsManagerService coinsManagerService,
            IUserDialogs userDialogs,
            INavigationService navigationService,
            ICardManager cardManager)
        {
            _localStorage = localStorage;
            _coinsManagerService = coinsManagerService;
            _navigationService = navigationService;
            _cardManager = cardManager;
            _userDialogs = userDialogs;

            // InitData is async void, so the constructor returns before the tutorial flag or the
            // first card arrive, and bindings see the defaults until then.
            InitData();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        private async void OnTapCommand()
        {
            // Hides the tutorial at once and stores true, which InitData inverts to false on the
            // next load, so the tutorial stays hidden.
            IsNeedGameTutorial = false;
            await _localStorage.InsertObjectAsync(Constants.StorageKeys.IS_NEED_GAME_TUTORIAL, true);
        }

        private async Task OnBackCommand()
        {
            _isPageOpen = false;
            await _navigationService.GoBackAsync(animated: true);
        }

        private async void OnSwipedLeftCommand(object param)
        {
            bool isCard = param is CardModel;
            // Takes the end-of-game branch for a null parameter, a parameter that is not a
            // CardModel, or a card marked IsFinal.
            if (param == null || !isCard || ((CardModel)param).IsFinal)
            {
                // The "#" format rounds to a whole number with no separators: 149.6 gives "150",
                // and 0 gives an empty string.
                CoinsAward = string.Format(Strings.YouReceivedCreditsAfterGame, _coins.ToString("#"));
                GameCondition = EGameCondition.Congratulations;
                // Storing false makes InitData show the tutorial again on the next load.
                await _localStorage.InsertObjectAsync(Constants.StorageKeys.IS_NEED_GAME_TUTORIAL, false);
                LocalStorage.IsGameOver = true;

                // Inside this branch a card is always non-null and final, so this return fires
                // only for a non-card parameter. A final card falls through and its answer is
                // still sent.
                if (!isCard || !((CardModel)param).IsFinal) return;
            }

            var cardId = ((CardModel)param).CardId;
            UpdateCards(EPreferences.Left, cardId);
        }

        private async void OnSwipedRightCommand(object param)
        {
            bool isCard = param is CardModel;
            // Same flow as OnSwipedLeftCommand; only the EPreferences.Right answer differs.
            if (param == null || !isCard || ((CardModel)param).IsFinal)
            {
                CoinsAward = string.Format(Strings.YouReceivedCreditsAfterGame, _coins.ToString("#"));
                GameCondition = EGameCondition.Congratulations;
                await _localStorage.InsertObjectAsync(Constants.StorageKeys.IS_NEED_GAME_TUTORIAL, false);
                LocalStorage.IsGameOver = true;

                if (!isCard || !((CardModel)param).IsFinal) return;
            }

            var cardId = ((CardModel)param).CardId;
            UpdateCards(EPreferences.Right, cardId);
        }

        private async void UpdateCards(EPreferences preferences, int id)
        {
            // Paces the failure alerts. The first failure alerts at 0, the second and third stay
            // silent, and the fourth sees 3, resets and alerts again, so alerts come on failures
            // 1, 4, 7 and so on.
            var connectionCounter = 0;
            try
            {
                do
                {
                    if (IsDownloadNextCardFailed)
                    {
                        // Waits 2000 ms before each retry so that failed requests are not repeated
                        // back to back.
                        await Task.Delay(2000);
                    }

                    var result = await _cardManager.SetCardAnswerAsync(id, preferences);
                    if (result.IsSuccess && _isPageOpen)
                    {
                        connectionCounter = 0;
                        // A successful result may carry no card. A card with no question gets an
                        // empty QuestionModel, so bindings to Question.QuestionText find an
                        // object.
                        if (result.Result != null && result.Result.Question == null)
                        {
                            result.Result.Question = new QuestionModel { QuestionText = String.Empty };
                        }
                        IsDownloadNextCardFailed = false;
                        // Assigned even when the successful result holds a null card.
                        NextCard = result.Result;
                    }
                    else if (_isPageOpen)
                    {
                        if(connectionCounter == 0 || connectionCounter == 3)
                        {
                            connectionCounter = 0;
                            await _userDialogs.AlertAsync(Strings.FailedDataLoading, Strings.Sorry, Strings.TryAgain);
                        }

                        connectionCounter++;
                        IsDownloadNextCardFailed = true;
                        
                    }
                } while (IsDownloadNextCardFailed && _isPageOpen);
            }
            catch (Exception exception)
            {
                // Rethrows a plain Exception carrying only the message, so the original type and
                // stack trace are not kept. Because the method is async void, the exception is
                // raised on the synchronization context rather than returned to the swipe handler.
                throw new Exception(exception.Message);
            }
        }

        /// <summary>
        /// A successful call with a null card is handled like a failed call and also sets the
        /// shared game-over flag. The early exit for an already finished game leaves that flag as
        /// it is.
        /// </summary>
        private async void InitData()
        {
            IsNeedGameTutorial = !await _localStorage.GetObjectAsync<bool>(Constants.StorageKeys.IS_NEED_GAME_TUTORIAL);

            if (LocalStorage.IsGameOver)
            {
                GameCondition = EGameCondition.GamesInavaliable;
                return;
            }

            var result = await _cardManager.GetInitialCardAsync();
            if (result.IsSuccess && result.Result != null)
            {
                if (result.Result.Question == null)
                {
                    result.Result.Question = new QuestionModel { QuestionText = string.Empty };
                }

                NextCard = result.Result;
                
                _coins = result.Result.CoinsAward;
                return;
            }

            GameCondition = EGameCondition.GamesInavaliable;
            LocalStorage.IsGameOver = true;
        }

        private async void OnCleanInterviewsCommand()
        {
            var now = DateTime.UtcNow;
            // Needs two taps less than 1000 ms apart. Taps at 0 ms and 600 ms open the
            // confirmation; taps at 0 ms and 1200 ms make the second tap a new first tap.
            if(_lastPressedTime == null || (now - _lastPressedTime.Value).TotalMilliseconds >= 1000)
            {
                _lastPressedTime = now;
                return;
            }

            if(await _userDialogs.ConfirmAsync("Reset all games?"))
            {
                // On confirmation the tutorial flag is stored false so the tutorial shows again,
                // and then the card manager resets the games.
                await _localStorage.InsertObjectAsync<bool>(Constants.StorageKeys.IS_NEED_GAME_TUTORIAL, false);
                await _cardManager.ResetGamesAsync();
            }
            // Clears the pending tap whether or not the user confirmed.
            _lastPressedTime = null;
        }
    }
}
