/*
 * Signs a user in with email and password and, on success, replaces the navigation stack with the
 * root page. First it completes a first-time profile. A full name saved under FullName during
 * sign-up is split into first and last name and sent with placeholder address fields. The stored
 * name is removed once that update succeeds. An Email navigation parameter pre-fills the email
 * field.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Credits.Helpers;
using Credits.Models;
using Credits.Services;
using Prism.Navigation;
using Acr.UserDialogs;
using Credits.Resources.Strings;
using Credits.Views;
using System.Net.Http;

namespace Credits.ViewModels
{
    public class SignInViewModel : BaseViewModel, INavigatingAware
    {
        private readonly INavigationService _navigationService;
        
        private readonly IUserDialogs _userDialogs;
        private readonly IAccountService _accountService;
        private readonly ILocalStorage _localStorage;
        private readonly IUserService _userService;
        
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

        private ICommand _SignUpCommand;
        public ICommand SignUpCommand
        {
            // Commands are created on first read and cached in their backing fields, so later
            // reads return the same instance.
            get { return _SignUpCommand ?? (_SignUpCommand = SingleExecutionCommand.FromFunc(OnSignUpCommandAsync)); }
        }

        private ICommand _SignInCommand;
        public ICommand SignInCommand
        {
            get { return _SignInCommand ?? (_SignInCommand = SingleExecutionCommand.FromFunc(OnSignInCommandAsync)); }
        }

        public SignInViewModel(
            IAccountService accountService,
            INavigationService navigationService,
            IUserDialogs userDialogs,
            ILocalStorage localStorage,
            IUserService userService)
        {
            _navigationService = navigationService;
            _userDialogs = userDialogs;
            _accountService = accountService;
            _localStorage = localStorage;
            _userService = userService;
        }

        public void OnNavigatingTo(NavigationParameters parameters)
        {
            // Parameters may be null here; SignUpViewModel passes Email after a successful
            // registration so the user only types the password.
            if(parameters != null && parameters.ContainsKey("Email"))
            {
                Email = parameters.GetValue<string>("Email");
            }
        }

        private async Task OnSignUpCommandAsync()
        {
            await _navigationService.NavigateAsync("/SignUpView");
        }

        private async Task OnSignInCommandAsync()
        {
            using(_userDialogs.Loading())
            {
                var response = await _accountService.LoginAsync(Email, Password);

                if (response.IsSuccess)
                {
                    // The profile update runs before navigating, so it completes while the loading
                    // dialog is still shown.
                    await OnFirstSignInCommandAsync();
                    await _navigationService.NavigateAsync("/Nav/RootView");
                }
                else
                {
                    // A failure without an exception is reported as an unknown user; a failure
                    // with one shows the service's message instead.
                    if (response.Exception == null)
                        _userDialogs.Alert(Strings.UserWasNotFound, Strings.Alert, null);

                    else
                        _userDialogs.Alert(response.Message, Strings.Alert, null);
                }
            }
        }

        private async Task OnFirstSignInCommandAsync()
        {
            var fullName = await _localStorage.GetObjectAsync<string>("FullName");
            if (fullName != null)
            {
                // Splits on single spaces: 'A B C' gives first name 'A' and last name 'B C', and a
                // single word gives an empty last name.
                var nameParts = fullName.Split(' ');

                var user = new UserModel()
                {
                    FirstName = nameParts.FirstOrDefault(),
                    LastName = nameParts.Count() > 1 ? string.Join(" ", nameParts, 1, nameParts.Count() - 1) : string.Empty,
                    HouseNumber = "#",
                    Address = "#",
                    ZipCode = "0000XX",
                    City = "#",
                    IsMale = false,
                };
                // FullName is removed only after a successful update, so a failed update is tried
                // again at the next sign-in.
                var result = await _userService.UpdateUserProfileInfoAsync(user);
                if (result.IsSuccess)
                {
                    await _localStorage.RemoveObjectAsync("FullName");
                }
            }
        }
    }
}
