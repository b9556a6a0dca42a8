/*
 * Edits the user's profile. The previous page passes the current values as navigation parameters,
 * which fill the bound fields on arrival, and Save sends them as a UserModel to the user service.
 * A loading dialog opened in the constructor stays up until OnNavigatedTo has copied the
 * parameters, so that order is needed to close it. After a successful update the page goes back
 * with an EditProfile flag so the caller can tell a change was saved; otherwise an alert is shown
 * and the fields are kept.
 */
#region Using Directives

using System;
using System.Windows.Input;
using System.Threading.Tasks;

using Acr.UserDialogs;
using Xamarin.Forms;
using Prism.Navigation;
using Credits.Helpers;
using Credits.Services;
using Credits.Resources.Strings;
using Credits.Models;
using Credits.Views;

#endregion

namespace Credits.ViewModels {
    public class EditProfileViewModel : BaseViewModel, INavigatedAware
    {
        #region Services

        private readonly IUserDialogs _userDialogs;
        private readonly INavigationService _navigationService;
        private readonly IUserService _userService;

        #endregion

        #region Properties

        /// <summary>
        /// IsMale and IsFemale are kept as opposites: OnNavigatedTo derives one from the other, and
        /// the sex command flips both at once.
        /// </summary>
        private bool _IsMale;
        public bool IsMale
        {
            get { return _IsMale; }
            set { SetProperty(ref _IsMale, value); }
        }

        private bool _IsFemale;
        public bool IsFemale
        {
            get { return _IsFemale; }
            set { SetProperty(ref _IsFemale, value); }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }

        private string _HouseNumber;
        public string HouseNumber
        {
            get { return _HouseNumber; }
            set { SetProperty(ref _HouseNumber, value); }
        }

        private string _LastName;
        public string LastName
        {
            get { return _LastName; }
            set { SetProperty(ref _LastName, value); }
        }

        private string _Address;
        public string Address
        {
            get { return _Address; }
            set { SetProperty(ref _Address, value); }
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

        #region Commands

        /// <summary>
        /// Each read of these properties builds a new command object from its handler.
        /// </summary>
        public ICommand GoBackCommand => SingleExecutionCommand.FromFunc(OnGoBackCommandAsync);
        public ICommand SaveCommand => SingleExecutionCommand.FromFunc(OnSaveCommandAsync);
        public ICommand SelectSexCommand => SingleExecutionCommand.FromFunc(OnSelectSexCommandAsync);

        #endregion

        #endregion Properties

        #region Constructors

        public EditProfileViewModel(IUserService userService,
                                    IUserDialogs userDialogs,
                                    INavigationService navigationService)
        {
            _userService = userService;
            _userDialogs = userDialogs;
            _navigationService = navigationService;

            // Starts as male before the parameters arrive; IsFemale keeps its default false, so
            // the pair is already opposite.
            IsMale = true;

            // The matching Hide call is in OnNavigatedTo, after all parameters are copied.
            _userDialogs.Loading().Show();
        }

        #endregion Constructors

        #region Overrides

        public void OnNavigatedFrom(NavigationParameters parameters) { }

        public async void OnNavigatedTo(NavigationParameters parameters)
        {
            // These keys must match the names the calling page adds to its parameters.
            Name = parameters.GetValue<string>("ProfileName");
            IsMale = parameters.GetValue<bool>("IsMale");
            IsFemale = !IsMale;

            Address = parameters.GetValue<string>("Address");
            ZipCode = parameters.GetValue<string>("ZipCode");
            LastName = parameters.GetValue<string>("LastName");
            HouseNumber = parameters.GetValue<string>("HouseNumber");
            City = parameters.GetValue<string>("City");

            _userDialogs.Loading().Hide();
        }

        public void OnNavigatingTo(NavigationParameters parameters) { }

        #endregion Overrides

        private async Task OnGoBackCommandAsync()
        {
            await _navigationService.GoBackAsync();
        }

        #region Command Handlers

        private async Task OnSaveCommandAsync()
        {
            // IsNullOrWhiteSpace rejects blank-only entries, so a name of "  " counts as missing
            // and no request is made.
            if (string.IsNullOrWhiteSpace(Name)
                || string.IsNullOrWhiteSpace(Address)
                || string.IsNullOrWhiteSpace(LastName)
                || string.IsNullOrWhiteSpace(HouseNumber)
                || string.IsNullOrWhiteSpace(ZipCode)
                || string.IsNullOrWhiteSpace(City))
            {
                await _userDialogs.AlertAsync(Strings.NotAllFieldsFilled, Strings.Sorry, Strings.OK);
                return;
            }

            AOResult response;
            // The loading dialog covers only building the model and the service call; it is
            // disposed before the result is inspected, so neither the navigation nor the failure
            // alert happens under the spinner.
            using (_userDialogs.Loading())
            {
                // Name maps to FirstName; IsFemale is not sent because it mirrors IsMale.
                UserModel model = new UserModel()
                {
                    FirstName = Name,
                    LastName = LastName,
                    IsMale = IsMale,
                    Address = Address,
                    HouseNumber = HouseNumber,
                    ZipCode = ZipCode,
                    City = City
                };

                response = await _userService.UpdateUserProfileInfoAsync(model);
            }

            if (response.IsSuccess)
            {
                var parameters = new NavigationParameters();
                // The previous page can read this flag on return to learn that the profile
                // changed.
                parameters.Add("EditProfile", true);
                await _navigationService.GoBackAsync(parameters);
            }
            else
            {
                await _userDialogs.AlertAsync(Strings.FailedDataLoading, Strings.Sorry, Strings.OK);
            }
        }

        private async Task OnSelectSexCommandAsync()
        {
            // Flipping both keeps them opposite: from IsMale true and IsFemale false, one call
            // gives false and true.
            IsMale = !IsMale;
            IsFemale = !IsFemale;
        }

        #endregion Command Handlers

    }
}
