/*
 * Backs a contact-support form whose view binds three text fields and two commands. Sending first
 * checks that the email, title and description are all non-empty, then matches the email against a
 * case-insensitive pattern, and only then calls the support service under a loading dialog. On
 * success the user sees an alert and is taken back one page. Any failed check shows an alert and
 * leaves the page and its fields as they were.
 */
#region Using Directives

using System.Windows.Input;
using Acr.UserDialogs;
using Credits.Helpers;
using Credits.Resources.Strings;
using Credits.Services.ContactSupport;
using Prism.Navigation;
using Xamarin.Forms;
using Strings = Credits.Resources.Strings.Strings;
#endregion

namespace Credits.ViewModels
{
	public class ContactSupportViewModel : BasePageViewModel
    {
        #region Services

        /// <summary>
        /// Services arrive through the constructor and are held for the page's life; the navigation
        /// service is used both by Back and after a successful send.
        /// </summary>
        private IContactSupportService _contactSupportService;
        private INavigationService _navigationService;
        private IUserDialogs _userDialog;

		public ContactSupportViewModel(
            IContactSupportService contactSupportService,
            INavigationService navigationService, 
            IUserDialogs userDialog)
        {
			_contactSupportService = contactSupportService;
            _navigationService = navigationService;
            _userDialog = userDialog;
        }

        #endregion

        #region Properties

        private string _TitleMessage;
        public string TitleMessage
        {
            get { return _TitleMessage; }
            set { SetProperty(ref _TitleMessage, value); }
        }

        private string _UserEmail;
        public string UserEmail
        {
            get { return _UserEmail; }
            set { SetProperty(ref _UserEmail, value); }
        }

        private string _DescriptionMessage;
        public string DescriptionMessage
        {
            get { return _DescriptionMessage; }
            set { SetProperty(ref _DescriptionMessage, value); }
        }



        private ICommand _BackCommand;
        private ICommand _SendMessageCommand;

        #endregion

        #region Commands

        /// <summary>
        /// Both commands are created on first read and cached, so the view always binds the same
        /// instance; the handlers are async void, so Command does not await them.
        /// </summary>
        public ICommand BackCommand => _BackCommand ??
                                       (_BackCommand = new Command(OnBackCommand));

        public ICommand SendMessageCommand => _SendMessageCommand ?? (_SendMessageCommand = new Command(OnSendMessageCommand));

        #endregion

        #region Command Handlers

        private async void OnBackCommand()
        {
            await _navigationService.GoBackAsync();
        }

        private async void OnSendMessageCommand()
        {
            // IsNullOrEmpty lets a whitespace-only value through, so a title of a single space
            // passes this check.
            if (string.IsNullOrEmpty(UserEmail) || 
                string.IsNullOrEmpty(TitleMessage) ||
                string.IsNullOrEmpty(DescriptionMessage))
            {
                await _userDialog.AlertAsync(Strings.NotAllFieldsFilled, Strings.Sorry, Strings.OK);
                return;
            }
            if (System.Text.RegularExpressions.Regex.IsMatch(UserEmail,
                                @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z",
                                System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {              
                // Disposing the loading handle closes the spinner as soon as the send task
                // completes, before the success alert opens.
                using (_userDialog.Loading())
                {
                    await _contactSupportService.SendMessageAsync(UserEmail, TitleMessage, DescriptionMessage);
                }

				await _userDialog.AlertAsync(Strings.EmailSend, null, Strings.OK);
				await _navigationService.GoBackAsync();
            }
			else
			{
				await _userDialog.AlertAsync(Strings.InvalidEmail, Strings.Sorry, Strings.OK);
			}
        }

        #endregion

    }
}
