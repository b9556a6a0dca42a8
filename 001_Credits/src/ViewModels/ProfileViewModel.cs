/*
 * Backs the profile screen by loading the coin balance and the user's profile into bindable
 * properties as soon as it is constructed. If no profile comes back, it takes the barcode from the
 * stored auth token instead. Commands open web pages, settings, support, card pages, the profile
 * editor and the sticker scanner through the Prism navigation service. Logout signs the account
 * out before resetting to sign-in. Arriving with a Code parameter redeems a scanned sticker
 * against the BarcodeText card number, and an EditProfile parameter reloads the profile fields.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Credits.Helpers;
using Credits.Models;
using Credits.Resources.Strings;
using Credits.Services;
using Credits.Services.Coins;
using Credits.Services.Sticker;
using Prism.Navigation;
using Scandit.BarcodePicker.Unified;
using Scandit.BarcodePicker.Unified.Abstractions;
using Xamarin.Forms;

namespace Credits.ViewModels
{
    /// <summary>
    /// Implements INavigatedAware so Prism calls OnNavigatedTo with the parameters of each
    /// navigation that lands on this page; that is how scan codes and profile reload requests reach
    /// it.
    /// </summary>
    public class ProfileViewModel : BaseViewModel, INavigatedAware
    {
        /// <summary>
        /// Injected services, assigned once in the constructor before InitData starts calling the
        /// coins, user, storage and dialog services.
        /// </summary>
        private readonly IUserService _userService;
        private readonly INavigationService _navigationService;
        private readonly ICardManager _cardManager;
        private readonly IUserDialogs _userDialogs;
        private readonly ILocalStorage _localStorage;
        private readonly IAccountService _accountService;
        private readonly ICoinsManagerService _coinsManagerService;
        private readonly IBarcodePicker _barcodePicker;
        private readonly IStickerService _stickerService;

        private string _ProfileName;
        public string ProfileName
        {
            get { return _ProfileName; }
            set { SetProperty(ref _ProfileName, value); }
        }

        private string _ProfileLastName;
        public string ProfileLastName
        {
            get { return _ProfileLastName; }
            set { SetProperty(ref _ProfileLastName, value); }
        }

        private string _ZipCode;
        public string ZipCode
        {
            get { return _ZipCode; }
            set { SetProperty(ref _ZipCode, value); }
        }

        private string _City;
        public string City
        {
            get { return _City; }
            set { SetProperty(ref _City, value); }
        }

        private string _HouseNumber;
        public string HouseNumber
        {
            get { return _HouseNumber; }
            set { SetProperty(ref _HouseNumber, value); }
        }

        private bool _IsMale;
        public bool IsMale
        {
            get { return _IsMale; }
            set { SetProperty(ref _IsMale, value); }
        }

        private string _GenderName;
        public string GenderName
        {
            get { return _GenderName; }
            set { SetProperty(ref _GenderName, value); }
        }

        private string _Address;
        public string Address
        {
            get { return _Address; }
            set { SetProperty(ref _Address, value); }
        }

        private bool _IsGamesAvailable;
        public bool IsGamesAvailable
        {
            get { return _IsGamesAvailable; }
            set { SetProperty(ref _IsGamesAvailable, value); }
        }

        private string _ProfileEmail;
        public string ProfileEmail
        {
            get { return _ProfileEmail; }
            set { SetProperty(ref _ProfileEmail, value); }
        }

        /// <summary>
        /// Card number shown on the profile, taken from the profile or the stored token, and passed
        /// as the second argument when a sticker is marked as scanned.
        /// </summary>
        private string _BarcodeText;
        public string BarcodeText
        {
            get { return _BarcodeText; }
            set { SetProperty(ref _BarcodeText, value); }
        }

        private string _ProfilePhoto;
        public string ProfilePhoto
        {
            get { return _ProfilePhoto; }
            set { SetProperty(ref _ProfilePhoto, value); }
        }

        private string _GenderImageSource;

        public string GenderImageSource
        {
            get { return _GenderImageSource; }
            set { SetProperty(ref _GenderImageSource, value); }
        }

        /// <summary>
        /// Stays at its default 0 until InitData reads a successful balance that has details; a
        /// failed balance request sets it to 0 explicitly.
        /// </summary>
        private double _CoinBalance;
        public double CoinBalance
        {
            get { return _CoinBalance; }
            set { SetProperty(ref _CoinBalance, value); }
        }

        public ProfileViewModel(
            ILocalStorage localStorage,
            IAccountService accountService,
            ICoinsManagerService coinsManagerService,
            IUserDialogs userDialogs,
            ICardManager cardManager,
            INavigationService navigationService,
            IUserService userService,
            IBarcodePicker barcodePicker,
            IStickerService stickerService)
        {
            _localStorage = localStorage;
            _accountService = accountService;
            _coinsManagerService = coinsManagerService;
            _userDialogs = userDialogs;
            _cardManager = cardManager;
            _userService = userService;
            _navigationService = navigationService;
            _barcodePicker = barcodePicker;
            _stickerService = stickerService;

            // InitData is async void, so the constructor cannot await it and returns before any
            // data arrives; the properties fill in as each request completes.
            InitData();
        }

        /// <summary>
        /// Each read of a command property builds a fresh command from
        /// SingleExecutionCommand.FromFunc; no instance is cached in a field here, unlike the
        /// lazily cached commands of the sign-in and sign-up view models.
        /// </summary>
        public ICommand SupportCommand
        {
            get
            {
                return SingleExecutionCommand.FromFunc(OnSupportCommandAsync);
            }
        }

        public ICommand GetUserCardCommand
        {
            get
            {
                return SingleExecutionCommand.FromFunc(OnGetUserCardCommandAsync);
            }
        }

        public ICommand AddUserCardCommand
        {
            get
            {
                return SingleExecutionCommand.FromFunc(OnAddUserCardCommandAsync);
            }
        }

        public ICommand GoBackCommand
        {
            get
            {
                return SingleExecutionCommand.FromFunc(OnGoBackCommandAsync);
            }
        }

        public ICommand EditProfileCommand
        {
            get
            {
                return SingleExecutionCommand.FromFunc(OnEditProfileCommandAsync);
            }
        }

        public ICommand LogoutCommand
        {
            get
            {
                return SingleExecutionCommand.FromFunc(OnLogoutCommandAsync);
            }
        }

        public ICommand TermsAndConditionsCommand
        {
            get
            {
                return SingleExecutionCommand.FromFunc(OnTermsAndConditionsCommandAsync);
            }
        }

        public ICommand PrivacyPolicyCommand
        {
            get
            {
                return SingleExecutionCommand.FromFunc(OnPrivacyPolicyCommandAsync);
            }
        }

        public ICommand AboutCreditsCommand
        {
            get
            {
                return SingleExecutionCommand.FromFunc(OnAboutCreditsCommandAsync);
            }
        }

        public ICommand ScanStickerCommand
        {
            get
            {
                return SingleExecutionCommand.FromFunc(OnScanStickerCommandAsync);
            }
        }

        public ICommand SettingsCommand
        {
            get
            {
                return SingleExecutionCommand.FromFunc(OnSettingsCommandAsync);
            }
        }

        public void OnNavigatedFrom(NavigationParameters parameters)
        {

        }

        /// <summary>
        /// Must be async void because the interface method returns void. A Code parameter is handed
        /// to OnStickerScanned, which queues its own work. An EditProfile parameter triggers the
        /// same profile field assignments as InitData, so the fields pick up the server's current
        /// profile.
        /// </summary>
        public async void OnNavigatedTo(NavigationParameters parameters)
        {
            if (parameters.ContainsKey("Code"))
            {
                OnStickerScanned(parameters.GetValue<string>("Code"));
            }

            if (parameters.ContainsKey("EditProfile"))
            {
                // Unlike InitData, a missing profile here leaves the current values untouched
                // instead of falling back to the stored token.
                var result = await _userService.GetUserProfileInfoAsync();
                var user = result?.Result;
                if (user != null)
                {
                    ProfileName = user.FirstName;
                    ProfileLastName = user.LastName;
                    ProfileEmail = user.Email;
                    ProfilePhoto = user.Photo;
                    BarcodeText = user.CardNumber;
                    Address = user.Address;
                    HouseNumber = user.HouseNumber;
                    ZipCode = user.ZipCode;
                    City = user.City;
                    IsMale = user.IsMale;
                }
            }
        }

        public void OnNavigatingTo(NavigationParameters parameters)
        {

        }

        /// <summary>
        /// The three web view commands differ only in title and url; WebviewView receives both as
        /// navigation parameters, with Prism's default modal choice and animation on.
        /// </summary>
        private async Task OnTermsAndConditionsCommandAsync()
        {
            var param = new NavigationParameters();
            param.Add("title", Strings.TermsAndConditions);
            param.Add("url", Constants.TERMS_AND_CONDITIONS_URL);
            await _navigationService.NavigateAsync("WebviewView", param, null, true);
        }

        private async Task OnPrivacyPolicyCommandAsync()
        {
            var param = new NavigationParameters();
            param.Add("title", Strings.PrivacyPolicy);
            param.Add("url", Constants.PRIVACY_POLICY_URL);
            await _navigationService.NavigateAsync("WebviewView", param, null, true);
        }

        private async Task OnAboutCreditsCommandAsync()
        {
            var param = new NavigationParameters();
            param.Add("title", Strings.AboutCreditsPas);
            param.Add("url", Constants.ABOUT_APS_URL);
            await _navigationService.NavigateAsync("WebviewView", param, null, true);
        }

        /// <summary>
        /// Passes the current field values so the edit page can start from them; ProfileLastName
        /// travels under the key LastName, and email, photo and card number are not sent.
        /// </summary>
        private async Task OnEditProfileCommandAsync()
        {
            var param = new NavigationParameters();
            param.Add("ProfileName", ProfileName);
            param.Add("LastName", ProfileLastName);
            param.Add("IsMale", IsMale);
            param.Add("Address", Address);
            param.Add("HouseNumber", HouseNumber);
            param.Add("ZipCode", ZipCode);
            param.Add("City", City);
            await _navigationService.NavigateAsync("EditProfileView", param, null, true);
        }

        private async Task OnLogoutCommandAsync()
        {
            // Order matters: the account is logged out first, one page is then popped, and the
            // absolute /SignInView path starts a new navigation stack with sign-in at its root.
            await _accountService.LogoutAsync();
            await this._navigationService.GoBackAsync(null, null, false);
            await _navigationService.NavigateAsync("/SignInView", null, false, true);
        }

        private async Task OnSettingsCommandAsync()
        {
            await _navigationService.NavigateAsync("SettingsView", null, false, true);
        }

        private async Task OnSupportCommandAsync()
        {
            // Support is the only page here opened with modal navigation requested explicitly
            // (third argument true).
            await _navigationService.NavigateAsync("ContactSupportView", null, true, true);
        }

        private async Task OnGoBackCommandAsync()
        {
            await _navigationService.GoBackAsync(null, null, true);
        }


        /// <summary>
        /// Fetches the coin balance and then the profile one after the other under a single loading
        /// dialog, which is dismissed when the using block ends, after both requests and all
        /// assignments.
        /// </summary>
        private async void InitData()
        {
            using (_userDialogs.Loading())
            {
                var balanceResult = await _coinsManagerService.GetCoinBalance();

                var result = await _userService.GetUserProfileInfoAsync();
                var user = result?.Result;
                if (user != null)
                {
                    ProfileName = user.FirstName;
                    ProfileLastName = user.LastName;
                    ProfileEmail = user.Email;
                    ProfilePhoto = user.Photo;
                    BarcodeText = user.CardNumber;
                    Address = user.Address;
                    HouseNumber = user.HouseNumber;
                    ZipCode = user.ZipCode;
                    City = user.City;
                    IsMale = user.IsMale;
                }
                else
                {
                    // With no profile, only the barcode is filled, from the auth token model saved
                    // in local storage under the AUTH_TOKEN key; the name and address fields stay
                    // unset.
                    var tokenModel = await _localStorage.GetObjectAsync<AuthorizationTokenModel>(Constants.StorageKeys.AUTH_TOKEN);
                    BarcodeText = tokenModel.Barcode;
                }

                // A successful balance with null BalanceDetails leaves CoinBalance at whatever it
                // held; only a failed request resets it to 0.
                if (balanceResult.IsSuccess)
                {
                    if (balanceResult.Result.BalanceDetails != null)
                    {
                        CoinBalance = balanceResult.Result.BalanceDetails.Amount;
                    }
                }
                else
                {
                    CoinBalance = 0;
                }
            }
        }

        private async Task OnGetUserCardCommandAsync()
        {
            // Card pages are opened with useModalNavigation false and animation on.
            await _navigationService.NavigateAsync("UserCardView", null, false, true);
        }

        private async Task OnAddUserCardCommandAsync()
        {
            await _navigationService.NavigateAsync("NewCardView", null, false, true);
        }

        private async Task OnScanStickerCommandAsync()
        {
            // Uses Prism's default modal and animation arguments, unlike the other navigations in
            // this class.
            await _navigationService.NavigateAsync("StickerScanView");
        }

        private void OnStickerScanned(string barcode)
        {
            string stickerCode = barcode;

            // The work is queued on the UI thread, so this method returns before the sticker is
            // redeemed and OnNavigatedTo continues at once.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // Keeps only the text after the last '?', so a scanned value like 'x?AB12'
                    // yields 'AB12'; with no '?', LastIndexOf gives -1, the start index becomes 0
                    // and the whole code is kept.
                    stickerCode = stickerCode.Substring(stickerCode.LastIndexOf('?') + 1);

                    AOResult response;
                    // The loading dialog closes before any alert appears.
                    using (_userDialogs.Loading())
                    {
                        response = await _stickerService.MarkStickerAsScannedAsync(stickerCode, BarcodeText);
                    }
                    // On success the user is told the credits were added and the page pops back;
                    // otherwise the service's message is shown and the page stays.
                    if (response.IsSuccess)
                    {
                        await _userDialogs.AlertAsync(Strings.StickerCreditsAdded, "Credits");
                        await _navigationService.GoBackAsync(null, null, true);
                    }
                    else
                    {
                        await _userDialogs.AlertAsync(response.Message, "Scan sticker");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including a null code reaching LastIndexOf, ends in an alert
                    // with the exception message and does not leave the main-thread callback.
                    await _userDialogs.AlertAsync($"Unknown error: {ex.Message}", "Scan sticker");
                }
            });
        }
    }
}
