/*
 * Drives the running app through AppRun screen by screen, while setting up and checking state
 * directly against the backend API. Each test registers a new account through Api and may seed it
 * with a profile or redeemed stickers before launch. It then signs in, opens the profile, and
 * taps, types and waits on screens, counting the alerts AppRun records in Dialogs. Backend reads
 * through Api afterwards confirm what the screens saved or did not send. A sticker scan is
 * simulated by handing the scanner's renderer a session, and the log-out test relaunches on the
 * same data directory to check that the signed-out state persisted.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using Credits.Controls;
using Credits.Controls.Toolbars;
using Credits.Droid.Renderers;
using Credits.Resources.Strings;
using Credits.Services;
using Credits.Views;
using DraveLix.Android;
using DraveLix.Android.Recognition;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Credits.Tests
{
    /// <summary>
    /// The profile area (profile, edit, settings, support, cards, stickers, web pages, log out),
    /// reached from the Offers tab of a signed-in launch, through the app's screens.
    /// </summary>
    public class ProfileAreaTests
    {
        /// <summary>
        /// The alert text for a refused gift card, used by both gift-card tests to count refusals.
        /// </summary>
        private const string InvalidCard = "This card number or activation code is invalid";

        /// <summary>
        /// Calls the backend synchronously: a body, when given, is sent as JSON, and the account's
        /// token is sent as a bearer header. Every call must come back with isSuccess true, or the
        /// test fails with the backend's message, so callers only ever see the result part of the
        /// answer.
        /// </summary>
        private static JToken Api(HttpMethod method, string path, JToken account, object body = null)
        {
            using (var http = new HttpClient())
            {
                var request = new HttpRequestMessage(method, AppRun.ApiRoot + "v1/" + path);
                if (body != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                if (account != null)
                    request.Headers.Add("Authorization", "Bearer " + account["token"]);
                // Blocks on both tasks through Result; the reply is parsed as a JSON object, so a
                // reply that is not one throws here.
                var answer = JObject.Parse(http.SendAsync(request).Result.Content.ReadAsStringAsync().Result);
                Assert.True((bool)answer["isSuccess"], (string)answer["message"]);
                return answer["result"];
            }
        }

        /// <summary>
        /// Registers an account (its password is its activation code until changed), lets setUp
        /// fill it through the backend, signs in on SignInView and opens the profile.
        /// </summary>
        private static AppRun SignedInProfile(out JToken account, Action<JToken> setUp = null)
        {
            // Thirty-two hex digits from a new Guid make the address unique, so each test has an
            // account of its own and backend reads see only its data.
            var email = Guid.NewGuid().ToString("N") + "@mail.example";
            account = Api(HttpMethod.Post, "Account/register", null, new { FirstName = "Anna", Email = email });
            // Seeding runs before the app starts, so the profile's first load already shows it.
            setUp?.Invoke(account);
            var app = new AppRun();
            app.WaitForPage<SignInView>();
            app.Type(Strings.YourEmail, email);
            // The activation code returned by registration serves as the password.
            app.Type(Strings.Password, (string)account["activationCode"]);
            app.Tap(Strings.Next);
            app.WaitForPage<OffersView>();
            OpenProfile(app, account);
            return app;
        }

        /// <summary>
        /// Taps the tab's profile button and waits until the profile shows the card number.
        /// </summary>
        private static void OpenProfile(AppRun app, JToken account)
        {
            // The first right toolbar item on the offers bar opens the profile.
            app.Tap(app.Find<NavigationBar>().RightToolbarItems[0]);
            app.WaitForPage<ProfileView>();
            // Waiting for the card number makes later checks run against a loaded profile.
            app.WaitUntil(() => Shows(app, (string)account["barcode"]), "the profile's card number");
        }

        /// <summary>
        /// True only if every text is the exact Text of at least one Label; with no texts given it
        /// is true.
        /// </summary>
        private static bool Shows(AppRun app, params string[] texts) =>
            texts.All(t => app.All<Label>(l => l.Text == t).Count > 0);

        /// <summary>
        /// Opens the sticker scanner and hands its renderer a scan of the code, as the camera's scanner does once
        /// licensed (its licence server refuses this app's key, so the try begins here).
        /// </summary>
        private static void Scan(AppRun app, string code)
        {
            app.Tap(Strings.StickerButton);
            app.WaitForPage<StickerScanView>();
            // The renderer is fetched on the UI thread through AppRun.Ui, and DidScan is then
            // called with the fake session as a scan result.
            var renderer = (ScanContentViewRenderer)AppRun.Ui(() => Platform.GetRenderer(app.Find<ScanContentView>()));
            renderer.DidScan(new ScanSession { NewlyRecognizedCodes = new[] { new Barcode(code) } });
        }

        private class ScanSession : IScanSession
        {
            /// <summary>
            /// The only member the fake session fills; each simulated scan carries one code.
            /// </summary>
            public System.Collections.Generic.IList<Barcode> NewlyRecognizedCodes { get; set; }
        }

        /// <summary>
        /// Counts recorded alerts that end with the message. Dialogs keep every alert of the run,
        /// so callers compare against a running total.
        /// </summary>
        private static int Alerts(AppRun app, string message) => app.Dialogs.Count(d => d.StartsWith("[alert]") && d.EndsWith(message));

        [Fact]
        public void Profile_ShowsNameAddressCardNumberAndBalance_FromTheBackend()
        {
            // Seeded before launch: a full profile, plus one sticker redeemed through the backend
            // that should leave a balance of 10.
            var profile = new { FirstName = "Anna", LastName = "de Vries", Address = "Keizersgracht", HouseNumber = "412", ZipCode = "1016GC", City = "Amsterdam" };
            // The balance is formatted with N, as the profile shows it, so 10.0 reads as 10.00 in
            // a culture such as en-US.
            using (var app = SignedInProfile(out var account, a =>
            {
                Api(HttpMethod.Put, "profile", a, profile);
                Api(HttpMethod.Post, "Sticker/scan", a, new { Code = "STK-AMS-001", CardNumber = (string)a["barcode"] });
            }))
                app.WaitUntil(() => Shows(app, "Anna", "de Vries", "Keizersgracht", "412", "1016GC", "Amsterdam", string.Format("{0:N}", 10.0)), "the profile");
        }

        [Fact]
        public void EditProfile_IsSaved_AndTheProfileShowsTheSavedValues()
        {
            using (var app = SignedInProfile(out var account))
            {
                app.Tap(Strings.EditProfile);
                app.WaitForPage<EditProfileView>();
                // Waits for the loaded first name before typing, so typing starts on a filled-in
                // form.
                app.WaitUntil(() => ((Entry)app.Text(Strings.EnterYourName)).Text == "Anna", "the name");
                app.Type(Strings.EnterYourName, "Johanna");
                app.Type(Strings.EnterYourLastName, "Bakker");
                // Tapping the Male label selects it; the backend read below checks isMale.
                app.Tap(Strings.Male);
                app.Type(Strings.EnterYourAddress, "Prinsengracht");
                app.Type(Strings.EnterYourHouseNumber, "7");
                app.Type(Strings.EnterYourZipCode, "1015DT");
                app.Type(Strings.EnterYourCity, "Haarlem");
                app.Tap(Strings.SaveUpperCase);

                app.WaitForPage<ProfileView>();
                app.WaitUntil(() => Shows(app, "Johanna", "Bakker", Strings.Male, "Prinsengracht", "7", "1015DT", "Haarlem"), "the saved profile");
                // The saved values are read back from the backend in the order they were typed.
                var saved = Api(HttpMethod.Get, "profile", account);
                Assert.Equal(new[] { "Johanna", "Bakker", "Prinsengracht", "7", "1015DT", "Haarlem" },
                    new[] { "firstName", "lastName", "address", "houseNumber", "zipCode", "city" }.Select(f => (string)saved[f]));
                Assert.True((bool)saved["isMale"]);
            }
        }

        [Fact]
        public void EditProfile_EachEmptyField_GivesItsAlert_AndNothingIsSaved()
        {
            var fields = new[] { Strings.EnterYourName, Strings.EnterYourLastName, Strings.EnterYourAddress, Strings.EnterYourHouseNumber, Strings.EnterYourZipCode, Strings.EnterYourCity };
            using (var app = SignedInProfile(out var account))
            {
                app.Tap(Strings.EditProfile);
                app.WaitForPage<EditProfileView>();
                // Every field starts filled, so each pass below leaves exactly one field blank.
                foreach (var field in fields)
                    app.Type(field, "x");
                for (var i = 0; i < fields.Length; i++)
                {
                    // A single space must count as empty. The alert count grows by one per pass,
                    // so on the third field (i = 2) the wait needs 3 alerts. The field is refilled
                    // before the next one is blanked.
                    app.Type(fields[i], " ");
                    app.Tap(Strings.SaveUpperCase);
                    app.WaitUntil(() => Alerts(app, Strings.NotAllFieldsFilled) == i + 1, "the alert for " + fields[i]);
                    app.Type(fields[i], "x");
                }
                Assert.IsType<EditProfileView>(app.Page);
                // Registration set only the first name, so a null last name shows that no save
                // reached the backend.
                Assert.Null((string)Api(HttpMethod.Get, "profile", account)["lastName"]);
            }
        }

        [Fact]
        public void Settings_PickersUnlockInTurn_PagesOpenTheBrowser_LogOutGoesToSignUp()
        {
            using (var app = SignedInProfile(out _))
            {
                app.Tap(Strings.Settings);
                app.WaitForPage<SettingsView>();
                // The two pickers come with two cover boxes; a cover that is not input-transparent
                // blocks taps.
                var pickers = app.All<CustomPicker>();
                var covers = app.All<BoxView>();
                // Both covers start blocking. A choice in the first picker makes the first cover
                // transparent while the second still blocks, and a choice in the second picker
                // clears the second cover.
                Assert.False(AppRun.Ui(() => covers[0].InputTransparent || covers[1].InputTransparent));
                AppRun.Ui(() => pickers[0].SelectedIndex = 0);
                Assert.True(AppRun.Ui(() => covers[0].InputTransparent && !covers[1].InputTransparent));
                AppRun.Ui(() => pickers[1].SelectedIndex = 0);
                Assert.True(AppRun.Ui(() => covers[1].InputTransparent));

                // Only URIs opened from here on are compared, so earlier entries don't count.
                var opened = Platform.OpenedUris.Count;
                app.Tap(Strings.TermsAndConditions);
                app.Tap(Strings.PrivacyPolicy);
                app.Tap(Strings.AboutCreditsPas);
                app.WaitUntil(() => Platform.OpenedUris.Count == opened + 3, "the browser");
                // The three pages must open in the order tapped, each with its constant URL.
                Assert.Equal(new[] { Constants.TERMS_AND_CONDITIONS_URL, Constants.PRIVACY_POLICY_URL, Constants.ABOUT_APS_URL },
                    Platform.OpenedUris.Skip(opened).Select(u => u.ToString()));

                // On the settings screen the right toolbar item logs out and lands on SignUpView.
                app.Tap(app.Find<NavigationBar>().RightToolbarItems[0]);
                app.WaitForPage<SignUpView>();
            }
        }

        [Fact]
        public void ContactSupport_MessageReachesTheBackend_WithEmailAndSubjectInTheirFields_ThenCloses()
        {
            using (var app = SignedInProfile(out var account))
            {
                app.Tap(Strings.TitleContactUs);
                app.WaitForPage<ContactSupportView>();
                app.Type(Strings.Subject, "Card lost");
                app.Type(Strings.YourEmail, "anna@mail.example");
                // The message body is set on the Editor on the UI thread rather than typed.
                AppRun.Ui(() => app.Find<Editor>().Text = "Please block my card.");
                app.Tap(Strings.SendLetter);

                app.WaitForPage<ProfileView>();
                // Exactly one sent-mail alert; the backend keeps the subject in the title field.
                Assert.Equal(1, Alerts(app, Strings.EmailSend));
                var message = Api(HttpMethod.Get, "Support/messages", account).Single();
                Assert.Equal(new[] { "anna@mail.example", "Card lost", "Please block my card." },
                    new[] { "email", "title", "message" }.Select(f => (string)message[f]));
            }
        }

        [Fact]
        public void ContactSupport_EmptyFieldsAndInvalidEmail_GiveTheirAlerts_AndNothingIsSent()
        {
            using (var app = SignedInProfile(out var account))
            {
                app.Tap(Strings.TitleContactUs);
                app.WaitForPage<ContactSupportView>();
                var editor = app.Find<Editor>();
                // Fills all three inputs and taps send; every call adds to the same alert list.
                void Fill(string subject, string email, string text)
                {
                    app.Type(Strings.Subject, subject);
                    app.Type(Strings.YourEmail, email);
                    AppRun.Ui(() => editor.Text = text);
                    app.Tap(Strings.SendLetter);
                }

                // Each of the first three calls leaves one input empty, giving three not-filled
                // alerts. Then one address without a dot after the @ and one without an @ each
                // give the invalid e-mail alert.
                Fill("", "anna@mail.example", "Hello");
                Fill("Card lost", "", "Hello");
                Fill("Card lost", "anna@mail.example", "");
                app.WaitUntil(() => Alerts(app, Strings.NotAllFieldsFilled) == 3, "the empty-field alerts");
                Fill("Card lost", "anna@mail", "Hello");
                Fill("Card lost", "anna mail.example", "Hello");
                app.WaitUntil(() => Alerts(app, Strings.InvalidEmail) == 2, "the invalid e-mail alerts");
                Assert.IsType<ContactSupportView>(app.Page);
                // Nothing may reach the backend from any of the five attempts.
                Assert.Empty(Api(HttpMethod.Get, "Support/messages", account));
            }
        }

        [Fact]
        public void MyCard_ShowsTheCardNumber()
        {
            using (var app = SignedInProfile(out _))
            {
                app.Tap("My card");
                app.WaitForPage<UserCardView>();
                // The expected number comes from the app's own card service, resolved from its
                // container, with 0 as its argument.
                var number = App.Resolve<IUserCardService>().GetUserCardAsync(0).Result.Number;
                app.WaitUntil(() => Shows(app, Strings.CardNumber, number), "the card number");
            }
        }

        [Fact]
        public void AddGiftCard_ValidNumberAndCode_ReturnToTheProfile()
        {
            using (var app = SignedInProfile(out var account))
            {
                app.Tap("Add a gift card");
                app.WaitForPage<NewCardView>();
                // An 11-digit number and a 5-character code must be accepted: the app goes back to
                // the profile and shows no invalid-card alert.
                app.Type("Card number", "60012345678");
                app.Type("Activation code", "A1B2C");
                app.Tap("ADD");
                app.WaitForPage<ProfileView>();
                app.WaitUntil(() => Shows(app, (string)account["barcode"]), "the profile's card number");
                Assert.Equal(0, Alerts(app, InvalidCard));
            }
        }

        [Fact]
        public void AddGiftCard_ShortNumberOrCode_GivesItsAlert()
        {
            using (var app = SignedInProfile(out _))
            {
                app.Tap("Add a gift card");
                app.WaitForPage<NewCardView>();
                // Ten digits, then a four-character code, then both empty: each must give the
                // invalid-card alert, three in all, and the app must stay on the screen.
                foreach (var (number, code) in new[] { ("6001234567", "A1B2C"), ("60012345678", "A1B2"), ("", "") })
                {
                    app.Type("Card number", number);
                    app.Type("Activation code", code);
                    app.Tap("ADD");
                }
                app.WaitUntil(() => Alerts(app, InvalidCard) == 3, "the alerts");
                Assert.IsType<NewCardView>(app.Page);
            }
        }

        [Fact]
        public void ScanSticker_CodeGoesBackToTheProfile_IsRedeemed_AndTheCreditsAreShown()
        {
            using (var app = SignedInProfile(out var account))
            {
                // The scanned text is a URL carrying the code as its query; the test expects it to
                // be redeemed, with the credits alert followed by the offers tab.
                Scan(app, "https://stickers.example/s?STK-AMS-002");
                app.WaitUntil(() => Alerts(app, Strings.StickerCreditsAdded) == 1, "the credits alert");
                app.WaitForPage<OffersView>();
                // The profile is reopened to read the new balance of 15 for this new account.
                OpenProfile(app, account);
                app.WaitUntil(() => Shows(app, string.Format("{0:N}", 15.0)), "the new balance");
            }
        }

        [Fact]
        public void ScanSticker_AlreadyUsed_ShowsTheBackendsMessage()
        {
            // The sticker is redeemed through the backend before launch, so the scan in the app is
            // its second use.
            using (var app = SignedInProfile(out _, a => Api(HttpMethod.Post, "Sticker/scan", a, new { Code = "STK-UTR-003", CardNumber = (string)a["barcode"] })))
            {
                Scan(app, "STK-UTR-003");
                app.WaitUntil(() => Alerts(app, "This sticker has already been used") == 1, "the backend's message");
                // The app stays on the profile, still showing the balance of 20 from the first
                // redemption.
                Assert.IsType<ProfileView>(app.Page);
                Assert.True(Shows(app, string.Format("{0:N}", 20.0)));
            }
        }

        [Fact]
        public void TermsPrivacyAbout_FromTheProfile_OpenTheirWebPage_WithTitleAndUrl()
        {
            using (var app = SignedInProfile(out _))
            {
                // Each page must open in WebviewView with its title on the bar and its URL as the
                // source; the left toolbar item returns to the profile before the next page.
                foreach (var (title, url) in new[] { (Strings.TermsAndConditions, Constants.TERMS_AND_CONDITIONS_URL),
                    (Strings.PrivacyPolicy, Constants.PRIVACY_POLICY_URL), (Strings.AboutCreditsPas, Constants.ABOUT_APS_URL) })
                {
                    app.Tap(title);
                    app.WaitForPage<WebviewView>();
                    app.WaitUntil(() => app.Find<NavigationBar>().Title == title && (app.Find<WebView>().Source as UrlWebViewSource)?.Url == url, title);
                    app.Tap(app.Find<NavigationBar>().LeftToolbarItems[0]);
                    app.WaitForPage<ProfileView>();
                }
            }
        }

        [Fact]
        public void LogOut_FromTheProfile_ReturnsToSignIn_AndARelaunchStartsSignedOut()
        {
            string dataDir;
            using (var app = SignedInProfile(out _))
            {
                // The data directory is kept so that the relaunch below reuses the same stored
                // state.
                dataDir = app.DataDir;
                app.Tap(app.Find<NavigationBar>().RightToolbarItems[0]);
                app.WaitForPage<SignInView>();
            }
            // A new AppRun on that directory must start at sign-in, which shows the log-out was
            // stored.
            using (var app = new AppRun(dataDir))
                app.WaitForPage<SignInView>();
        }
    }
}
