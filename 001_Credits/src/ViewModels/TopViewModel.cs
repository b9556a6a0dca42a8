/*
 * Drives the top products screen by loading the product list from ITopProductService into TopList,
 * mapping the outcome onto PageState, and tracking whether card games are available. The
 * constructor starts the first load without awaiting it. The refresh command reruns the same load
 * while IsRefreshing is set, and the item, card games and profile commands navigate to other
 * pages. Each time the page appears, IsGamesAvailable is first set from the cached
 * LocalStorage.IsGameOver flag, then replaced by a fresh answer from ICardManager, which is
 * written back to that flag.
 */
using System;
using System.Windows.Input;
using Credits.Helpers;
using Prism.AppModel;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Credits.Models;
using System.Collections.Generic;
using Credits.Services;
using Credits.Enums;
using System.Linq;
using System.Threading.Tasks;

namespace Credits.ViewModels
{
    public class TopViewModel : BasePageViewModel
    {
        INavigationService _navigationService;
        private readonly ITopProductService _topProductService;
        private readonly ICardManager _cardManager;

        private bool _IsRefreshing;
        public bool IsRefreshing
        {
            get { return _IsRefreshing; }
            set { SetProperty(ref _IsRefreshing, value); }
        }

        private bool _IsGamesAvailable;
        public bool IsGamesAvailable
        {
                get { return _IsGamesAvailable;}
                set { SetProperty(ref _IsGamesAvailable, value); }
        }

        private ICommand _ItemSelectedCommand;
        public ICommand ItemSelectedCommand
        {
            // Commands are created on first read and then cached, so every binding gets the same
            // instance; the other commands follow the same pattern.
            get { return _ItemSelectedCommand ?? (_ItemSelectedCommand = SingleExecutionCommand.FromFunc(OnItemSelectedCommandAsync, 400)); }
        }

        private ICommand _CardGamesCommand;
        public ICommand CardGamesCommand
        {
            get { return _CardGamesCommand ?? (_CardGamesCommand = SingleExecutionCommand.FromFunc(OnCardGamesCommandAsync, 400)); }
        }

        private ICommand _ProfileCommand;
        public ICommand ProfileCommand
        {
            get { return _ProfileCommand ?? (_ProfileCommand = SingleExecutionCommand.FromFunc(OnProfileCommandAsync, 400)); }
        }

        private ICommand _RefreshCommand;
        public ICommand RefreshCommand
        {
            get { return _RefreshCommand ?? (_RefreshCommand = SingleExecutionCommand.FromFunc(OnRefreshCommandAsync, 400)); }
        }


        private IList<TopProductModel> _TopList;
        public IList<TopProductModel> TopList
        {
            get { return _TopList; }
            set { SetProperty(ref _TopList, value); }
        }

        private EPageStatus _PageState;
        public EPageStatus PageState
        {
            get { return _PageState; }
            set { SetProperty(ref _PageState, value); }
        }

        public TopViewModel(INavigationService navigationService, ITopProductService topProductService, ICardManager cardManager)
        {
            _topProductService = topProductService;
            _navigationService = navigationService;
            _cardManager = cardManager;
            // Start in IsLoading. InitDataAsync then moves the page to IsLoaded or IsEmpty.
            PageState = EPageStatus.IsLoading;

            // Not awaited, so the constructor returns while loading continues, and PageState stays
            // IsLoading until the service call completes.
            InitDataAsync();
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();
            // The cached flag gives an immediate value before the asynchronous check below
            // finishes and overwrites it.
            if (LocalStorage.IsGameOver)
            {
                IsGamesAvailable = false;
            }
            else
            {
                IsGamesAvailable = true;
            }
            await RefreshCardGamesState();
        }

        async Task OnRefreshCommandAsync()
        {
            IsRefreshing = true;
            // Reuses the initial load, so a refresh recomputes PageState the same way;
            // IsRefreshing is cleared only after the load completes.
            await InitDataAsync();
            IsRefreshing = false;
        }

        async Task OnCardGamesCommandAsync()
        {
            await _navigationService.NavigateAsync("CardGamesView", null, false);
        }

        async Task OnProfileCommandAsync()
        {
            await _navigationService.NavigateAsync("ProfileView", null, false);
        }

        async Task OnItemSelectedCommandAsync(object item)
        {
            NavigationParameters param = new NavigationParameters();
            // Direct cast: the bound item must be a TopProductModel, otherwise an
            // InvalidCastException is thrown before any navigation happens.
            TopProductModel model = (TopProductModel)item;
            // The selected model is handed to TopDetailView under the key CellModel.
            param.Add("CellModel", model);
            await _navigationService.NavigateAsync("TopDetailView", param, false);
        }

        private async Task InitDataAsync()
        {
            AOResult<IList<TopProductModel>> result = await _topProductService.GetTopProductsAsync();
            if (result.IsSuccess)
            {
                // A successful but null result becomes an empty list, which turns into IsEmpty
                // below.
                TopList = result.Result?.ToList() ?? new List<TopProductModel>();
            }
            // A failed call leaves TopList as it was. A failed refresh after a good load still
            // shows IsLoaded, while a first failure shows IsEmpty.
            PageState = (TopList != null && TopList.Count > 0) ? EPageStatus.IsLoaded : EPageStatus.IsEmpty;
        }

        async Task RefreshCardGamesState()
        {
            bool isAvailable = await _cardManager.IsGamesAvailableAsync();
            // Stored inverted as IsGameOver, so the next OnAppearing can start from the last known
            // answer.
            LocalStorage.IsGameOver = !isAvailable;
            IsGamesAvailable = isAvailable;
        }
    }


}
