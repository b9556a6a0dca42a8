/*
 * Shows one partner offer received through navigation. OnNavigatingTo takes the PartnerModel under
 * the "OfferModel" key, fills the title and model, starts LoadingMap without waiting, and builds
 * three image-switcher tabs. LoadingMap resolves the offer address and pins it, then finds the
 * device location and requests a car route, filling RouteCoordinates and RoutePins or setting
 * error flags at whichever step fails. ActiveTab drives IsImageVisible after a short delay, and
 * the remaining commands pass fields of OfferModel to services for opening the website, calling,
 * mailing, mapping and sharing.
 */
using Credits.Resources.Strings;
using System.Windows.Input;
using Prism.Navigation;
using System.Collections.Generic;
using Credits.Controls;
using System.Threading.Tasks;
using Credits.Services;
using Acr.UserDialogs;
using System;
using Xamarin.Forms.Maps;
using Credits.Models;
using Credits.Enums;
using System.Linq;
using Xamarin.Forms;
using System.Runtime.CompilerServices;
using Credits.Helpers;

namespace Credits.ViewModels
{
    public class OfferDetailsViewModel : BasePageViewModel, INavigationAware
    {
        INavigationService _navigationService;

        private readonly IMessagingService _messagingService;
        private readonly IUserDialogs _userDialogService;
        private readonly ICallService _callService;
        private readonly IMapService _mapService;
        private readonly ICrossSharingService _crossSharingService;
        private readonly IMapCoordinateService _mapCoordinateService;
        private readonly ILocationService _locationService;

        /// <summary>
        /// Used only by OnAddressCommandAsync; LoadingMap resolves addresses through
        /// ILocationService instead.
        /// </summary>
        private Geocoder _geoCoder;

        /// <summary>
        /// Created non-null so LoadingMap can add pins directly without a check.
        /// </summary>
        private ObservableRangeCollection<AddressPin> _RoutePins = new ObservableRangeCollection<AddressPin>();
        public ObservableRangeCollection<AddressPin> RoutePins
        {
            get => _RoutePins;
            set => SetProperty(ref _RoutePins, value);
        }

        private List<Position> _RouteCoordinates;
        public List<Position> RouteCoordinates
        {
            get => _RouteCoordinates;
            set => SetProperty(ref _RouteCoordinates, value);
        }

        /// <summary>
        /// Receives the single offer pin that LoadingMap adds once the address is resolved.
        /// </summary>
        private ObservableRangeCollection<AddressPin> _ItemPosition = new ObservableRangeCollection<AddressPin>();
        public ObservableRangeCollection<AddressPin> ItemPosition
        {
            get => _ItemPosition;
            set => SetProperty(ref _ItemPosition, value);
        }

        private IList<ImageSwitcherItemModel> _SwitcherItems;
        public IList<ImageSwitcherItemModel> SwitcherItems
        {
            get { return _SwitcherItems; }
            set { SetProperty(ref _SwitcherItems, value); }
        }

        private PartnerModel _OfferModel;
        public PartnerModel OfferModel
        {
            get { return _OfferModel; }
            set { SetProperty(ref _OfferModel, value); }
        }

        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { SetProperty(ref _Title, value); }
        }

        private string _Text;
        public string Text
        {
            get { return _Text; }
            set { SetProperty(ref _Text, value); }
        }

        private string _MapOrganizationError;
        public string MapOrganizationError
        {
            get { return _MapOrganizationError; }
            set { SetProperty(ref _MapOrganizationError, value); }
        }

        private bool _IsMapOrganizationError;
        public bool IsMapOrganizationError
        {
            get { return _IsMapOrganizationError; }
            set { SetProperty(ref _IsMapOrganizationError, value); }
        }

        private string _MapRouteError;
        public string MapRouteError
        {
            get { return _MapRouteError; }
            set { SetProperty(ref _MapRouteError, value); }
        }

        private bool _IsMapRouteError;
        public bool IsMapRouteError
        {
            get { return _IsMapRouteError; }
            set { SetProperty(ref _IsMapRouteError, value); }
        }

        private bool _IsMapLoading;
        public bool IsMapLoading
        {
            get { return _IsMapLoading; }
            set { SetProperty(ref _IsMapLoading, value); }
        }

