/*
 * Lists partners, filters them by category and links to partner details, card games and the
 * profile. The constructor marks the page as loading and starts InitData, which loads nearby
 * partners and the category list and then sets PageState from the result. Later loads go through
 * RefreshPartners, which uses SelectedCategory to choose the plain or by-category query.
 * Pull-to-refresh, reload and a change of CurrentCategoryItem all lead to RefreshPartners.
 * OnAppearing re-checks whether card games are available and keeps the answer in LocalStorage.
 */
using Credits.Enums;
using Credits.Models;
using Credits.Services;
using Credits.Extensions;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using System.Collections.Generic;
using Credits.Helpers;
using System.Linq;
using Credits.Services.ShoppingCart;

namespace Credits.ViewModels
{
    public class PartnersViewModel : BasePageViewModel
    {
        #region Fields

        Prism.Navigation.INavigationService _navigationService;
        private readonly IPartnersService _partnersService;
        private readonly ICardManager _cardManager;

        /// <summary>
        /// Set only in InitData; Partners receives its own copy through ToList, so later replacing
        /// Partners leaves this list as first loaded.
        /// </summary>
        private List<PartnerModel> _fullPartnerList;

        private bool _IsRefreshing;
        private bool _IsShowFilters;
        private bool _IsGamesAvailable;

        private ICommand _ItemSelectedCommand;
        private ICommand _CardGamesCommand;
        private ICommand _ProfileCommand;
        private ICommand _RefreshCommand;
        private ICommand _ReloadCommand;
        private ICommand _CloseFilterCommand;

        private IList<PartnerModel> _Partners;
        private IList<PartnerCategoryModel> _Categories;
        private EPageStatus _PageState;
        private EPartnerCategory _SelectedCategory;
        /// <summary>
        /// Assigned to the field rather than the property, so no change notification fires at
        /// construction; the category handler in OnPropertyChanged runs only on later assignments.
        /// </summary>
        private string _CurrentCategoryItem = ECategory.None.GetName();
        #endregion

        #region Constructor

        public PartnersViewModel(INavigationService navigationService,
                                 IPartnersService partnersService,
                                 ICardManager cardManager)
        {
            _partnersService = partnersService;
            _navigationService = navigationService;
            _cardManager = cardManager;
            PageState = EPageStatus.IsLoading;
            SelectedCategory = EPartnerCategory.None;
            // Not awaited, so the constructor returns with PageState at IsLoading and the data
            // arrives later.
            InitData();
        }
        #endregion

        #region Public Properties
        public bool IsRefreshing
        {
            get
            {
                return _IsRefreshing;
            }
            set
            {
                SetProperty(ref _IsRefreshing, value);
            }
        }
        public bool IsShowFilters
        {
            get
            {
                return _IsShowFilters;
            }
            set
            {
                SetProperty(ref _IsShowFilters, value);
            }
        }

        public string CurrentCategoryItem
        {
            get
            {
                return _CurrentCategoryItem;
            }
            set
            {
                SetProperty(ref _CurrentCategoryItem, value);
            }
        }

        public bool IsGamesAvailable
        {
            get { return _IsGamesAvailable; }
            set
            {
                SetProperty(ref _IsGamesAvailable, value);
            }
        }
        #endregion

        #region Commands
        public ICommand ItemSelectedCommand
        {
            // Each command is built on first read and cached in its field, so every binding gets
            // the same instance.
            get { return _ItemSelectedCommand ?? (_ItemSelectedCommand = SingleExecutionCommand.FromFunc<object>(OnItemSelectedCommandAsync)); }
        }

        public ICommand CardGamesCommand
        {
            get { return _CardGamesCommand ?? (_CardGamesCommand = SingleExecutionCommand.FromFunc(OnCardGamesCommandAsync)); }
        }

        public ICommand ProfileCommand
        {
            get { return _ProfileCommand ?? (_ProfileCommand = SingleExecutionCommand.FromFunc(OnProfileCommandAsync)); }
        }

        public ICommand RefreshCommand
        {
            get { return _RefreshCommand ?? (_RefreshCommand = SingleExecutionCommand.FromFunc(OnRefreshCommandAsync)); }
        }

        public ICommand ReloadCommand
        {
            get { return _ReloadCommand ?? (_ReloadCommand = SingleExecutionCommand.FromFunc(OnReloadCommand)); }
        }

        public ICommand CloseFilterCommand
        {
            get { return _CloseFilterCommand ?? (_CloseFilterCommand = SingleExecutionCommand.FromFunc(OnCloseFilterCommand)); }
        }
        #endregion

        #region Public Properties

        public IList<PartnerModel> Partners
        {
            get
            {
                return _Partners;
            }
            set
            {
                SetProperty(ref _Partners, value);
            }
        }

        public IList<PartnerCategoryModel> Categories
        {
            get
            {
                return _Categories;
            }
            set
            {
                SetProperty(ref _Categories, value);
            }
        }

