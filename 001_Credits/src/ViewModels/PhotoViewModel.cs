/*
 * Drives the photo screen. Choosing a photo uploads it, and the framed image URL returned by the
 * server becomes the displayed ImageSource. The share commands post that image to Facebook,
 * Twitter or Instagram. After each share a coin reward is fetched, and four seconds later it is
 * shown as congratulations text and the share state is set to done. On every appearance the
 * card-games flag is first set from LocalStorage.IsGameOver, then refreshed from the card manager,
 * which also writes the result back. The share handlers read _imageURL and ImageSource, which the
 * upload sets.
 */
#region Using Directives

using System;
using System.Windows.Input;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Forms;
using Prism.Navigation;
using Credits.Helpers;
using Credits.Services;
using Credits.Views;
using Credits.Services.Sharing;
using Credits.Models;
using Credits.Enums;
using Credits.Services.Coins;
using Credits.Services.SaveImage;

#endregion

namespace Credits.ViewModels {
    public class PhotoViewModel : BasePageViewModel {
        #region Services

        private INavigationService _navigationService;
        private ILocalStorage _localStorage;
        private IFacebookSharingService _facebookSharingService;
        private IInstagramSharingService _instagramSharingService;
        private ITwitterSharingService _twitterSharingService;
        private IPhotoService _photoService;
        private ICardManager _cardManager;
        private IPhotoRestService _photoRestService;
        private ISaveImageService _saveImageService;
        private ICoinsManagerService _coinsManagerService;

        #endregion

        #region Fields

        private bool _isNeedInitialization = true;
	    private string _photoImagePath;
	    /// <summary>
	    /// Holds the full framed image address from the last successful upload; Instagram sharing
	    /// saves a local copy from it, and the path of that copy goes into _photoImagePath.
	    /// </summary>
	    private string _imageURL;

		#endregion
		#region Properties

		private bool _IsGamesAvailable;
		public bool IsGamesAvailable { get { return _IsGamesAvailable; } set { SetProperty(ref _IsGamesAvailable, value); } }

		private bool _IsPhotoChosen;
		public bool IsPhotoChosen { get { return _IsPhotoChosen; } set { SetProperty(ref _IsPhotoChosen, value); } }

		private bool _IsVisibleSharing;
		public bool IsVisibleSharing { get { return _IsVisibleSharing; } set { SetProperty(ref _IsVisibleSharing, value); } }

		private ImageSource _ImageSource;
		public ImageSource ImageSource { get { return _ImageSource; } set { SetProperty(ref _ImageSource, value); } }

		private string _PhotoDate;
		public string PhotoDate { get { return _PhotoDate; } set { SetProperty(ref _PhotoDate, value); } }

	    private string _CongratulationsText;
	    public string CongratulationsText
	    {
	        get { return _CongratulationsText; }
	        set { SetProperty(ref _CongratulationsText, value); }
	    }

	    private EPhotoShareState _PhotoShareState;
	    public EPhotoShareState PhotoShareState
	    {
	        get { return _PhotoShareState; }
	        set { SetProperty(ref _PhotoShareState, value); }
	    }

	    /// <summary>
	    /// Holds a whole number despite the double type, since SharePhotoState assigns a truncated
	    /// int.
	    /// </summary>
	    private double _Coins;
	    public double Coins
	    {
	        get { return _Coins; } 
            set { SetProperty(ref _Coins, value); }
	    }

		#region Commands
		public ICommand CardGamesCommand => SingleExecutionCommand.FromFunc(OnCardGamesCommandAsync);
		public ICommand ProfileCommand => SingleExecutionCommand.FromFunc(OnProfileCommandAsync);
		public ICommand TakePhotoCommand => SingleExecutionCommand.FromFunc(OnTakePhotoAsync);

		public ICommand ShareFacebookCommand => SingleExecutionCommand.FromFunc(OnShareFBCommandAsync);
		public ICommand ShareTwitterCommand => SingleExecutionCommand.FromFunc(OnShareTwitterCommandAsync);
		public ICommand ShareInstagramCommand => SingleExecutionCommand.FromFunc(OnShareInstagramCommandAsync);
		#endregion

