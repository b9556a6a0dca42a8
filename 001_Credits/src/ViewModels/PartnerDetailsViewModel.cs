/*
 * Shows one partner's details and map. OnNavigatingTo takes the PartnerModel passed under the
 * "PartnerModel" key, publishes it with its title, starts LoadingMap and builds the three switcher
 * tabs. LoadingMap first resolves the partner's address to a pin in ItemPosition. It then reads
 * the user's current position and fetches a car route between the two into RouteCoordinates and
 * RoutePins, reporting each failed stage through the error text and flag properties. ActiveTab
 * decides whether the header image shows, and the commands hand the partner's phone, email, web
 * site and address to platform services or go back.
 */
using Acr.UserDialogs;
using Credits.Controls;
using Credits.Enums;
using Credits.Helpers;
using Credits.Models;
using Credits.Resources.Strings;
using Credits.Services;
using Plugin.Share.Abstractions;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Position = Xamarin.Forms.Maps.Position;

namespace Credits.ViewModels
{
    public class PartnerDetailsViewModel : BasePageViewModel, INavigationAware
    {
        #region Fields

        private readonly INavigationService _navigationService;
        private readonly IMessagingService _messagingService;
        private readonly IUserDialogs _userDialogService;
        private readonly ICallService _callService;
        private readonly IMapService _mapService;
        private readonly ILocationService _locationService;
        private readonly IMapCoordinateService _mapCoordinateService;
        /// <summary>
        /// Used only by the address command; map loading resolves the same address through the
        /// location service instead.
        /// </summary>
        Geocoder _geoCoder;
        private List<Position> _RouteCoordinates;
        private IList<ImageSwitcherItemModel> _SwitcherItems;
        /// <summary>
        /// Both pin collections start empty and are filled with Add, so bindings made before
        /// loading see the same instances that later receive the pins.
        /// </summary>
        private ObservableRangeCollection<AddressPin> _RoutePins = new ObservableRangeCollection<AddressPin>();
        private ObservableRangeCollection<AddressPin> _ItemPosition = new ObservableRangeCollection<AddressPin>();


        private PartnerModel _PartnerModel;
        private string _Title;
        private string _Text;
        private string _MapOrganizationError;

        private bool _IsMapOrganizationError;
        private string _MapRouteError;

        private bool _IsMapRouteError;
        private bool _IsMapLoading;
        private bool _IsImageVisible = true;

        /// <summary>
        /// Starts at 1, the ID of the first tab built in InitSwitcher, so the image starts visible.
        /// </summary>
        private int _ActiveTab = 1;

        #endregion

        #region Constructor

        public PartnerDetailsViewModel(INavigationService navigationService,
                                            IMessagingService messagingService,
                                            IUserDialogs userDialogService,
                                            ICallService callService,
                                            IMapService mapService,
                                            ILocationService locationService,
                                            IMapCoordinateService mapCoordinateService)
        {
            _navigationService = navigationService;
            _messagingService = messagingService;
            _userDialogService = userDialogService;
            _callService = callService;
            _mapService = mapService;
            _locationService = locationService;
            _mapCoordinateService = mapCoordinateService;
            _geoCoder = new Xamarin.Forms.Maps.Geocoder();
        }
        #endregion

        #region Public Properties
        public ObservableRangeCollection<AddressPin> RoutePins
        {
            get
            {
                return _RoutePins;
            }
            set
            {
                SetProperty(ref _RoutePins, value);
            }
        }
        public List<Position> RouteCoordinates
        {
            get
            {
                return _RouteCoordinates;
            }
            set
            {
                SetProperty(ref _RouteCoordinates, value);
            }
        }
        public ObservableRangeCollection<AddressPin> ItemPosition
        {
            get
            {
                return _ItemPosition;
            }
            set
            {
                SetProperty(ref _ItemPosition, value);
            }
        }
        public IList<ImageSwitcherItemModel> SwitcherItems
        {
            get
            {
                return _SwitcherItems;
            }
            set
            {
                SetProperty(ref _SwitcherItems, value);
            }
        }

