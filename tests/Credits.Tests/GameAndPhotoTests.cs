/*
 * Tests the card game and the photo tab by driving the app's screens. Each test first makes a new
 * account with SignedIn, which registers through Call, signs in on a first launch and returns that
 * launch's data folder and the account's token. The test then starts a second AppRun on that
 * folder, so it opens already signed in on the Offers tab. Call is also used on its own, to set up
 * server state (answered cards) and to check it (balance, next card, availability). Seed and Deck
 * give the expected card order, credits and share coins. OnPhotoTab sets CREDITS_PHOTO and
 * CREDITS_APPS around a launch and restores them afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Credits.Controls;
using Credits.Enums;
using Credits.Models;
using Credits.Resources.Strings;
using Credits.Services;
using Credits.Views;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SkiaSharp;
using Unity;
using Xamarin.Forms;
using Xunit;

namespace Credits.Tests
{
    /// <summary>
    /// The card game and the photo tab, from a signed-in launch, through the app's screens as MainActivity shows them.
    /// </summary>
    public class GameAndPhotoTests
    {
        /// <summary>
        /// Read once per process from seed.json beside the test binary. The tests compare what the
        /// screens and the server show against it, so it has to describe the same data the backend
        /// at AppRun.ApiRoot serves.
        /// </summary>
        private static readonly JObject Seed = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")));

        /// <summary>
        /// The deck's cards in order. Index i in ShowsCard and in the answer loops means the i-th
        /// element here.
        /// </summary>
        private static readonly JArray Deck = (JArray)Seed["deck"]["cards"];

        private static string Question(int index) => (string)Deck[index]["questionText"];

        /// <summary>
        /// Makes a blocking call to a v1 endpoint with a bearer token: GET when body is null,
        /// otherwise POST with body as JSON. The answer's isSuccess must be true, and the server's
        /// message becomes the assertion text if it is not. Returns only the answer's result.
        /// </summary>
        private static JToken Call(string path, string token, object body = null)
        {
            using (var http = new HttpClient())
            {
                // With a null token, as for register, the header holds only the scheme.
                http.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                var response = body == null ? http.GetAsync(AppRun.ApiRoot + "v1/" + path).Result
                    : http.PostAsync(AppRun.ApiRoot + "v1/" + path, new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")).Result;
                // The answer is parsed whatever the HTTP status is; only isSuccess decides pass or
                // fail.
                var answer = JObject.Parse(response.Content.ReadAsStringAsync().Result);
                Assert.True((bool)answer["isSuccess"], (string)answer["message"]);
                return answer["result"];
            }
        }

        /// <summary>
        /// A new account (its password is the activation code until changed), signed in through the sign-in screen;
        /// its local data, for a signed-in launch, and its token.
        /// </summary>
        private static (string DataDir, string Token) SignedIn()
        {
            // A new address on every call, so no two tests share an account, its card progress or
            // its balance.
            var email = Guid.NewGuid().ToString("N") + "@mail.example";
            // Registers without a token. The result carries the activationCode typed below and the
            // token that is returned.
            var account = Call("Account/register", null, new { FirstName = "Anna", Email = email });
            // A launch without a data folder opens on the sign-in screen. Its DataDir is what lets
            // later launches start signed in.
            using (var app = new AppRun())
            {
                app.WaitForPage<SignInView>();
                app.Type(Strings.YourEmail, email);
                app.Type(Strings.Password, (string)account["activationCode"]);
                app.Tap(Strings.Next);
                app.WaitForPage<OffersView>();
                // The tuple is built before the using block disposes the launch.
                return (app.DataDir, (string)account["token"]);
            }
        }

        /// <summary>
        /// Only images with a file source can match; URI images give null and are skipped.
        /// </summary>
        private static Image Icon(AppRun app, string name) => app.Find<Image>(i => (i.Source as FileImageSource)?.File == name);

        /// <summary>
        /// The tab's games button, once it shows the games (un)available.
        /// </summary>
        private static Image GamesButton(AppRun app, bool available)
        {
            // Spelled exactly as the image files are named, so the comparison must keep this
            // spelling.
            var name = available ? "ic_games_avaliable" : "ic_games_inavaliable";
            // Waits until exactly one image with that file shows, then returns it.
            app.WaitUntil(() => app.All<Image>(i => (i.Source as FileImageSource)?.File == name).Count == 1, name);
            return Icon(app, name);
        }

        private static void WaitForText(AppRun app, string text) => app.WaitUntil(() => app.All<Label>(l => l.Text == text).Count > 0, "\"" + text + "\"");

        /// <summary>
        /// Taps the games button of the tab in front; the tutorial, when it shows, is swiped away as it asks.
        /// </summary>
        private static void OpenGame(AppRun app, bool tutorial)
        {
            // Only usable while games are available. When none are left, the test taps
            // GamesButton(app, false) itself.
            app.Tap(GamesButton(app, true));
            app.WaitForPage<CardGamesView>();
            if (tutorial)
            {
                WaitForText(app, Strings.GameTryItNow);
                // The overlay is swiped by 120, which is enough to dismiss it.
                app.Swipe(app.Find<GameTutorialOverlay>(), 120);
            }
            // Runs in both cases. With tutorial false, the wait only passes if no overlay is
            // showing.
            app.WaitUntil(() => app.All<GameTutorialOverlay>().Count == 0, "the tutorial gone");
        }

        /// <summary>
        /// Waits until the one card ready to swipe is the deck's card at the index, showing the question.
        /// </summary>
        private static void ShowsCard(AppRun app, int index, string question = null) => app.WaitUntil(() =>
            app.All<CardView>(c => c.ViewState == ECardViewState.ContentUploaded).Select(c => ((CardModel)c.BindingContext).CardId + c.CardQuestion)
                .SequenceEqual(new[] { (int)Deck[index]["cardId"] + (question ?? Question(index)) }), "card " + index);

        /// <summary>
        /// Answers two cards in opposite directions, leaves the game, and reopens it from the Top
        /// tab. The tutorial must not return, and the game must resume at card 2.
        /// </summary>
        [Fact]
        public void CardGame_TutorialSwipedAway_EachSwipeSendsItsAnswerAndShowsTheNextCard_TutorialStaysAway()
        {
            var (dataDir, token) = SignedIn();
            // The second launch uses the signed-in data folder and opens on Offers.
            using (var app = new AppRun(dataDir))
            {
                app.WaitForPage<OffersView>();
                OpenGame(app, tutorial: true);
                ShowsCard(app, 0);
                // A positive and a negative distance give opposite answers. Each ShowsCard checks
                // that only the next deck card is ready to swipe.
                app.Swipe(app.Find<CardStackView>(), 200);
                ShowsCard(app, 1);
                app.Swipe(app.Find<CardStackView>(), -200);
                ShowsCard(app, 2);

                app.Tap(Icon(app, "ic_arrow_back"));
                // OffersView sits in a RootView. Children[1] is the tab that holds TopView, as the
                // next wait confirms.
                var root = (RootView)app.WaitForPage<OffersView>().Parent;
                AppRun.Ui(() => root.CurrentPage = root.Children[1]);
                app.WaitForPage<TopView>();
                OpenGame(app, tutorial: false);
                // Card 2 again, because both answers were kept.
                ShowsCard(app, 2);
            }
            // After the launch ends, the server's next card is deck card 2, which shows both
            // swipes reached the backend.
            Assert.Equal((int)Deck[2]["cardId"], (int)Call("Cards/initial", token)["cardId"]);
        }

        [Fact]
        public void CardGame_FinalCardShowsTheCredits_ThenNoGamesAreLeft_UntilResetAllGames()
        {
            // Example: with five cards, the loop answers indices 0 to 3 through the API, so the
            // app opens on card 4, the final one.
            var (dataDir, token) = SignedIn();
            for (var i = 0; i < Deck.Count - 1; i++)
                Call("Cards/answer", token, new { CardId = (int)Deck[i]["cardId"], Answer = 1 });
            var credits = (int)Seed["deck"]["credits"];
            using (var app = new AppRun(dataDir))
            {
                app.WaitForPage<OffersView>();
                // The tutorial still shows here, because answers sent through Call do not dismiss
                // it.
                OpenGame(app, tutorial: true);
                ShowsCard(app, Deck.Count - 1);
                app.Swipe(app.Find<CardStackView>(), -200);
                WaitForText(app, Strings.Congratulations);
                WaitForText(app, string.Format(Strings.YouReceivedCreditsAfterGame, credits));
                // Polls the server balance until it equals the deck's credits.
                app.WaitUntil(() => Task.Run(() => (double)Call("Coins/balance", token)["balanceDetails"]["amount"]).Result == credits, "the credits added");

                app.Tap(Icon(app, "ic_arrow_back"));
                app.WaitForPage<OffersView>();
                // After the final card, the button shows the unavailable image.
                app.Tap(GamesButton(app, false));
                app.WaitForPage<CardGamesView>();
                // The tutorial overlay shows on the empty game too, and is swiped without waiting
                // for its text.
                app.Swipe(app.Find<GameTutorialOverlay>(), 120);
                WaitForText(app, Strings.NowThereAreNo);
                WaitForText(app, Strings.AvailableGames);

                // Reset all games: two quick taps on the bar's right corner, then the confirm.
                var reset = app.Find<ClickableContentView>(c => c.Content is BoxView);
                app.Tap(reset);
                app.Tap(reset);
                // No tap answers the confirm here. The next wait, for Cards/available to become
                // true, is what shows the reset was accepted.
                app.WaitUntil(() => app.Dialogs.Contains("[confirm] Reset all games?"), "the confirm");
                app.WaitUntil(() => Task.Run(() => (bool)Call("Cards/available", token)).Result, "the games reset");
                app.Tap(Icon(app, "ic_arrow_back"));
                app.WaitForPage<OffersView>();
                // After the reset the tutorial shows again, and the game starts over at card 0.
                OpenGame(app, tutorial: true);
                ShowsCard(app, 0);
            }
        }

        /// <summary>
        /// The backend's cards, the first two without their question.
        /// </summary>
        private sealed class WithoutQuestions : ICardManager
        {
            /// <summary>
            /// Every call is forwarded to this manager; only the returned cards are changed.
            /// </summary>
            private readonly ICardManager _cards;

            public WithoutQuestions(ICardManager cards) => _cards = cards;

            /// <summary>
            /// Sets Question to null on cards whose SerialNumberInDeckCards is 2 or less. The test
            /// expects deck indices 0 and 1 blank and index 2 with its question. A null Result
            /// makes the lifted comparison false, so nothing is touched.
            /// </summary>
            private static AOResult<CardModel> Strip(AOResult<CardModel> card)
            {
                if (card.Result?.SerialNumberInDeckCards <= 2)
                    card.Result.Question = null;
                return card;
            }

            /// <summary>
            /// Both calls that return a card go through Strip, so every card the game receives is
            /// filtered.
            /// </summary>
            public async Task<AOResult<CardModel>> GetInitialCardAsync() => Strip(await _cards.GetInitialCardAsync());

            public async Task<AOResult<CardModel>> SetCardAnswerAsync(int id, EPreferences result) => Strip(await _cards.SetCardAnswerAsync(id, result));

            /// <summary>
            /// Availability and reset pass through unchanged.
            /// </summary>
            public Task<bool> IsGamesAvailableAsync() => _cards.IsGamesAvailableAsync();

            public Task<AOResult<bool>> ResetGamesAsync() => _cards.ResetGamesAsync();
        }

        /// <summary>
        /// Swaps the card manager after sign-in and before the game opens, so the game page uses
        /// the wrapper.
        /// </summary>
        [Fact]
        public void CardGame_CardsWithoutQuestion_ShowBlankAndSwipeOn()
        {
            using (var app = new AppRun(SignedIn().DataDir))
            {
                app.WaitForPage<OffersView>();
                AppRun.Ui(() =>
                {
                    var container = ((App)Application.Current).Container;
                    // The original is resolved before the wrapper is registered. Resolving
                    // afterwards would give back the wrapper itself.
                    container.RegisterInstance<ICardManager>(new WithoutQuestions(container.Resolve<ICardManager>()));
                });
                OpenGame(app, tutorial: true);
                // A card without a question is expected to show an empty string.
                ShowsCard(app, 0, "");
                app.Swipe(app.Find<CardStackView>(), 200);
                ShowsCard(app, 1, "");
                app.Swipe(app.Find<CardStackView>(), 200);
                ShowsCard(app, 2);
            }
        }

        /// <summary>
        /// A landscape JPEG, red left and blue right, whose EXIF orientation is 6 (turn 90° clockwise to show).
        /// </summary>
        private static string PhotoFile()
        {
            byte[] jpeg;
            // 1280 x 960, all red, then the right half (x from 640, width 640) painted blue.
            using (var bitmap = new SKBitmap(1280, 960))
            using (var canvas = new SKCanvas(bitmap))
            using (var blue = new SKPaint { Color = SKColors.Blue })
            {
                canvas.Clear(SKColors.Red);
                canvas.DrawRect(640, 0, 640, 960, blue);
                // Encoded at quality 90.
                jpeg = bitmap.Encode(SKEncodedImageFormat.Jpeg, 90).ToArray();
            }
            // APP1 "Exif": big-endian TIFF header, IFD0 with one entry, Orientation (0x0112) SHORT = 6.
            var exif = new byte[] { 0xFF, 0xE1, 0, 34, 0x45, 0x78, 0x69, 0x66, 0, 0, 0x4D, 0x4D, 0, 42, 0, 0, 0, 8,
                0, 1, 0x01, 0x12, 0, 3, 0, 0, 0, 1, 0, 6, 0, 0, 0, 0, 0, 0 };
            var path = Path.Combine(Path.GetTempPath(), "credits-photo-" + Guid.NewGuid().ToString("N") + ".jpg");
            // The Exif segment goes right after the 2-byte start-of-image marker, before the
            // encoder's own segments.
            File.WriteAllBytes(path, jpeg.Take(2).Concat(exif).Concat(jpeg.Skip(2)).ToArray());
            return path;
        }

        /// <summary>
        /// Runs the test on the photo tab of a signed-in launch with the device's picture and installed apps set.
        /// </summary>
        private static void OnPhotoTab(string photo, string apps, Action<AppRun> test, string apiRoot = null)
        {
            // Signs in before the variables change, so the first launch sees the previous device
            // settings.
            var dataDir = SignedIn().DataDir;
            // The previous values are restored in finally, so later tests see the same device even
            // if this one fails.
            var previous = (Environment.GetEnvironmentVariable("CREDITS_PHOTO"), Environment.GetEnvironmentVariable("CREDITS_APPS"));
            Environment.SetEnvironmentVariable("CREDITS_PHOTO", photo);
            Environment.SetEnvironmentVariable("CREDITS_APPS", apps);
            try
            {
                // A null apiRoot means AppRun's usual backend. The refusal test passes a freshly
                // started one.
                using (var app = new AppRun(dataDir, apiRoot))
                {
                    var root = (RootView)app.WaitForPage<OffersView>().Parent;
                    // Children[3] is the photo tab.
                    AppRun.Ui(() => root.CurrentPage = root.Children[3]);
                    app.WaitForPage<PhotoView>();
                    // The welcome text shows until a photo has been accepted.
                    WaitForText(app, Strings.WelcomeText);
                    test(app);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("CREDITS_PHOTO", previous.Item1);
                Environment.SetEnvironmentVariable("CREDITS_APPS", previous.Item2);
            }
        }

        /// <summary>
        /// The first tap runs with CREDITS_PHOTO null, like a cancelled pick. The second uses the
        /// file and checks the framed result from the server, then each share.
        /// </summary>
        [Fact]
        public void Photo_CancelledPickChangesNothing_ChosenIsScaledTurnedUploadedAndShownFramed_EachShareStartsItsAppAndShowsItsCoins()
        {
            var photo = PhotoFile();
            OnPhotoTab(null, "com.facebook.katana,com.twitter.android,com.instagram.android", app =>
            {
                app.Tap(Strings.MakePhoto);
                // A cancelled pick raises no dialog at all and leaves the welcome text in place.
                Assert.Empty(app.Dialogs);
                Assert.Single(app.All<Label>(l => l.Text == Strings.WelcomeText));

                Environment.SetEnvironmentVariable("CREDITS_PHOTO", photo);
                app.Tap(Strings.MakePhoto);
                // The framed photo shows as a URI image, loaded from the server.
                app.WaitUntil(() => app.All<Image>(i => i.Source is UriImageSource).Count == 1, "the framed photo");
                var url = AppRun.Ui(() => ((UriImageSource)app.Find<Image>(i => i.Source is UriImageSource).Source).Uri);
                Assert.Contains("[toast] Success", app.Dialogs);
                using (var http = new HttpClient())
                using (var framed = SKBitmap.Decode(http.GetByteArrayAsync(url).Result))
                {
                    // 640 x 480 when scaled, then turned upright, inside the frame.
                    Assert.InRange(framed.Width, 481, 640);
                    // Trace: 1280 x 960 scales to 640 x 480, and orientation 6 turns it to 480 x
                    // 640. The frame adds 1 to 160 pixels in each direction.
                    Assert.InRange(framed.Height, 641, 800);
                    // A clockwise turn moves the red left half to the top, so the upper third is
                    // red and the lower third blue.
                    Assert.Equal(SKColors.Red, framed.GetPixel(framed.Width / 2, framed.Height / 3), new ColorClose());
                    Assert.Equal(SKColors.Blue, framed.GetPixel(framed.Width / 2, framed.Height * 2 / 3), new ColorClose());
                }

                // Each entry holds the icon file, the seed's shareCoins key and the expected
                // package. The second network has no package and gets a text extra instead of the
                // image stream.
                var shares = new[] { ("facebook", "fb", "com.facebook.katana"), ("twitter", "tw", null), ("instagram", "inst", "com.instagram.android") };
                foreach (var (icon, network, package) in shares)
                {
                    int started;
                    // The intent list is read under a lock on itself. Skip(started).Single() then
                    // requires exactly one new intent per tap.
                    lock (Context.StartedIntents) started = Context.StartedIntents.Count;
                    app.Tap(Icon(app, icon));
                    WaitForText(app, string.Format(Strings.YouReceivedCoinsFirstPart, (int)Seed["shareCoins"][network]));
                    Intent share;
                    lock (Context.StartedIntents) share = Context.StartedIntents.Skip(started).Single();
                    Assert.Equal(Intent.ActionSend, share.Action);
                    Assert.Equal(package, share.Package);
                    Assert.True(share.Extras.ContainsKey(package == null ? Intent.ExtraText : Intent.ExtraStream), share.ToString());
                }
            });
        }

        private sealed class ColorClose : System.Collections.Generic.IEqualityComparer<SKColor>
        {
            /// <summary>
            /// Each channel may differ by less than 40, which absorbs JPEG loss around pure red and
            /// blue.
            /// </summary>
            public bool Equals(SKColor a, SKColor b) => Math.Abs(a.Red - b.Red) < 40 && Math.Abs(a.Green - b.Green) < 40 && Math.Abs(a.Blue - b.Blue) < 40;

            /// <summary>
            /// A constant hash lets Equals alone decide.
            /// </summary>
            public int GetHashCode(SKColor c) => 0;
        }

        [Fact]
        public void Photo_SharedToAppsNotInstalled_GivesEachItsAlert()
        {
            // An empty apps list means none of the three apps is installed.
            OnPhotoTab(PhotoFile(), "", app =>
            {
                app.Tap(Strings.MakePhoto);
                app.WaitUntil(() => app.Dialogs.Contains("[toast] Success"), "the photo");
                int started;
                lock (Context.StartedIntents) started = Context.StartedIntents.Count;
                foreach (var (icon, alert) in new[] { ("facebook", "No Facebook"), ("twitter", "No twitter"), ("instagram", "No instagram") })
                {
                    app.Tap(Icon(app, icon));
                    app.WaitUntil(() => app.Dialogs.Any(d => d.Contains(alert)), alert);
                }
                // No intent started, and no coins were awarded.
                lock (Context.StartedIntents) Assert.Equal(started, Context.StartedIntents.Count);
                Assert.Empty(app.All<Label>(l => l.Text == Strings.Congratulations));
            });
        }

        [Fact]
        public void Photo_TheServerRefuses_IsNotShownNorShared()
        {
            // A backend restarted since the sign-in knows no session, so it refuses the upload.
            OnPhotoTab(PhotoFile(), "com.twitter.android", app =>
            {
                app.Tap(Strings.MakePhoto);
                app.WaitUntil(() => app.Dialogs.Contains("[toast] Failed"), "the failure");
                // Neither the photo nor the installed app's share icon shows.
                Assert.Empty(app.All<Image>(i => i.Source is UriImageSource || (i.Source as FileImageSource)?.File == "twitter"));
                Assert.Single(app.All<Label>(l => l.Text == Strings.WelcomeText));
            }, Api.ApiServer.Start());
        }
    }
}