		#endregion

		#region Constructors

		public PhotoViewModel(INavigationService navigationService, ILocalStorage localStorage, ICoinsManagerService coinsManagerService,
			IFacebookSharingService facebookSharingService, ITwitterSharingService twitterSharingService,
			IInstagramSharingService instagramSharingService, IPhotoService photoService, ICardManager cardManager,
			IPhotoRestService photoRestService, ISaveImageService saveImageService) {
            _coinsManagerService = coinsManagerService;
			_navigationService = navigationService;
			_localStorage = localStorage;
			_facebookSharingService = facebookSharingService;
			_twitterSharingService = twitterSharingService;
			_instagramSharingService = instagramSharingService;
            _photoService = photoService;
            _cardManager = cardManager;
	        _photoRestService = photoRestService;
	        _saveImageService = saveImageService;
		}

		#endregion

		#region Overrides

		public override async void OnAppearing() {
			base.OnAppearing();

			// The stored flag sets the value right away; RefreshCardGamesState below then
			// overwrites it with the card manager's answer.
			if (LocalStorage.IsGameOver) {
				IsGamesAvailable = false;
			} else {
				IsGamesAvailable = true;
			}

		    await RefreshCardGamesState();
		}

		#endregion

		#region Command handlers
		private async Task OnCardGamesCommandAsync() {
			await _navigationService.NavigateAsync(nameof(CardGamesView));
		}

		private async Task OnProfileCommandAsync() {
			await _navigationService.NavigateAsync(nameof(ProfileView));
		}

		private async Task OnShareFBCommandAsync() {
			// Only Facebook checks for an image here: with none, the user is asked to take one,
			// and a confirmed answer runs the photo flow instead of sharing.
			if (ImageSource != null) {
				if (_facebookSharingService.IsFacebookAvailable)
				{
					await _facebookSharingService.ShareContentAsync("Credits", "#creditspas", ImageSource ?? "");
				    // SharePhotoState is async void, so this handler finishes before the coin
				    // reward and its four-second delay.
				    SharePhotoState(ESocialNetworkType.Facebook);
				}
				else
				{
					await UserDialogs.Instance.ConfirmAsync("No Facebook", "Could not share");
				}
			}
			else {
				if (await UserDialogs.Instance.ConfirmAsync("No photo for sharing", "Make a photo?")) await OnTakePhotoAsync();
			}
		}

		private async Task OnShareTwitterCommandAsync() {
			if (_twitterSharingService.IsTwitterAvailable)
			{
				await _twitterSharingService.ShareContentAsync("creditspas", ImageSource ?? "");
                SharePhotoState(ESocialNetworkType.Twitter);
            }
			else
			{
				await UserDialogs.Instance.ConfirmAsync("No twitter", "Could not share");
			}
		}

		private async Task OnShareInstagramCommandAsync() {
			if (_instagramSharingService.IsInstagramAvailable)
			{
			    // Without a URL from a successful upload there is nothing to save, so the share
			    // ends silently.
			    if (string.IsNullOrEmpty(_imageURL))
			    {
			        return;
			    }

                // The uploaded image is saved to a local file, and its path is handed to the
                // Instagram service together with the ImageSource.
                _photoImagePath = await _saveImageService.SaveImageAsync(_imageURL);

                await _instagramSharingService.ShareContentAsync("#creditspas", ImageSource ?? "", _photoImagePath ?? "");
			    SharePhotoState(ESocialNetworkType.Instagram);
			}
			else
			{
				await UserDialogs.Instance.ConfirmAsync("No instagram", "Could not share");
			}
		}