        public PartnerModel PartnerModel
        {
            get
            {
                return _PartnerModel;
            }
            set
            {
                SetProperty(ref _PartnerModel, value);
            }
        }

        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                SetProperty(ref _Title, value);
            }
        }
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                SetProperty(ref _Text, value);
            }
        }

        public string MapOrganizationError
        {
            get
            {
                return _MapOrganizationError;
            }
            set
            {
                SetProperty(ref _MapOrganizationError, value);
            }
        }

        public bool IsMapOrganizationError
        {
            get
            {
                return _IsMapOrganizationError;
            }
            set
            {
                SetProperty(ref _IsMapOrganizationError, value);
            }
        }
        public string MapRouteError
        {
            get
            {
                return _MapRouteError;
            }
            set
            {
                SetProperty(ref _MapRouteError, value);
            }
        }
        public bool IsMapRouteError
        {
            get
            {
                return _IsMapRouteError;
            }
            set
            {
                SetProperty(ref _IsMapRouteError, value);
            }
        }
        public bool IsMapLoading
        {
            get
            {
                return _IsMapLoading;
            }
            set
            {
                SetProperty(ref _IsMapLoading, value);
            }
        }

        public bool IsImageVisible
        {
            get
            {
                return _IsImageVisible;
            }
            set
            {
                SetProperty(ref _IsImageVisible, value);
            }
        }

        /// <summary>
        /// Every set also re-evaluates IsImageVisible, which changes only after the delay in
        /// UpdateImageVisibility.
        /// </summary>
        public int ActiveTab
        {
            get { return _ActiveTab; }
            set
            {
                SetProperty(ref _ActiveTab, value);
                UpdateImageVisibility();
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Each read of a command property here builds a new command object; nothing is cached in a
        /// field.
        /// </summary>
        public ICommand GoBackCommand
        {
            get { return SingleExecutionCommand.FromFunc(OnGoBackCommandAsync); }
        }

        public ICommand GoToWebSiteCommand
        {
            get { return SingleExecutionCommand.FromFunc(OnGoToWebSiteCommandAsync); }
        }

        public ICommand CallCommand
        {
            get { return SingleExecutionCommand.FromFunc(OnCallCommandAsync); }
        }

        public ICommand SendEmailCommand
        {
            get { return SingleExecutionCommand.FromFunc(OnSendEmailCommandAsync); }
        }

        public ICommand AddressCommand
        {
            get { return SingleExecutionCommand.FromFunc(OnAddressCommandAsync); }
        }
        #endregion

        #region Override Methods
        public void OnNavigatedFrom(NavigationParameters parameters)
        {
        }

        public void OnNavigatedTo(NavigationParameters parameters)
        {
        }
        /// <summary>
        /// Acts only when the caller passed a "PartnerModel" parameter, as PartnersViewModel does
        /// on item selection; without it the page keeps its empty state.
        /// </summary>
        public void OnNavigatingTo(NavigationParameters parameters)
        {
            if (!parameters.ContainsKey("PartnerModel"))
                return;

            PartnerModel partnerModel = parameters.GetValue<PartnerModel>("PartnerModel");
            // InitPartner starts map loading without awaiting it, so this returns while the
            // lookups still run and the map properties fill in later.
            InitPartner(partnerModel);
            InitSwitcher();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
        }
        #endregion

        #region Private

        /// <summary>
        /// Waits 150 ms and then reads the field as it is at that moment, so with quick tab changes
        /// every pending call applies the latest tab. Only tab 1 shows the image; for example,
        /// switching from 1 to 3 hides it 150 ms later.
        /// </summary>
        async void UpdateImageVisibility()
        {
            await Task.Delay(150);
            IsImageVisible = _ActiveTab == 1;
        }

        async Task OnAddressCommandAsync()
        {
            // Geocodes "City,Address1,HouseNumber", for example "Town,Main Street,5", and uses the
            // first match to open the external map; with no match it says the address wasn't found.
            var positions = new List<Position>(await _geoCoder.GetPositionsForAddressAsync(PartnerModel.Address.City + "," + PartnerModel.Address.Address1 + "," + PartnerModel.Address.HouseNumber));
            if (positions.Count == 0)
            {
                _userDialogService.Alert(Strings.MapOrganizationError, Strings.Alert, null);
                return;
            }

            // The list is non-empty here, so FirstOrDefault returns the first match; the
            // coordinates go to the map service as strings formatted with the current culture.
            await _mapCoordinateService.GoToMapByCoordinatesAsync(positions.FirstOrDefault().Latitude.ToString(), positions.FirstOrDefault().Longitude.ToString());
        }

        private async Task OnCallCommandAsync()
        {
            // Passes the partner's Index value as the number to call.
            await _callService.CallPhoneNumberAsync(PartnerModel.Index);
        }

        private async Task OnSendEmailCommandAsync()
        {
            await _messagingService.SendEmailAsync(PartnerModel.Email);
        }

        private async Task OnGoToWebSiteCommandAsync()
        {
            // The Uri constructor throws if WebSite is null or not an absolute URI, so the model
            // must hold a full address.
            Device.OpenUri(new Uri(PartnerModel.WebSite));
        }

        /// <summary>
        /// LoadingMap reads PartnerModel.Address, so the model has to be published before that
        /// call.
        /// </summary>
        private void InitPartner(PartnerModel model)
        {
            Title = model.Title;
            PartnerModel = model;
            LoadingMap();
        }

        /// <summary>
        /// Runs three stages, each needing the one before: the partner's location, then the current
        /// location, then the route. IsMapLoading stays true for the whole run and is cleared both
        /// on the early return and at the normal end.
        /// </summary>
        private async Task LoadingMap()
        {
            IsMapLoading = true;

            // The parts are joined with spaces, for example "Town Main Street 5"; a null wrapper
            // and a null Result both count as not found.
            var locationResult = await _locationService.GetLocationByStringAsync(PartnerModel.Address.City + " " + PartnerModel.Address.Address1 + " " + PartnerModel.Address.HouseNumber);
            var organizationLocation = locationResult?.Result;
            if (organizationLocation != null)
            {
                ItemPosition.Add(new AddressPin()
                {
                    Title = PartnerModel.Title,
                    Latitude = organizationLocation.Latitude,
                    Longitude = organizationLocation.Longitude
                });
            }
            else
            {
                // Without the partner's position no route can be built, so both the organization
                // and route areas get the same not-found message and the method stops.
                MapOrganizationError = Strings.MapOrganizationError;
                IsMapOrganizationError = true;
                MapRouteError = Strings.MapOrganizationError;
                IsMapRouteError = true;
                IsMapLoading = false;
                return;
            }

            // Reached only after the partner pin was added, so the organization map still works
            // when the current location or the route fails.
            var currentLocationResult = await _locationService.GetCurrentLocationAsync();
            var currentLocation = currentLocationResult?.Result;
            if (currentLocation != null)
            {
                // Asks for a driving route from the user's position to the partner's.
                var routesInfo = await _mapService.GetRouteAsync(new Position(currentLocation.Latitude, currentLocation.Longitude),
                                                                   new Position(organizationLocation.Latitude, organizationLocation.Longitude),
                                                                   NavigationModeEnum.CarMode);
                var routesCoordinates = routesInfo?.Result;
                if (routesCoordinates != null)
                {
                    // The route line and its two end pins, user first and partner second, are
                    // published only together.
                    RouteCoordinates = routesCoordinates;
                    RoutePins.Add(new AddressPin()
                    {
                        Title = Strings.YouHere,
                        Latitude = currentLocation.Latitude,
                        Longitude = currentLocation.Longitude
                    });
                    RoutePins.Add(new AddressPin()
                    {
                        Title = PartnerModel.Title,
                        Latitude = organizationLocation.Latitude,
                        Longitude = organizationLocation.Longitude
                    });
                }
                else
                {
                    // Both positions are known, but no route came back.
                    MapRouteError = Strings.MapRouteError;
                    IsMapRouteError = true;
                }
            }
            else
            {
                // The user's position could not be read, so no route is requested.
                MapRouteError = Strings.CurrentLocationError;
                IsMapRouteError = true;
            }

            IsMapLoading = false;
        }

        /// <summary>
        /// Builds the information, map and route tabs with IDs 1 to 3, each with separate inactive
        /// and active image names. ID 1 matches the default ActiveTab, the only value that shows
        /// the image.
        /// </summary>
        private void InitSwitcher()
        {
            var switcherItems = new List<ImageSwitcherItemModel>();
            switcherItems.Add(new ImageSwitcherItemModel()
            {
                Name = Strings.Information,
                InactiveImageSource = "ic_information_inactive",
                ActiveImageSource = "ic_information_inactive_copy",
                ID = 1
            });
            switcherItems.Add(new ImageSwitcherItemModel()
            {
                Name = Strings.ViewOnTheMap,
                InactiveImageSource = "ic_location",
                ActiveImageSource = "ic_location_copy",
                ID = 2
            });
            switcherItems.Add(new ImageSwitcherItemModel()
            {
                Name = Strings.MakeRoute,
                InactiveImageSource = "ic_route",
                ActiveImageSource = "ic_route_copy",
                ID = 3
            });
            SwitcherItems = switcherItems;
        }

        /// <summary>
        /// Back to the previous page
        /// </summary>
        private async Task OnGoBackCommandAsync()
        {
            await _navigationService.GoBackAsync();
        }
        #endregion
    }
}