        private bool _IsImageVisible = true;
        public bool IsImageVisible
        {
            get => _IsImageVisible;
            set => SetProperty(ref _IsImageVisible, value);
        }

        /// <summary>
        /// Starts at 1, which is the Information tab's ID in InitSwitcher.
        /// </summary>
        private int _ActiveTab = 1;
        public int ActiveTab
        {
            get => _ActiveTab;
            set
            {
                // Raises the change first, then starts the delayed image visibility update.
                SetProperty(ref _ActiveTab, value);
                UpdateImageVisibility();
            }
        }

        #region Command implementation

        /// <summary>
        /// Each get builds a new command through SingleExecutionCommand.FromFunc; none of them is
        /// cached in a field.
        /// </summary>
        public ICommand GoBackCommand => SingleExecutionCommand.FromFunc(OnGoBackCommandAsync);
        public ICommand GoToWebSiteCommand => SingleExecutionCommand.FromFunc(OnGoToWebSiteCommandAsync);
        public ICommand CallCommand => SingleExecutionCommand.FromFunc(OnCallCommandAsync);
        public ICommand SendEmailCommand => SingleExecutionCommand.FromFunc(OnSendEmailCommandAsync);
        public ICommand AddressCommand => SingleExecutionCommand.FromFunc(OnAddressCommandAsync);
        public ICommand ShareCommand => SingleExecutionCommand.FromFunc(OnShareCommandAsync);

        #endregion

        public OfferDetailsViewModel(INavigationService navigationService,
            ICrossSharingService crossSharingService,
            IMessagingService messagingService,
            IUserDialogs userDialogService,
            ICallService callService,
            IMapService mapService,
            IMapCoordinateService mapCoordinateService,
            ILocationService locationService)
        {
            _navigationService = navigationService;
            _crossSharingService = crossSharingService;
            _messagingService = messagingService;
            _userDialogService = userDialogService;
            _callService = callService;
            _mapService = mapService;
            _mapCoordinateService = mapCoordinateService;
            _locationService = locationService;

            _geoCoder = new Geocoder();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }

