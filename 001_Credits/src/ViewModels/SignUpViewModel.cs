/*
 * Registers a new user. Once the two passwords match, it creates the account, waits 15 seconds,
 * activates the returned card with its activation code, and sets the chosen password. On success
 * it saves the first name under FullName so SignInViewModel can complete the profile at first
 * sign-in. It then resets navigation to the sign-in page with the email pre-filled. It also loads
 * an initial card for a swipeable list and turns off IsNextCardsElement when the last card is
 * swiped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Credits.Enums;
using Credits.Helpers;
using Credits.Models;
using Credits.Resources.Strings;
using Credits.Services;
using Prism.Navigation;

namespace Credits.ViewModels
{
    public class SignUpViewModel : BaseViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly ICardManager _cardManager;
        private readonly IUserDialogs _userDialogs;
        private readonly IAccountService _accountService;
        private readonly ILocalStorage _localStorage;

        private bool _isLastCard;

        private string _Email;
        public string Email
        {
            get { return _Email; }
            set { SetProperty(ref _Email, value); }
        }

        private string _Password;
        public string Password
        {
            get { return _Password; }
            set { SetProperty(ref _Password, value); }
        }

        private string _RepeatPassword;
        public string RepeatPassword
        {
            get { return _RepeatPassword; }
            set { SetProperty(ref _RepeatPassword, value); }
        }

        private string _FirstName;
        public string FirstName
        {
            get { return _FirstName; }
            set { SetProperty(ref _FirstName, value); }
        }

        private ICommand _CreateNewUserCommand;
        public ICommand CreateNewUserCommand
        {
            get { return _CreateNewUserCommand ?? ( _CreateNewUserCommand = SingleExecutionCommand.FromFunc(OnCreateNewUserCommandAsync)); }
        }

        private ICommand _SwipedLeftCommand;
        public ICommand SwipedLeftCommand
        {
            get { return _SwipedLeftCommand ?? (_SwipedLeftCommand = SingleExecutionCommand.FromFunc<object>(OnSwipedLeftCommandAsync)); }
        }

        private ICommand _SwipedRightCommand;
        public ICommand SwipedRightCommand
        {
            get { return _SwipedRightCommand ?? (_SwipedRightCommand = SingleExecutionCommand.FromFunc<object>(OnSwipedRightCommandAsync)); }
        }

        private ICommand _SignInCommand;
        public ICommand SignInCommand
        {
            get { return _SignInCommand ?? (_SignInCommand = SingleExecutionCommand.FromFunc(OnSignInCommandAsync)); }
        }

        private IList<CardModel> _Cards;
        public IList<CardModel> Cards
        {
            get { return _Cards; }
            set { SetProperty(ref _Cards, value); }
        }

        /// <summary>
        /// Starts true, and the only assignment in this class, in UpdateCards, sets it to false.
        /// </summary>
        private bool _IsNextCardsElement = true;
        public bool IsNextCardsElement
        {
            get { return _IsNextCardsElement; }
            set { SetProperty(ref _IsNextCardsElement, value); }
        }

        public SignUpViewModel(
            IUserDialogs userDialogs,
            IAccountService accountService,
            INavigationService navigationService,
            ICardManager cardManager,
            ILocalStorage localStorage)
        {
            _navigationService = navigationService;
            _cardManager = cardManager;
            _userDialogs = userDialogs;
            _accountService = accountService;
            _localStorage = localStorage;
            // InitData is async void, so construction finishes with Cards still null.
            InitData();
        }

        private async Task OnCreateNewUserCommandAsync()
        {
            // ValidateFields shows its own alert on a mismatch, so the command simply returns
            // without touching the dialog or the services.
            if (!ValidateFields())
                return;

            using (_userDialogs.Loading())
            {
                var signUpResult = await _accountService.CreateNewUserAsync(FirstName, Email, Password);

                if (!signUpResult.IsSuccess)
                {
                    // A failed creation shows the same UserWasNotFound text that sign-in uses for
                    // unknown credentials.
                    _userDialogs.Alert(Strings.UserWasNotFound, Strings.Alert);
                }
                else
                {
                    // Card number and activation code both come from the creation result and are
                    // needed for the activation call and the password change.
                    var cardNumber = signUpResult.Result.User.CardNumber;
                    var activationCode = signUpResult.Result.ActivationCode;
                    // Waits 15000 ms inside the loading dialog, which stays up for the whole wait,
                    // before activating the card.
                    await Task.Delay(15000);

                    var response = await _accountService.CardActivationAsync(cardNumber, activationCode);

                    if (response.IsSuccess)
                    {
                        // The activation code is used as the current password to set the chosen
                        // password; if that fails, the chosen password would not sign in.
                        var passwordResult = await _accountService.ChangePasswordAsync(Email, activationCode, Password);
                        if (!passwordResult.IsSuccess)
                        {
                            // Falls back to the generic Failed text when the service gives no
                            // message; the account and activated card remain as created.
                            _userDialogs.Alert(passwordResult.Message ?? Strings.Failed, Strings.Alert, null);
                            return;
                        }
                        // Only the first name is saved under FullName, so at first sign-in it
                        // becomes the first name with an empty last name unless it contains
                        // spaces.
                        await _localStorage.InsertObjectAsync("FullName", FirstName);
                        // Alert is not awaited, so navigation continues while the message is on
                        // screen.
                        _userDialogs.Alert(
                            string.Format(
                                Strings.YouHaveSuccessfullyApplied, Email), null, null);
                        NavigationParameters parameters = new NavigationParameters();
                        parameters.Add("Email", Email);

                        // The absolute path resets the stack; Email is read back by
                        // SignInViewModel.OnNavigatingTo.
                        await _navigationService.NavigateAsync("/SignInView", parameters, null, true);
                    }
                    else
                    {
                        _userDialogs.Alert(
                            Strings.CardActivationFailed, Strings.Alert, null);
                    }
                }
            }
        }

        private bool ValidateFields()
        {
            // Only checks that the two passwords match; empty fields pass as long as both
            // passwords are equal.
            bool result = true;

            if(Password != RepeatPassword)
            {
                result = false;
                _userDialogs.Alert(Strings.PasswordDoNotMatch, Strings.Alert, null);
            }
            return result;
        }

        private Task OnSwipedLeftCommandAsync(object param)
        {
            // The command parameter must be a boxed int index into Cards; any other type throws an
            // InvalidCastException.
            var index = (int)param;
            UpdateCards(EPreferences.Left, index);
            return Task.FromResult(true);
        }

        private Task OnSwipedRightCommandAsync(object param)
        {
            var index = (int)param;
            UpdateCards(EPreferences.Right, index);
            return Task.FromResult(true);
        }

        private async void UpdateCards(EPreferences preferences, int index)
        {
            // Compares by CardId with the last card: with the single card InitData loads, swiping
            // index 0 sets IsNextCardsElement to false. Cards must already be loaded and index
            // within range.
            if(Cards.Last().CardId == Cards[index].CardId)
                IsNextCardsElement = false;
        }

        private async Task OnSignInCommandAsync()
        {
            await _navigationService.NavigateAsync("/SignInView");
        }

        /// <summary>
        /// async void, called from the constructor. Cards stays null until the initial card
        /// request answers, and is empty when it brings no card.
        /// </summary>
        private async void InitData()
        {
            // The list is filled first and then assigned in one step, so the view sees a single
            // change from null to the loaded list.
            var cards = new List<CardModel>();
            var response = await _cardManager.GetInitialCardAsync();
            if (response.IsSuccess && response.Result != null) cards.Add(response.Result);
            Cards = cards;
        }
    }
}
