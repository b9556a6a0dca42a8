/*
 * Shows one top product and sends the user to its webshop entry. OnNavigatingTo takes the
 * TopProductModel passed under "CellModel", and InitProduct strips HTML from its title and
 * descriptions. The order command turns the cleaned title into a URL fragment and opens it in the
 * authorized web view under the "Url" parameter.
 */
using System;
using System.Linq;
using Credits.Services.ShoppingCart;
using System.Windows.Input;
using Credits.Models;
using Credits.Services;
using Credits.Enums;
using System.Threading.Tasks;
using Credits.ViewModels;
using Credits.Helpers;
using Prism.Navigation;
using Xamarin.Forms;
using Acr.UserDialogs;
namespace Credits.ViewModels
{
    public class TopDetailViewModel : BasePageViewModel, INavigationAware
    {
        #region Fields
        readonly INavigationService _navigationService;
        readonly IShoppingCartService _shoppingCartService;
        readonly ILocalStorage _localStorage;
        readonly IUserDialogs _userDialogs;
        TopProductModel _ProductModel;
        string _Title;
        string _Text;
        private ICommand _GoBackCommand;
        private ICommand _OrderCommand;
        #endregion

        #region Constructor
        public TopDetailViewModel(
                                  ILocalStorage localStorage,
                                  IShoppingCartService shoppingCartService,
                                  INavigationService navigationService,
                                  IUserDialogs userDialogs)
        {
            _localStorage = localStorage;
            _shoppingCartService = shoppingCartService;
            _navigationService = navigationService;
            _userDialogs = userDialogs;
        }
        #endregion

        #region Public Properties
        public TopProductModel ProductModel
        {
            get
            {
                return _ProductModel;
            }
            set
            {
                SetProperty(ref _ProductModel, value);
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

        #endregion

        #region Commands
        public ICommand GoBackCommand
        {
            get { return _GoBackCommand ?? (_GoBackCommand = SingleExecutionCommand.FromFunc(OnGoBackCommandAsync)); }
        }

        public ICommand OrderCommand
        {
            get { return _OrderCommand ?? (_OrderCommand = SingleExecutionCommand.FromFunc(OnOrderCommandAsync)); }
        }
        #endregion

        #region Overrides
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
            // Without a "CellModel" parameter nothing is set and ProductModel stays null.
            if (!parameters.ContainsKey("CellModel"))
                return;

            TopProductModel productModel = parameters.GetValue<TopProductModel>("CellModel");
            InitProduct(productModel);
        }


        #endregion

        #region Private

        async Task OnOrderCommandAsync()
        {
            NavigationParameters parameters = new NavigationParameters();
            // The model's Title, stripped of HTML in InitProduct, lowercased before cleaning.
            string clearUrl = CleanUrl(ProductModel.Title.ToLower());
            // The fragment follows "webshop#" on the base address constant; for example, the title
            // "Red Mug" gives "webshop#red-mug".
            string url = $"{Constants.CREDITSPAS_URL}webshop#" + clearUrl;
            parameters.Add("Url", url);
            await _navigationService.NavigateAsync("WebDetailsWithAutorizationView", parameters, false);
        }

        void InitProduct(TopProductModel model)
        {
            // Writes the cleaned title back onto the model as well as into Title; a null title
            // stays null through the ?. chain.
            Title = model.Title = model.Title?.StripHTML();
            // Each description first has that two-character sequence replaced by a plain space and
            // then loses its HTML; null descriptions pass through unchanged.
            model.Description = model.Description?.Replace("Â\u00A0", " ")?.StripHTML();
            model.LongDescription = model.LongDescription?.Replace("Â\u00A0", " ")?.StripHTML();
            ProductModel = model;
        }

        private async Task OnGoBackCommandAsync()
        {
            await _navigationService.GoBackAsync();
        }

        /// <summary>
        /// Keeps every character in the allowed set, maps 'û' to "u" and 'ø' to "o", and turns any
        /// other character into "-". Each input character yields exactly one output character, so
        /// the length is unchanged; for example, "café &amp; co" becomes "caf--&amp;-co".
        /// </summary>
        private string CleanUrl(string url)
        {
            var sb = new System.Text.StringBuilder();
            string allowed = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789-_~/?#[]@!$&'()*+,;=`";
            foreach (var c in url)
            {
                if (allowed.IndexOf(c) != -1)
                    sb.Append(c);
                else if (c == 'û')
                    sb.Append("u");
                else if (c == 'ø')
                    sb.Append("o");
                else
                    sb.Append("-");
            }
            return sb.ToString();
        }

        #endregion
    }
}
