/*
 * Drives sign-up and sign-in through the app's screens with AppRun, each test using a new address.
 * FillSignUp starts from SignInView, switches to sign-up and submits the form, and the tests then
 * wait for the page or alert that the backend's answer leads to. The main flow relaunches on the
 * same data directory to check that the signed-in state persists.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Credits.Resources.Strings;
using Credits.Views;
using Xamarin.Forms;
using Xunit;

namespace Credits.Tests
{
    /// <summary>
    /// The start, sign-up and sign-in, through the app's screens as MainActivity shows them.
    /// </summary>
    public class StartAndAccountViewTests
    {
        /// <summary>
        /// A new Guid in N form gives a new address on each call.
        /// </summary>
        private static string NewEmail() => Guid.NewGuid().ToString("N") + "@mail.example";

        private static void FillSignUp(AppRun app, string email, string password, string repeat)
        {
            // A signed-out launch opens on SignInView, and sign-up is reached from it.
            app.WaitForPage<SignInView>();
            app.Tap(Strings.SIGNUP);
            app.WaitForPage<SignUpView>();
            app.Type(Strings.Name, "Anna de Vries");
            app.Type(Strings.YourEmail, email);
            app.Type(Strings.Password, password);
            app.Type(Strings.RepeatPassword, repeat);
            app.Tap(Strings.Next);
        }

        [Fact]
        public void SignedOutStart_SignUp_SignIn_ShowsRootViewTabsWithData_AndTheNextStartIsSignedIn()
        {
            var email = NewEmail();
            string dataDir;
            using (var app = new AppRun())
            {
                dataDir = app.DataDir;
                FillSignUp(app, email, "Secret-1", "Secret-1");

                // The sign-up waits 15 s on purpose before activating the card.
                app.WaitForPage<SignInView>(60);
                // After sign-up the sign-in form must come back with the new address already
                // filled in.
                Assert.Equal(email, AppRun.Ui(() => ((Entry)app.Text(Strings.YourEmail)).Text));

                app.Type(Strings.Password, "Secret-1");
                app.Tap(Strings.Next);
                app.WaitForPage<OffersView>();
                // The offers page's parent is the tab host, whose four tabs must come in this
                // order.
                var root = AppRun.Ui(() => (RootView)app.Page.Parent);
                Assert.Equal(new[] { typeof(OffersView), typeof(TopView), typeof(PartnersView), typeof(PhotoView) },
                    AppRun.Ui(() => root.Children.Select(c => c.GetType()).ToArray()));

                // Each of the first three tabs must become current and show a list with at least
                // one non-empty label, which shows that data arrived.
                foreach (var tab in new[] { 0, 1, 2 })
                {
                    AppRun.Ui(() => root.CurrentPage = root.Children[tab]);
                    app.WaitUntil(() => app.Page == root.Children[tab] && app.All<ListView>().Any(l => app.All<Label>(t => !string.IsNullOrEmpty(t.Text), l).Count > 0),
                        root.Children[tab].GetType().Name + "'s list");
                }
                AppRun.Ui(() => root.CurrentPage = root.Children[3]);
                // The photo tab has no list; the welcome text, shown exactly once, identifies it.
                app.WaitUntil(() => app.Page is PhotoView && app.All<Label>(l => l.Text == Strings.WelcomeText).Count == 1, "the photo tab");
            }

            // Relaunching on the same data directory must go straight to offers, which shows the
            // sign-in was stored.
            using (var app = new AppRun(dataDir))
                app.WaitForPage<OffersView>();
        }

        [Fact]
        public async Task SignIn_WithWrongPassword_ShowsUserWasNotFound()
        {
            var email = NewEmail();
            using (var http = new HttpClient())
            {
                // The account is registered directly with a known password, without the sign-up
                // screen and its wait.
                var body = "{\"FirstName\":\"Anna\",\"Email\":\"" + email + "\",\"Password\":\"Secret-1\"}";
                var response = await http.PostAsync(AppRun.ApiRoot + "v1/Account/register", new StringContent(body, Encoding.UTF8, "application/json"));
                // Checks the raw JSON text, so it needs isSuccess written with no space after the
                // colon.
                Assert.Contains("\"isSuccess\":true", await response.Content.ReadAsStringAsync());
            }
            using (var app = new AppRun())
            {
                app.WaitForPage<SignInView>();
                app.Type(Strings.YourEmail, email);
                // A wrong password must give the not-found alert and leave the app on sign-in.
                app.Type(Strings.Password, "wrong");
                app.Tap(Strings.Next);
                app.WaitUntil(() => app.Dialogs.Any(d => d.Contains(Strings.UserWasNotFound)), "the alert");
                Assert.IsType<SignInView>(app.Page);
            }
        }

        [Fact]
        public void SignUp_WithoutAPassword_ShowsWhyTheBackendRefusedIt_AndStaysOnSignUp()
        {
            using (var app = new AppRun())
            {
                // Both passwords are empty and equal; the test expects the backend's refusal text
                // rather than a local alert.
                FillSignUp(app, NewEmail(), "", "");
                // The card is activated after the 15 s wait; setting the empty password is refused.
                app.WaitUntil(() => app.Dialogs.Any(d => d.Contains("A new password is required")), "the alert", 60);
                Assert.IsType<SignUpView>(app.Page);
            }
        }

        [Fact]
        public void SignUp_WithPasswordsThatDiffer_ShowsTheirAlert()
        {
            using (var app = new AppRun())
            {
                // Differing passwords must give the mismatch alert within the default wait and
                // keep the app on sign-up.
                FillSignUp(app, NewEmail(), "Secret-1", "Secret-2");
                app.WaitUntil(() => app.Dialogs.Any(d => d.Contains(Strings.PasswordDoNotMatch)), "the alert");
                Assert.IsType<SignUpView>(app.Page);
            }
        }
    }
}
