/*
 * Takes a gift card number and an activation code, checks their lengths locally, asks
 * IUserCardService to activate the card, and moves to the profile page on success.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using Credits.Helpers;
using Credits.Resources.Strings;
using Credits.Services;
using Prism.Navigation;

namespace Credits.ViewModels
{
    public class NewCardViewModel : BasePageViewModel
    {
        INavigationService _navigationService;

        private readonly IUserDialogs _userDialogs;
        private readonly IUserCardService _userCardService;

        #region Bindable properties implementation
        private string _CardNumber;
        public string CardNumber
        {
            get => _CardNumber;
            set => SetProperty(ref _CardNumber, value);
        }

        private string _ActivationCode;
        public string ActivationCode
        {
            get => _ActivationCode;
            set => SetProperty(ref _ActivationCode, value);
        }
        #endregion

        #region Command implementation
        ICommand _AddUserCardCommand;
        /// <summary>
        /// Wrapped in SingleExecutionCommand and cached in the field, so every read returns the
        /// same instance.
        /// </summary>
        public ICommand AddUserCardCommand => _AddUserCardCommand ?? (_AddUserCardCommand = SingleExecutionCommand.FromFunc(OnAddUserCardCommandAsync));
        #endregion

        public NewCardViewModel(
            INavigationService navigationService,
            IUserDialogs userDialogs,
            IUserCardService userCardService)
        {
            _navigationService = navigationService;
            _userCardService = userCardService;
            _userDialogs = userDialogs;
        }

        private async Task OnAddUserCardCommandAsync(object param)
        {
            // Both checks are null-safe, because comparing a null Length gives false. The card
            // number needs at least 11 characters and the code at least 5, so 10 and 4 characters
            // are rejected.
            if (CardNumber?.Length > 10 && ActivationCode?.Length > 4)
            {
                // The loading indicator stays up until the using block ends, which is after the
                // navigation or the failure alert call.
                using (_userDialogs.Loading())
                {
                    var isActivated = await _userCardService.ActivateGiftCardAsync(CardNumber, ActivationCode);
                    if (isActivated)
                    {
                        await _navigationService.NavigateAsync("ProfileView", animated: true);
                    }
                    else
                    {
                        _userDialogs.Alert(Strings.GiftCardNotFound, Strings.Alert);
                    }
                }
            }
            else
            {
                _userDialogs.Alert("This card number or activation code is invalid", "Alert");
            }
        }
    }
}