        public void OnNavigatedFrom(NavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(NavigationParameters parameters)
        {
        }

        public void OnNavigatingTo(NavigationParameters parameters)
        {
            // Without the "OfferModel" key nothing is initialized and OfferModel stays null.
            if (!parameters.ContainsKey("OfferModel")) return;
            var offerModel = parameters.GetValue<PartnerModel>("OfferModel");
            InitPartner(offerModel);
            InitSwitcher();
        }  

        /// <summary>
        /// Reads _ActiveTab after the 150 ms wait rather than when called, so after rapid tab
        /// changes each pending call applies the latest tab. The image shows only on tab 1.
        /// </summary>
        private async void UpdateImageVisibility()
        {
            await Task.Delay(150);
            IsImageVisible = _ActiveTab == 1;
        }

        private async Task OnAddressCommandAsync()
        {
            // Geocodes "City,Street" from OfferModel itself, not from OfferModel.Address as
            // LoadingMap does. With no match it says the address wasn't found.
            var positions = new List<Position>(await _geoCoder.GetPositionsForAddressAsync(OfferModel.City + "," + OfferModel.Street));
            if (positions.Count == 0)
            {
                _userDialogService.Alert(Strings.MapOrganizationError, Strings.Alert, null);
                return;
            }
            // Only the first geocoded match is used; the list is known to be non-empty here. The
            // coordinates are passed as strings made by double.ToString().
            await _mapCoordinateService.GoToMapByCoordinatesAsync(positions.FirstOrDefault().Latitude.ToString(), positions.FirstOrDefault().Longitude.ToString());
        }

        private async Task OnCallCommandAsync()
        {
            await _callService.CallPhoneNumberAsync(OfferModel.Index);
        }

        private async Task OnSendEmailCommandAsync()
        {
            await _messagingService.SendEmailAsync(OfferModel.Email);
        }

        private async Task OnGoToWebSiteCommandAsync()
        {
            // new Uri throws if WebSite is null or not an absolute URI. The method has no await,
            // so it completes synchronously.
            Device.OpenUri(new Uri(OfferModel.WebSite));
        }

        private void InitPartner(Models.PartnerModel model)
        {
            Title = model.Title;
            OfferModel = model;
            // Not awaited, so InitPartner returns at LoadingMap's first await and the map fills in
            // later. Exceptions from LoadingMap are not observed here.
            LoadingMap();
        }

        /// <summary>
        /// Every exit path sets IsMapLoading back to false. A failed address lookup sets both the
        /// organization and route errors, both with the organization message, since no route can be
        /// built without the destination. A failed device location or route sets only the route
        /// error and leaves the offer pin in place.
        /// </summary>
        private async Task LoadingMap()
        {
            IsMapLoading = true;
            // Joins City, Address1 and HouseNumber with single spaces into one query, so a city,
            // street and number become "City Street Number".
            var offerLocationResult = await _locationService.GetLocationByStringAsync(OfferModel.Address.City + " " + OfferModel.Address.Address1 + " " + OfferModel.Address.HouseNumber);
            // The ?. makes a null wrapper and a null Result both count as not found.
            Plugin.Geolocator.Abstractions.Position offerPosition = offerLocationResult?.Result;
            if (offerPosition == null)
            {
                MapOrganizationError = Strings.MapOrganizationError;
                IsMapOrganizationError = true;
                MapRouteError = Strings.MapOrganizationError;
                IsMapRouteError = true;
                IsMapLoading = false;
                return;
            }
            else
            {
                ItemPosition.Add(new AddressPin()
                {
                    Title = OfferModel.Title,
                    Latitude = offerPosition.Latitude,
                    Longitude = offerPosition.Longitude,
                });
            }

            var currentLocationResult = await _locationService.GetCurrentLocationAsync();
            Plugin.Geolocator.Abstractions.Position currentPosition = currentLocationResult?.Result;
            if (currentPosition == null)
            {
                MapRouteError = Strings.CurrentLocationError;
                IsMapRouteError = true;
                IsMapLoading = false;
                return;
            }
            else
            {
                // Requests a driving route from the device position to the offer position.
                var route = await _mapService.GetRouteAsync(
                    new Position(currentPosition.Latitude, currentPosition.Longitude), 
                    new Position(offerPosition.Latitude, offerPosition.Longitude), 
                    NavigationModeEnum.CarMode);
                
                // A null response and a null coordinate list both end with the route error.
                if (route?.Result == null)
                {
                    MapRouteError = Strings.MapRouteError;
                    IsMapRouteError = true;
                    IsMapLoading = false;
                    return;
                }

                RouteCoordinates = route.Result;

                // Pins are added in order: the device position first, then the offer.
                RoutePins.Add(new AddressPin()
                {
                    Title = "You Here",
                    Latitude = currentPosition.Latitude,
                    Longitude = currentPosition.Longitude
                });

                RoutePins.Add(new AddressPin()
                {
                    Title = OfferModel.Title,
                    Latitude = offerPosition.Latitude,
                    Longitude = offerPosition.Longitude
                });
            }
            IsMapLoading = false;
        }

        /// <summary>
        /// Tab IDs 1 to 3 are the values ActiveTab takes; only ID 1 shows the image.
        /// </summary>
        private void InitSwitcher()
        {
            var switchItems = new List<ImageSwitcherItemModel>();
            switchItems.Add(new ImageSwitcherItemModel
            {
                Name = "Information",
                InactiveImageSource = "ic_information_inactive",
                ActiveImageSource = "ic_information_inactive_copy",
                ID = 1
            });
            switchItems.Add(new ImageSwitcherItemModel
            {
                Name = "View on the map",
                InactiveImageSource = "ic_location",
                ActiveImageSource = "ic_location_copy",
                ID = 2
            });
            switchItems.Add(new ImageSwitcherItemModel
            {
                Name = "Make a route",
                InactiveImageSource = "ic_route",
                ActiveImageSource = "ic_route_copy",
                ID = 3
            });
            SwitcherItems = switchItems;
        }

        private async Task OnGoBackCommandAsync()
        {
            await _navigationService.GoBackAsync(animated: true);
        }

        private async Task OnShareCommandAsync()
        {
            await _crossSharingService.SharePartnersOffer(OfferModel);
        }
    }
}
