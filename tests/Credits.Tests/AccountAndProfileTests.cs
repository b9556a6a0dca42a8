/*
 * Checks the account and profile flow through AppServices. Sign-up and sign-in store the token,
 * barcode, password and e-mail, and sign-out removes them. A wrong password or activation code
 * comes back as a failed result, not an exception. A saved profile reads back with the card number
 * from sign-in. xUnit builds a new class instance, and so a new AppServices, for each test.
 */
using System.Threading.Tasks;
using Credits.Models;
using Credits.Services;
using Xunit;

namespace Credits.Tests
{
    public class AccountAndProfileTests
    {
        private readonly AppServices _app = new AppServices();

        [Fact]
        public async Task SignUp_ThenSignIn_StoresCredentials_AndSignOutClearsThem()
        {
            // Signing out first lets the signed-out check hold even if storage still has an
            // earlier session.
            await _app.Account.LogoutAsync();
            Assert.False(await _app.Account.IsAuthorizedAsync());

            var token = await _app.SignUpAndInAsync("Secret-1");

            Assert.True(await _app.Account.IsAuthorizedAsync());
            var stored = await _app.Storage.GetObjectAsync<AuthorizationTokenModel>(Constants.StorageKeys.AUTH_TOKEN);
            Assert.Equal(token.Token, stored.Token);
            Assert.False(string.IsNullOrEmpty(stored.Barcode));
            Assert.Equal("Secret-1", await _app.Storage.GetObjectAsync<string>(Constants.StorageKeys.USER_PASSWORD));
            Assert.EndsWith("@mail.example", await _app.Storage.GetObjectAsync<string>(Constants.StorageKeys.USER_EMAIL));

            await _app.Account.LogoutAsync();
            Assert.False(await _app.Account.IsAuthorizedAsync());
            Assert.Null(await _app.Storage.GetObjectAsync<string>(Constants.StorageKeys.USER_EMAIL));
            // A key that was never stored reads back as false, the default for bool, instead of
            // throwing.
            Assert.False(await _app.Storage.GetObjectAsync<bool>(Constants.StorageKeys.IS_NEED_GAME_TUTORIAL + "-never-stored"));
        }

        [Fact]
        public async Task WrongPassword_AndUnknownActivationCode_AreFailuresWithoutException()
        {
            var token = await _app.SignUpAndInAsync("Secret-1");
            var email = await _app.Storage.GetObjectAsync<string>(Constants.StorageKeys.USER_EMAIL);

            var login = await _app.Account.LoginAsync(email, "wrong");
            Assert.False(login.IsSuccess);
            Assert.Null(login.Exception);
            // A wrong password is reported with the same message as an unknown user.
            Assert.Equal("User was not found", login.Message);

            // The barcode comes from the sign-in token, so only the code is wrong here.
            var activation = await _app.Account.CardActivationAsync(token.Barcode, "not-the-code");
            Assert.False(activation.IsSuccess);
            Assert.Null(activation.Exception);
        }

        [Fact]
        public async Task Profile_IsSaved_AndReadBackWithTheCardNumber()
        {
            var token = await _app.SignUpAndInAsync();
            // Built on the app's own rest client and storage, the ones the sign-in just used.
            var users = new UserService(_app.Rest, _app.Storage);

            var saved = await users.UpdateUserProfileInfoAsync(new UserModel
            {
                FirstName = "Anna", LastName = "de Vries", IsMale = false,
                Address = "Keizersgracht", HouseNumber = "412", ZipCode = "1016GD", City = "Amsterdam"
            });
            Assert.True(saved.IsSuccess);

            var profile = (await users.GetUserProfileInfoAsync()).Result;
            Assert.Equal("de Vries", profile.LastName);
            Assert.Equal("1016GD", profile.ZipCode);
            // The card number was not among the saved fields, so it must come from the account
            // made at sign-up.
            Assert.Equal(token.Barcode, profile.CardNumber);
        }
    }
}
