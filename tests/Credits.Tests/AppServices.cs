using System;
using System.IO;
using System.Threading.Tasks;
using Credits.Models;
using Credits.Services;
using Plugin.Geolocator;
using Xunit;

// The app's settings, the device settings and its local data are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Credits.Tests
{
    /// <summary>
    /// Starts the stand-in backend once per run, points the app's URL settings and the device's
    /// geocoder at it, keeps the local data in a folder of this run, and joins the services as
    /// App.RegisterTypes does.
    /// </summary>
    public class AppServices
    {
        static AppServices()
        {
            var root = Api.ApiServer.Start();
            Constants.EVVIMEX_BASE_URL = root + "v1/";
            Constants.EVVIMEX_HOST_URL = root;
            Constants.GOOGLE_MAPS_URL = root;
            Environment.SetEnvironmentVariable("CREDITS_MAPS_URL", root);
            Environment.SetEnvironmentVariable("CREDITS_DATA_DIR", Path.Combine(Path.GetTempPath(), "credits-tests-" + Guid.NewGuid().ToString("N")));
        }

        public readonly IJsonService Json = new JsonService();
        public readonly ILocalStorage Storage;
        public readonly IRestService Rest;
        public readonly IAccountService Account;
        public readonly ILocationService Location;

        public AppServices()
        {
            Storage = new LocalStorage(Json);
            Rest = new RestService(Json, new DiskCacheService(Json));
            Account = new AccountService(Rest, Storage);
            Location = new LocationService(CrossGeolocator.Current);
            Environment.SetEnvironmentVariable("CREDITS_GPS", "52.37,4.89");
        }

        /// <summary>
        /// Signs up a new user as SignUpViewModel does (register, activate the card with the
        /// returned code, set the password) and signs in; returns the stored token.
        /// </summary>
        public async Task<AuthorizationTokenModel> SignUpAndInAsync(string password = "Secret-1")
        {
            var email = Guid.NewGuid().ToString("N") + "@mail.example";
            var created = (await Account.CreateNewUserAsync("Anna", email, password)).Result;
            Assert.True((await Account.CardActivationAsync(created.User.CardNumber, created.ActivationCode)).IsSuccess);
            Assert.True((await Account.ChangePasswordAsync(email, created.ActivationCode, password)).IsSuccess);
            var login = await Account.LoginAsync(email, password);
            Assert.True(login.IsSuccess);
            return login.Result;
        }
    }
}
