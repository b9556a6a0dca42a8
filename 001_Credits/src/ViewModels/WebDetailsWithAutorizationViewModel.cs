/*
 * Prepares a web page that needs sign-in. When navigation starts, it loads the stored email and
 * password from local storage into UserName and Password. It also takes the address from a "Url"
 * parameter if one was passed.
 */
#region Using Directives

using System;
using System.Windows.Input;
using System.Threading.Tasks;

using Xamarin.Forms;
using Prism.Navigation;
using Credits.Helpers;
using Credits.Services;
	
#endregion

namespace Credits.ViewModels
{
	public class WebDetailsWithAutorizationViewModel : BasePageViewModel, INavigatingAware
	{
		#region Services

		private readonly INavigationService _navigationService;
		private readonly ILocalStorage _localStorage;

		#endregion

		#region Fields
		#endregion

		#region Properties

		private string _Url;
		public string Url
		{
			get { return _Url; }
			set { SetProperty(ref _Url, value); }
		}

		private string _UserName;
		public string UserName
		{
			get { return _UserName; }
			set { SetProperty(ref _UserName, value); }
		}

		private string _Password;
		public string Password
		{
			get { return _Password; }
			set { SetProperty(ref _Password, value); }
		}

		private ICommand _GoBackCommand;
		/// <summary>
		/// Created on first read and cached, so the view binds one instance.
		/// </summary>
		public ICommand GoBackCommand => _GoBackCommand ??
		                                 (_GoBackCommand = SingleExecutionCommand.FromFunc(OnGoBackCommandAsync));

		#endregion

		#region Constructors

		public WebDetailsWithAutorizationViewModel(INavigationService navigationService, ILocalStorage localStorage)
		{
			_navigationService = navigationService;
			_localStorage = localStorage;
		}

		#endregion

		#region Overrides

		public async void OnNavigatingTo(NavigationParameters parameters)
		{
		    // OnNavigatingTo is async void, so navigation goes on while these reads run; the
		    // credentials and Url are set only after both reads finish.
		    UserName = await _localStorage.GetObjectAsync<string>(Constants.StorageKeys.USER_EMAIL);
		    Password = await _localStorage.GetObjectAsync<string>(Constants.StorageKeys.USER_PASSWORD);

		    // Without this key, Url keeps its previous value, which is null on a new instance.
		    if (parameters.ContainsKey("Url"))
		    {
		       Url = parameters.GetValue<string>("Url");
		    }
		}

		#endregion

		#region Command handlers

		private async Task OnGoBackCommandAsync()
		{
			await _navigationService.GoBackAsync();
		}
		#endregion

	
	}
}
