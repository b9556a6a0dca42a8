/*
 * Loads nearby partner offers, keeps only those with a non-empty description, and exposes them to
 * the list along with a page state of loading, loaded or empty. Selecting an offer opens
 * OfferDetailsView with the PartnerModel under the "OfferModel" key, which
 * OfferDetailsViewModel.OnNavigatingTo reads. Each time the page appears, games availability is
 * first taken from the shared LocalStorage.IsGameOver flag and then replaced by the card manager's
 * answer, which is written back to that flag.
 */
using Credits.Resources.Strings;
using System.Windows.Input;
using Prism.Navigation;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Credits.Models;
using Credits.Helpers;
using Credits.Services;
using System;
using Plugin.Geolocator.Abstractions;
using Credits.Enums;
using Xamarin.Forms.Maps;
using Plugin.Geolocator;
using Credits.Views;
using System.Runtime.CompilerServices;

namespace Credits.ViewModels
{
    public class OffersViewModel : BasePageViewModel
    {
        INavigationService _navigationService;

        private readonly IPartnersService _partnerService;
        private readonly ICardManager _cardManager;

        /// <summary>
        /// The same list instance that is assigned to Offers; both are replaced on each successful
        /// load or refresh.
        /// </summary>
        private List<PartnerModel> _fullPartnerOffers;

        private bool _IsRefreshing;
        public bool IsRefreshing
        {
            get => _IsRefreshing;
            set => SetProperty(ref _IsRefreshing, value);
        }

        private string _CurrentCategoryItem;
        public string CurrentCategoryItem
        {
            get { return _CurrentCategoryItem; }
            set { SetProperty(ref _CurrentCategoryItem, value); }
        }

        private bool _IsGamesAvailable;
        public bool IsGamesAvailable
        {
            get { return _IsGamesAvailable; }
            set { SetProperty(ref _IsGamesAvailable, value); }
        }

        private IList<PartnerModel> _Offers;
        public IList<PartnerModel> Offers
        {
            get { return _Offers; }
            set { SetProperty(ref _Offers, value); }
        }

        private EPageStatus _PageState;
        public EPageStatus PageState
        {
            get { return _PageState; }
            set { SetProperty(ref _PageState, value); }
        }

        #region Command implementation

        /// <summary>
        /// Both swipe handlers return a completed task and do nothing else.
        /// </summary>
        public ICommand SwipedLeftCommand => SingleExecutionCommand.FromFunc(OnSwipedLeftCommandAsync);
        public ICommand SwipedRightCommand => SingleExecutionCommand.FromFunc(OnSwipedRightCommandAsync);

        public ICommand ItemSelectedCommand => SingleExecutionCommand.FromFunc(OnItemSelectedCommandAsync);

        public ICommand CardGamesCommand => SingleExecutionCommand.FromFunc(OnCardGamesCommandAsync);
        public ICommand ProfileCommand => SingleExecutionCommand.FromFunc(OnProfileCommandAsync);

        public ICommand RefreshCommand => SingleExecutionCommand.FromFunc(OnRefreshCommandAsync);

        #endregion

        public OffersViewModel(INavigationService navigationService, IPartnersService partnerService, ICardManager cardManager)
        {
            _partnerService = partnerService;
            _navigationService = navigationService;
            _cardManager = cardManager;

            // Stays IsLoading until InitData finishes; InitData is async void, so the constructor
            // returns first.
            PageState = EPageStatus.IsLoading;
            InitData();
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();
            // Uses the cached flag at once so the page has a value before RefreshCardGamesState
            // replaces it with the card manager's answer.
            if (LocalStorage.IsGameOver)
                IsGamesAvailable = false;
            else
                IsGamesAvailable = true;

            await RefreshCardGamesState();
        }

        private async Task OnRefreshCommandAsync()
        {
            // Unlike InitData, this leaves PageState untouched, and a failed call keeps the
            // previous Offers.
            IsRefreshing = true;
            var result = await _partnerService.GetPartnersNearbyAsync();
            if (result.IsSuccess)
            {
                // A null result list stays null through ?. and so sets Offers to null.
                _fullPartnerOffers = result.Result?.Where(of => !string.IsNullOrEmpty(of.Description)).ToList();
                Offers = _fullPartnerOffers;
            }
            IsRefreshing = false;
        }

        private async Task OnCardGamesCommandAsync()
        {
            await _navigationService.NavigateAsync("CardGamesView", useModalNavigation: false, animated: true);
        }

        private async Task OnProfileCommandAsync()
        {
            await _navigationService.NavigateAsync("ProfileView", useModalNavigation: false, animated: true);
        }

        private async Task OnItemSelectedCommandAsync(object item)
        {
            NavigationParameters parameters = new NavigationParameters();
            // The cast throws InvalidCastException if the selected item is not a PartnerModel.
            parameters.Add("OfferModel", (PartnerModel)item);
            await _navigationService.NavigateAsync("OfferDetailsView", parameters, false, true);
        }

        private Task OnSwipedLeftCommandAsync(object param)
        {
            return Task.FromResult(true);
        }

        private Task OnSwipedRightCommandAsync(object param)
        {
            return Task.FromResult(true);
        }

        private async void InitData()
        {
            var result = await _partnerService.GetPartnersNearbyAsync();
            if (result.IsSuccess)
            {
                _fullPartnerOffers = result.Result?.Where(of => !string.IsNullOrEmpty(of.Description)).ToList();
                Offers = _fullPartnerOffers;
            }
            // A null list, an empty list and a failed call all end in IsEmpty, since Offers stays
            // null on failure.
            PageState = Offers != null && Offers.Count > 0 ? EPageStatus.IsLoaded : EPageStatus.IsEmpty;
        }

        private async Task RefreshCardGamesState()
        {
            var isGamesAvailable = await _cardManager.IsGamesAvailableAsync();
            // Writes the answer to the shared flag, so CardGamesViewModel.InitData sees the same
            // availability.
            LocalStorage.IsGameOver = !isGamesAvailable;
            IsGamesAvailable = isGamesAvailable;
        }
    }
}