		private async Task OnTakePhotoAsync() {
			// Requests a 640 by 640 image; a null result leaves all state untouched.
			byte[] photoByteArray = await _photoService.ChoosePhotoAsync(640, 640);
			if (photoByteArray != null) {
				// Formats the date as day, full month name and 24-hour time, for example "05 March
				// 14:30"; the month name follows the current culture.
				PhotoDate = DateTime.Now.ToString("dd MMMM HH:mm");
				IsPhotoChosen = true;

				await SendPhotoToServerAsync(photoByteArray);
			}
		}

	    private async Task SendPhotoToServerAsync(byte[] photoByteArray)
	    {
	        try
	        {
	            using (UserDialogs.Instance.Loading())
	            {
	                // Set to ReadySharing before the upload, so the state resets even when the
	                // upload fails.
	                PhotoShareState = EPhotoShareState.ReadySharing;

	                if (photoByteArray != null)
	                {
	                    AOResult<PhotoModel> response = await _photoRestService.SendPhotoToServerAsync(photoByteArray);
	                    if (response.IsSuccess)
	                    {
	                        // A success response without a framed file URL falls through to the
	                        // failure handling below.
	                        if (!string.IsNullOrEmpty(response.Result?.FileUrlFramed))
	                        {
	                            // The relative path is appended to the host constant and every
	                            // "wwwroot/" is removed, so a path of "wwwroot/photos/a.png"
	                            // becomes the host followed by "photos/a.png".
	                            _imageURL = Constants.EVVIMEX_HOST_URL + response.Result.FileUrlFramed;
	                            _imageURL = _imageURL.Replace("wwwroot/", string.Empty);

	                            ImageSource = ImageSource.FromUri(new Uri(_imageURL));
	                            IsPhotoChosen = true;
	                            IsVisibleSharing = true;

	                            UserDialogs.Instance.Toast(Resources.Strings.Strings.Success);
	                            return;
	                        }
	                    }

	                    // Reached on an unsuccessful response or a missing URL; clears the image
	                    // and hides sharing.
	                    ImageSource = null;
	                    IsPhotoChosen = false;
	                    IsVisibleSharing = false;

	                    UserDialogs.Instance.Toast(Resources.Strings.Strings.Failed);
	                    return;
	                }

	                // Reached only for a null byte array, which OnTakePhotoAsync already filters
	                // out.
	                UserDialogs.Instance.Toast(Resources.Strings.Strings.Failed);
	            }
	        }
	        catch (Exception)
	        {
	            // Any exception, including an invalid address passed to new Uri, resets the same
	            // state as a failed response; the using block has already closed the loading
	            // dialog by this point.
	            ImageSource = null;
	            IsPhotoChosen = false;
	            IsVisibleSharing = false;

	            UserDialogs.Instance.Toast(Resources.Strings.Strings.Failed);
	        }
	    }

	    private async Task RefreshCardGamesState()
	    {
	        // The answer is stored as IsGameOver, so the next OnAppearing starts from it.
	        bool isGamesAvailable = await _cardManager.IsGamesAvailableAsync();

	        LocalStorage.IsGameOver = !isGamesAvailable;
	        IsGamesAvailable = isGamesAvailable;
	    }

	    private async void SharePhotoState(ESocialNetworkType currentSocial)
	    {
	        // A failed lookup still shows the congratulations, with zero coins.
	        AOResult<CoinsForSharingModel> coinsForSharing = await _coinsManagerService.GetCoinsForSharing(currentSocial);

	        if (coinsForSharing.IsSuccess)
	        {
	            // Casting to int drops any fraction, so an Amount of 12.7 becomes 12.
	            Coins = (int)coinsForSharing.Result.Amount;
	        }
	        else
	        {
	            Coins = 0;
	        }

            // The text and the DoneSharing state appear only after a fixed four-second wait.
            await Task.Delay(TimeSpan.FromSeconds(4));
            CongratulationsText = string.Format(Resources.Strings.Strings.YouReceivedCoinsFirstPart, ((int) Coins).ToString());
        
            PhotoShareState = EPhotoShareState.DoneSharing;
	    }
		#endregion
    }
}
