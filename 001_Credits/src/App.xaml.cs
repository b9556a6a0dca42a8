/*
 * Starts the Prism/Xamarin.Forms app. It sets the Scandit license, configures the shared barcode
 * picker and shows an empty placeholder page. RegisterTypes puts one shared instance of each
 * service into the Unity container and maps page names to view types. OnInitialized asks the
 * registered account service whether the user is signed in and navigates to the matching first
 * page. The static Resolve helper gives code without constructor injection access to that same
 * container.
 */
using System;

using Acr.UserDialogs;

using Credits.Controls;
using Credits.Converters;
using Credits.Resources.Strings;
using Credits.Services;
using Credits.Services.Coins;
using Credits.Services.ContactSupport;
using Credits.Services.Sharing;
using Credits.Services.SaveImage;
using Credits.Services.ShoppingCart;
using Credits.Views;

using Unity;

using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;

using Prism.Navigation;
using Prism.Unity;
using Prism.Unity.Navigation;

using Scandit.BarcodePicker.Unified;
using Scandit.BarcodePicker.Unified.Abstractions;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Maps;
using Credits.Services.Sticker;

namespace Credits
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class App : PrismApplication
	{
		/// <summary>
		/// Casts Current with "as", so if Current is not an App the cast yields null and the call
		/// throws a NullReferenceException instead of a cast error.
		/// </summary>
		public static T Resolve<T>()
		{
			return (Current as App).Container.Resolve<T>();
		}

		/// <summary>
		/// Passes null as the platform initializer, so no platform-specific registrations come from
		/// here; the platform services used later are fetched through DependencyService in
		/// RegisterTypes.
		/// </summary>
		public App() : base(null)
		{
			// Assigned before InitSettings, which is the first code here to touch
			// ScanditService.BarcodePicker.
			ScanditService.ScanditLicense.AppKey = Constants.SCANDIT_KEY;

			// InitSettings is async void, so the constructor continues without waiting for the
			// scan settings to be applied.
			InitSettings();

			// Keeps MainPage non-null until OnInitialized navigates to a real page.
			MainPage = new ContentPage();
		}

		/// <summary>
		/// Starts from the picker's default scan settings, enables each listed symbology on them,
		/// then applies the result back to the same picker that RegisterTypes places in the
		/// container.
		/// </summary>
		private async void InitSettings()
		{
			var barcodePicker = ScanditService.BarcodePicker;
			barcodePicker.CancelButtonText = "X";
			var settings = barcodePicker.GetDefaultScanSettings();

			Symbology[] symbologies = {
				Symbology.Qr,
				Symbology.Ean13,
				Symbology.Upce,
				Symbology.Ean8,
				Symbology.Upca,
				Symbology.Qr,
				Symbology.DataMatrix,
			};

			foreach (var symbology in symbologies)
			{
				settings.EnableSymbology(symbology, true);
			}

			// Control returns to the caller at this await, so scanning could start before these
			// settings are in effect.
			await barcodePicker.ApplySettingsAsync(settings);
		}

		protected override async void OnInitialized()
		{
			// Loads the XAML resources before navigating, so the first page can use them.
			InitializeComponent();

			var accountService = Container.Resolve<IAccountService>();

			// Decides the start page from the stored authorization state, with no network call
			// made in this method.
			if (await accountService.IsAuthorizedAsync())
			{
				// The absolute URI replaces the whole stack and shows RootView inside the
				// NavigationPage registered as "Nav".
				await NavigationService.NavigateAsync("/Nav/RootView");
			}
			else
			{
				// A signed-out user gets SignInView as the root page, with no NavigationPage
				// around it.
				await NavigationService.NavigateAsync("/SignInView", useModalNavigation: false);
			}
		}

		/// <summary>
		/// Each service is built once with Container.Resolve and registered as an instance, so
		/// every consumer shares that one object. Unity builds it at that point, so any interface
		/// its constructor asks for must already be registered higher in this list. Reordering
		/// these lines can therefore break resolution.
		/// </summary>
		protected override void RegisterTypes()
		{
			Container.RegisterInstance<INavigationService>(Container.Resolve<UnityPageNavigationService>());
			Container.RegisterInstance<IUserDialogs>(UserDialogs.Instance);
			Container.RegisterInstance<IJsonService>(Container.Resolve<JsonService>());
			Container.RegisterInstance<ILocalStorage>(Container.Resolve<LocalStorage>());
			Container.RegisterInstance<IShoppingCartService>(Container.Resolve<ShoppingCartService>());
			Container.RegisterInstance<IDiskCacheService>(Container.Resolve<DiskCacheService>());
			Container.RegisterInstance<IRestService>(Container.Resolve<RestService>());
			Container.RegisterInstance<ICardManager>(Container.Resolve<CardManager>());
			Container.RegisterInstance<IAccountService>(Container.Resolve<AccountService>());
			Container.RegisterInstance<IOffersService>(Container.Resolve<OffersService_mock>());
			Container.RegisterInstance<IUserService>(Container.Resolve<UserService>());
			Container.RegisterInstance<IUserCardService>(Container.Resolve<UserCardService>());
			Container.RegisterInstance<ICultureService>(DependencyService.Get<ICultureService>());
			Container.RegisterInstance<ILayoutsConstraints>(DependencyService.Get<ILayoutsConstraints>());
			Container.RegisterInstance<ITopProductService>(Container.Resolve<TopProductsService_mock>());
			// Registers the geolocator plugin's shared instance, which LocationService can then
			// receive through the container.
			Container.RegisterInstance<IGeolocator>(CrossGeolocator.Current);
			Container.RegisterInstance<ILocationService>(Container.Resolve<LocationService>());
			Container.RegisterInstance<IPartnersService>(Container.Resolve<PartnersService>());
			Container.RegisterInstance<IContactSupportService>(Container.Resolve<ContactSupportService>());
			Container.RegisterInstance<IResizeImage>(DependencyService.Get<IResizeImage>());
			Container.RegisterInstance<IPhotoService>(Container.Resolve<PhotoService>());
			Container.RegisterInstance<IPhotoRestService>(Container.Resolve<PhotoRestService>());
			Container.RegisterInstance<IFacebookSharingService>(DependencyService.Get<IFacebookSharingService>());
			Container.RegisterInstance<ITwitterSharingService>(DependencyService.Get<ITwitterSharingService>());
			Container.RegisterInstance<IInstagramSharingService>(DependencyService.Get<IInstagramSharingService>());
			Container.RegisterInstance<ISaveImageService>(DependencyService.Get<ISaveImageService>());
			Container.RegisterInstance<ICoinsManagerService>(Container.Resolve<CoinsManagerService>());
			Container.RegisterInstance<IMessagingService>(Container.Resolve<MessagingService>());
			Container.RegisterInstance<ICallService>(DependencyService.Get<ICallService>());
			Container.RegisterInstance<ICrossSharingService>(Container.Resolve<CrossSharingService>());
			Container.RegisterInstance<ICrossSharingService>(Container.Resolve<CrossSharingService>());


			Container.RegisterInstance<IMapService>(Container.Resolve<MapService>());
			Container.RegisterInstance<IMapCoordinateService>(DependencyService.Get<IMapCoordinateService>());
			Container.RegisterInstance<IStickerService>(Container.Resolve<StickerService>());

			// Registered under the compile-time type of ScanditService.BarcodePicker, and it is
			// the same picker that InitSettings configures.
			Container.RegisterInstance(ScanditService.BarcodePicker);

			// The "Nav" key is the first segment of the "/Nav/RootView" URI used in OnInitialized.
			Container.RegisterTypeForNavigation<Xamarin.Forms.NavigationPage>("Nav");

			// Each page is keyed by its class name, and these keys are the segments used in
			// navigation URIs such as "RootView" and "SignInView".
			Container.RegisterTypeForNavigation<Credits.Views.TopView>(nameof(TopView));
			Container.RegisterTypeForNavigation<Credits.Views.PhotoView>(nameof(PhotoView));
			Container.RegisterTypeForNavigation<Credits.Views.RootView>(nameof(RootView));
			Container.RegisterTypeForNavigation<Credits.Views.OffersView>(nameof(OffersView));
			Container.RegisterTypeForNavigation<Credits.Views.OfferDetailsView>(nameof(OfferDetailsView));
			Container.RegisterTypeForNavigation<Credits.Views.SignUpView>(nameof(SignUpView));
			Container.RegisterTypeForNavigation<Credits.Views.SignInView>(nameof(SignInView));
			Container.RegisterTypeForNavigation<Credits.Views.OffersView>(nameof(OffersView));
			Container.RegisterTypeForNavigation<Credits.Views.ProfileView>(nameof(ProfileView));
			Container.RegisterTypeForNavigation<Credits.Views.UserCardView>(nameof(UserCardView));
			Container.RegisterTypeForNavigation<Credits.Views.NewCardView>(nameof(NewCardView));
			Container.RegisterTypeForNavigation<Credits.Views.CardGamesView>(nameof(CardGamesView));
			Container.RegisterTypeForNavigation<Credits.Views.TopDetailView>(nameof(TopDetailView));
			Container.RegisterTypeForNavigation<Credits.Views.PartnerDetailsView>(nameof(PartnerDetailsView));
			Container.RegisterTypeForNavigation<Credits.Views.ContactSupportView>(nameof(ContactSupportView));
			Container.RegisterTypeForNavigation<Credits.Views.EditProfileView>(nameof(EditProfileView));
			Container.RegisterTypeForNavigation<Credits.Views.SettingsView>(nameof(SettingsView));
			Container.RegisterTypeForNavigation<Credits.Views.WebviewView>(nameof(WebviewView));
			Container.RegisterTypeForNavigation<Credits.Views.WebDetailsWithAutorizationView>(nameof(WebDetailsWithAutorizationView));
			Container.RegisterTypeForNavigation<Credits.Views.StickerScanView>(nameof(StickerScanView));
		}

		protected override void OnStart()
		{
			// Handle when your app starts
		}

		protected override void OnSleep()
		{
			// Handle when your app sleeps
		}

		protected override void OnResume()
		{
			// Handle when your app resumes
		}
	}
}