        public EPageStatus PageState
        {
            get
            {
                return _PageState;
            }
            set
            {
                SetProperty(ref _PageState, value);
            }
        }

        public EPartnerCategory SelectedCategory
        {
            get
            {
                return _SelectedCategory;
            }
            set
            {
                SetProperty(ref _SelectedCategory, value);
            }
        }
        #endregion

        #region Private

        public override async void OnAppearing()
        {
            base.OnAppearing();

            // Applies the stored flag first, so the value is set before the service answers;
            // RefreshCardGamesState then replaces it with the live result.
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

        /// <summary>
        /// Leaves PageState as it is, since RefreshPartners never sets it; a list that comes back
        /// empty does not switch the page to its empty state.
        /// </summary>
        private async Task OnRefreshCommandAsync()
        {
            IsRefreshing = true;
            await RefreshPartners();
            IsRefreshing = false;
        }

        /// <summary>
        /// Flips the flag rather than only clearing it, so running it again shows the filters
        /// again.
        /// </summary>
        private async Task OnCloseFilterCommand()
        {
            IsShowFilters = !IsShowFilters;
        }

        /// <summary>
        /// Unlike refresh, this shows the loading state first and recomputes PageState afterwards,
        /// so a successful reload leaves the empty state.
        /// </summary>
        private async Task OnReloadCommand()
        {
            PageState = EPageStatus.IsLoading;
            await RefreshPartners();
            SetPageStatus();
        }

        private async Task OnCardGamesCommandAsync()
        {
            await _navigationService.NavigateAsync("CardGamesView", null, false);
        }

        private async Task OnProfileCommandAsync()
        {
            await _navigationService.NavigateAsync("ProfileView", null, false);
        }

        /// <summary>
        /// The item must be a PartnerModel, or the cast throws; it is passed under the
        /// "PartnerModel" key that PartnerDetailsViewModel.OnNavigatingTo reads.
        /// </summary>
        private async Task OnItemSelectedCommandAsync(object item)
        {
            NavigationParameters parameters = new NavigationParameters();
            var currentPartner = (PartnerModel)item;
            parameters.Add("PartnerModel", currentPartner);
            await _navigationService.NavigateAsync("PartnerDetailsView", parameters, false);
        }

        /// <summary>
        /// Partners stays null if the partner call reports failure, and Categories stays unset if
        /// the category call fails; any exception clears Partners. SetPageStatus runs in every
        /// path, so PageState leaves IsLoading.
        /// </summary>
        async Task InitData()
        {
            try
            {
                var partnerResult = await _partnersService.GetPartnersNearbyAsync();
                if (partnerResult.IsSuccess)
                {
                    _fullPartnerList = partnerResult.Result?.ToList();
                    Partners = _fullPartnerList?.ToList();
                }

                var categoriesResult = await _partnersService.GetPartnersCategoriesAsync();
                if (categoriesResult.IsSuccess)
                {
                    Categories = categoriesResult.Result;
                }
                SetPageStatus();
            }
            catch (Exception)
            {
                Partners = null;
                SetPageStatus();
            }
          
        }

        async Task RefreshPartners()
        {
            try
            {
                var partnerResult = new AOResult<IList<PartnerModel>>();
                // None means no filter; any other category is sent to the service as its integer
                // value, so an enum member whose value is 3 is requested as 3.
                if (SelectedCategory == EPartnerCategory.None)
                {
                    partnerResult = await _partnersService.GetPartnersNearbyAsync();
                }
                else
                {
                    partnerResult = await _partnersService.GetPartnersNearbyByCategoryAsync((int)SelectedCategory);
                }

                // Uses Result whatever IsSuccess says; a null Result or an exception leaves
                // Partners null.
                Partners = partnerResult.Result?.ToList();
            }
            catch (Exception)
            {
                Partners = null;
            }
        }

        /// <summary>
        /// When CurrentCategoryItem changes, maps its name to a category through Categories and
        /// reloads with it. First throws if Categories is null or has no entry with that name, so
        /// the new value must be one of the loaded category names.
        /// </summary>
        protected override async void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.PropertyName == "CurrentCategoryItem")
            {
                SelectedCategory = _Categories.First(c => c.Name == CurrentCategoryItem).ECategory;
                IsRefreshing = true;
                await RefreshPartners();
                IsRefreshing = false;
            }            
        }

        async Task RefreshCardGamesState()
        {
            bool isGameAvailable = await _cardManager.IsGamesAvailableAsync();
            // Stores the inverse, so IsGameOver being true means no games; OnAppearing reads it
            // first on the next visit.
            LocalStorage.IsGameOver = !isGameAvailable;
            IsGamesAvailable = isGameAvailable;
        }

        private void SetPageStatus()
        {
            // Null (a failed load) and empty lists both show the empty state, whose "tap to
            // refresh" reloads.
            PageState = Partners != null && Partners.Count > 0 ? EPageStatus.IsLoaded : EPageStatus.IsEmpty;
        }
        #endregion
    }
}
