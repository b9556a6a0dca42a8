/*
 * Backs the settings screen, with three location pickers, links to the terms, privacy and about
 * pages, logout, and back navigation. The constructor fills each picker list with a single entry.
 * The OnPropertyChanged override derives the save-button selection flags from the selected item
 * and its index. Logout signs out through the account service first and then replaces the
 * navigation stack with the sign-up page.
 */
#region Using Directives

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using System.Threading.Tasks;

using Acr.UserDialogs;
using Xamarin.Forms;
using Credits.Resources.Strings;
using Credits.Services;
using Prism.Navigation;
using Credits.Helpers;

#endregion

namespace Credits.ViewModels {
	public class SettingsViewModel : BaseViewModel {
	    #region Services

		private IAccountService _accountService;
	    private INavigationService _navigationService;

		#endregion

	    #region Properties

	    /// <summary>
	    /// InitPickerData replaces each list as a whole; items later added to the same List raise
	    /// no change notice for the view.
	    /// </summary>
	    private IList<string> _Countries;
	    public IList<string> Countries
	    {
	        get { return _Countries; }
	        set { SetProperty(ref _Countries, value); }
	    }

	    private IList<string> _Regions;
	    public IList<string> Regions
	    {
	        get { return _Regions; }
	        set { SetProperty(ref _Regions, value); }
	    }

	    private IList<string> _Areas;
	    public IList<string> Areas
	    {
	        get { return _Areas; }
	        set { SetProperty(ref _Areas, value); }
	    }


	    private string _SelectedCountry;
	    public string SelectedCountry
	    {
	        get { return _SelectedCountry; }
	        set { SetProperty(ref _SelectedCountry, value); }
	    }

	    private string _SelectedRegion;
	    public string SelectedRegion
	    {
	        get { return _SelectedRegion; }
	        set { SetProperty(ref _SelectedRegion, value); }
	    }

	    private string _SelectedArea;
	    public string SelectedArea
	    {
	        get { return _SelectedArea; }
	        set { SetProperty(ref _SelectedArea, value); }
	    }

        #region Dependencies for ButtonSave

	    /// <summary>
	    /// These flags become true when a selection is made, and nothing here sets them back to
	    /// false.
	    /// </summary>
	    private bool _IsSelectedCountry;

	    public bool IsSelectedCountry
	    {
	        get { return _IsSelectedCountry; }
	        set { SetProperty(ref _IsSelectedCountry, value); }
	    }

	    private bool _IsSelectedRegion;

	    public bool IsSelectedRegion
	    {
	        get { return _IsSelectedRegion; }
	        set { SetProperty(ref _IsSelectedRegion, value); }
	    }

	    /// <summary>
	    /// -1 means no picker item is selected; the indexes gate the flags in OnPropertyChanged.
	    /// </summary>
	    private int _SelectedCountryIndex = -1;

	    public int SelectedCountryIndex
	    {
	        get { return _SelectedCountryIndex; }
	        set { SetProperty(ref _SelectedCountryIndex, value); }
	    }

	    private int _SelectedRegionIndex = -1;

	    public int SelectedRegionIndex
	    {
	        get { return _SelectedRegionIndex; }
	        set { SetProperty(ref _SelectedRegionIndex, value); }
	    }

        #endregion
	    #region Commands

		public ICommand TermsAndConditionsCommand => SingleExecutionCommand.FromFunc(OnTermsAndConditionsCommandAsync);
		public ICommand PrivacyPolicyCommand => SingleExecutionCommand.FromFunc(OnPrivacyPolicyCommandAsync);
		public ICommand AboutCreditsCommand => SingleExecutionCommand.FromFunc(OnAboutCreditsCommandAsync);
		public ICommand LogoutCommand => SingleExecutionCommand.FromFunc(OnLogoutCommandAsync);
		public ICommand SaveLocationCommand => SingleExecutionCommand.FromFunc(OnSaveLocationCommandAsync);
		public ICommand GoBackCommand => SingleExecutionCommand.FromFunc(OnGoBackCommandAsync);

        #endregion

	    #endregion

	    #region Constructor

		public SettingsViewModel(INavigationService navigationService, IAccountService accountService) {
			_accountService = accountService;
	        _navigationService = navigationService;

		    InitPickerData();
		}

	    #endregion

	    #region Overrides

	    /// <summary>
	    /// Runs for every property change of this view model, including the ones it triggers
	    /// itself; setting IsSelectedCountry comes back here but matches neither name, so it does
	    /// not loop.
	    /// </summary>
	    protected override void OnPropertyChanged(PropertyChangedEventArgs e)
	    {
	        base.OnPropertyChanged(e);

	        if (e.PropertyName == "SelectedCountry")
	        {
	            // The flag is set only when the bound index also shows a real selection; if the
	            // item changes while the index is still -1, the flag stays false until the item
	            // changes again.
	            if (SelectedCountryIndex != -1)
	            {
	                IsSelectedCountry = true;
	            }
	        }
	        else if (e.PropertyName == "SelectedRegion")
	        {
	            if (SelectedRegionIndex != -1)
	            {
	                IsSelectedRegion = true;
	            }
	        }
	    }

	    #endregion

	    #region Command Handlers

	    private async Task OnGoBackCommandAsync()
        {
            await _navigationService.GoBackAsync();
        }

	    private async Task OnSaveLocationCommandAsync()
	    {
	    }

		private async Task OnTermsAndConditionsCommandAsync() {
			// Device.OpenUri hands the address to the platform to open outside the app; the page
			// stays where it is.
			Device.OpenUri(new System.Uri(Constants.TERMS_AND_CONDITIONS_URL));
		}

		private async Task OnPrivacyPolicyCommandAsync() {
			Device.OpenUri(new System.Uri(Constants.PRIVACY_POLICY_URL));
		}

		private async Task OnAboutCreditsCommandAsync() {
			Device.OpenUri(new System.Uri(Constants.ABOUT_APS_URL));
		}

		private async Task OnLogoutCommandAsync() {
			// Logout is awaited before navigating, so the sign-up page opens only after sign-out
			// completes.
			await _accountService.LogoutAsync();

            // The leading slash makes Prism reset the stack to the sign-up page, so Back cannot
            // return to settings.
            await _navigationService.NavigateAsync("/SignUpView");
		}

		#endregion

	    /// <summary>
	    /// Called once from the constructor; each list holds one entry until something replaces it.
	    /// </summary>
	    private void InitPickerData()
	    {
	        Countries = new List<string>();
	        Regions = new List<string>();
	        Areas = new List<string>();

            Countries.Add("Netherland");
            Regions.Add("Amsterdam");
            Areas.Add("Amsterdam");
	    }
	    
	}
}
