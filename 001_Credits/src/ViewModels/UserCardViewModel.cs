/*
 * Shows a user card's amount and number: the constructor starts InitData, which fetches the card
 * with argument 0 from IUserCardService and copies its Amount and Number into the bound
 * properties.
 */
using Credits.Helpers;
using Prism.AppModel;
using Prism.Navigation;
using Xamarin.Forms;
using Credits.Services;
using Credits.Models;

namespace Credits.ViewModels
{
    public class UserCardViewModel : BasePageViewModel
    {
        INavigationService _navigationService;
        IUserCardService _userCardService;

        private string _Number;
        public string Number
        {
            get { return _Number; }
            set { SetProperty(ref _Number, value); }
        }

        private string _Amount;
        public string Amount
        {
            get { return _Amount; }
            set { SetProperty(ref _Amount, value); }
        }

        public UserCardViewModel(INavigationService navigationService, IUserCardService userCardService)
        {
            _navigationService = navigationService;
            _userCardService = userCardService;

            // Not awaited, so Number and Amount stay null until the fetch completes.
            InitData();
        }

        async void InitData()
        {
            UserCard userCard = await _userCardService.GetUserCardAsync(0);
            Amount = userCard.Amount;
            Number = userCard.Number;
        }
    }
}
