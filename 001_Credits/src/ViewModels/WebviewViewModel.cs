/*
 * Sets up a web view page from navigation parameters. An optional "title" sets PageTitle, and
 * "url" sets Url, which falls back to the base site constant when the key is missing or its value
 * is null.
 */
#region Using Directives

using System.Windows.Input;
using System.Threading.Tasks;

using Xamarin.Forms;
using Prism.Navigation;

using Credits.Helpers;
	
#endregion

namespace Credits.ViewModels
{
	public class WebviewViewModel : BasePageViewModel, INavigationAware
	{
		#region Services

		private readonly INavigationService _navigationService;	

		#endregion

		#region Fields
		#endregion

		#region Properties

        private ICommand _BackCommand;
		/// <summary>
		/// Created once and cached; OnBackCommand returns the navigation task directly instead of
		/// awaiting it.
		/// </summary>
		public ICommand BackCommand => _BackCommand ??
                                                   (_BackCommand = SingleExecutionCommand.FromFunc(OnBackCommand));

		private string _PageTitle;
		public string PageTitle
		{
			get { return _PageTitle; }
			set { SetProperty(ref _PageTitle, value); }
		}

		private string _Url;
		public string Url
		{
			get { return _Url; }
			set { SetProperty(ref _Url, value); }
		}

		#endregion

		#region Constructors

		public WebviewViewModel(INavigationService navigationService)
		{
			_navigationService = navigationService;
		}

		#endregion

		#region Overrides

		public void OnNavigatedFrom(NavigationParameters parameters) { }

		public void OnNavigatedTo(NavigationParameters parameters) { }

		public async void OnNavigatingTo(NavigationParameters parameters)
		{
			if (parameters.ContainsKey("title"))
			{
                PageTitle = parameters.GetValue<string>("title");
			}

			if (parameters.ContainsKey("url"))
			{
				// An empty string is kept as is; only a null value or a missing key gives the base
				// address.
				Url = parameters.GetValue<string>("url") ?? Constants.BASE_CREDITS_URL;
			}
			else
			{
				Url = Constants.BASE_CREDITS_URL;
			}
		}

		#endregion

		#region Command handlers

		private Task OnBackCommand()
		{
            return _navigationService.GoBackAsync();
		}

		#endregion


	}
}
