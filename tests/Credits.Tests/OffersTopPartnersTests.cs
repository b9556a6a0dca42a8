/*
 * Tests the Offers, Top and Partners tabs and their detail pages through the app's screens.
 * SignedIn registers over HTTP and signs in on the sign-in screen within the same launch; it
 * returns the AppRun, which the caller disposes. Device settings are environment variables
 * (CREDITS_GPS, CREDITS_MAPS_URL), changed with Set and restored in finally. Titles reads the
 * shown list, and Pull reloads it as a pull gesture would. CheckDetails holds the checks shared by
 * offer and partner details: description, pin, route and the intents from the contact fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Android.Content;
using Android.Gms.Maps;
using Credits.Controls;
using Credits.Droid.CustomRenderers;
using Credits.Models;
using Credits.Resources.Strings;
using Credits.ViewModels;
using Credits.Views;
using Newtonsoft.Json.Linq;
using Plugin.Messaging;
using Plugin.Share;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Credits.Tests
{
    /// <summary>
    /// The Offers, Top and Partners tabs and their detail pages, signed in, through the app's screens as
    /// MainActivity shows them; the device is near the seeded partners (52.37,4.89).
    /// </summary>
    public class OffersTopPartnersTests
    {
        /// <summary>
        /// The partners listed at the default position, in the Partners tab's order. The Offers tab
        /// lists all but two of them.
        /// </summary>
        private static readonly string[] AllPartners = { "Boekhandel Lindeboom", "Woonhuis Grachtzicht", "Eetcafé De Blauwe Reiger",
            "Fietsverhuur De Spaak", "Sauna Het Warme Bad", "Bakkerij Van Dalenhuizen", "Kaashuis Hollandse Glorie" };

        /// <summary>
        /// A launch signed in through the sign-in screen to a new account (its password is the activation code);
        /// setUp runs before the sign-in, when the device may still be changed.
        /// </summary>
        private static AppRun SignedIn(out string email, out string password, Action setUp = null)
        {
            email = Guid.NewGuid().ToString("N") + "@mail.example";
            using (var http = new HttpClient())
            {
                // Built by concatenation; the address is hex digits plus a fixed domain, so
                // nothing needs escaping.
                var body = new StringContent("{\"FirstName\":\"Anna\",\"Email\":\"" + email + "\"}", Encoding.UTF8, "application/json");
                var answer = http.PostAsync(AppRun.ApiRoot + "v1/Account/register", body).Result.Content.ReadAsStringAsync().Result;
                // The activation code is the password until it is changed.
                password = (string)JObject.Parse(answer)["result"]["activationCode"];
            }
            // No data folder, so this launch starts at sign-in.
            var app = new AppRun();
            app.WaitForPage<SignInView>();
            // Runs once the sign-in page shows but before signing in, so every load after sign-in
            // sees the change.
            setUp?.Invoke();
            app.Type(Strings.YourEmail, email);
            app.Type(Strings.Password, password);
            app.Tap(Strings.Next);
            app.WaitForPage<OffersView>();
            return app;
        }

        /// <summary>
        /// Sets a device setting; the action returned restores it.
        /// </summary>
        private static Action Set(string name, string value)
        {
            // Captured when Set is called. Restoring a null removes the variable again.
            var previous = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, value);
            return () => Environment.SetEnvironmentVariable(name, previous);
        }

        private static void OpenTab<T>(AppRun app, int index) where T : Page
        {
            // The page in front sits in a RootView. The index picks the tab: 1 is Top, 2 is
            // Partners.
            AppRun.Ui(() => { var root = (RootView)app.Page.Parent; root.CurrentPage = root.Children[index]; });
            app.WaitForPage<T>();
        }

        /// <summary>
        /// The first label of each row of the list shown.
        /// </summary>
        private static List<string> Titles(AppRun app) => app.All<ViewCell>().Select(c => app.All<Label>(within: c)[0].Text).ToList();

        /// <summary>
        /// Waits for the title to be listed, then finds the row bound to a PartnerModel with that
        /// title.
        /// </summary>
        private static ViewCell Row(AppRun app, string title)
        {
            app.WaitUntil(() => Titles(app).Contains(title), title);
            return app.Find<ViewCell>(c => (c.BindingContext as PartnerModel)?.Title == title);
        }

        /// <summary>
        /// Pulls the list down, as the touch screen does, and waits until it has reloaded.
        /// </summary>
        private static void Pull(AppRun app, Func<bool> reloaded)
        {
            var list = app.Find<ListView>();
            // The items shown before the pull.
            var shown = AppRun.Ui(() => list.ItemsSource);
            AppRun.Ui(() => ((IListViewController)list).SendRefreshing());
            // A new ItemsSource is what proves a reload, because the reloaded condition can hold
            // for the same items, as with the unchanged Top list.
            app.WaitUntil(() => list.ItemsSource != shown && !list.IsRefreshing && reloaded(), "the reloaded list");
        }

        /// <summary>
        /// What the map view on screen shows (drawn by MapViewRenderer).
        /// </summary>
        private static GoogleMap Drawn(AppRun app) => (Platform.GetRenderer(app.Find<CustomMap>()) as MapViewRenderer)?.Control.Map;

        /// <summary>
        /// The details page of the partner in front: the description through HtmlFormattedLabelRenderer; the map tab
        /// with the partner's pin at its geocoded address; the route tab with the route from the current position;
        /// then the phone number, e-mail, website and address reach the dialer, composer, browser and map app.
        /// </summary>
        private static void CheckDetails(AppRun app, PartnerModel partner, string description, string mapTab, string routeTab)
        {
            var html = app.Find<HtmlFormattedLabel>();
            // Compares the text the native label renderer received.
            app.WaitUntil(() => (Platform.GetRenderer(html) as LabelRenderer)?.Control.Text == description, "the description");

            // The maps show what was found when they are opened: the user waits for the address and the route.
            app.WaitUntil(() => !((dynamic)app.Page.BindingContext).IsMapLoading, "the address and the route");
            // The tab's text differs between offer and partner pages, so it is passed in.
            app.Tap(mapTab);
            app.WaitUntil(() => Drawn(app)?.Markers.Count == 1, "the partner's pin");
            var pin = AppRun.Ui(() => Drawn(app).Markers[0]);
            // The only marker carries the partner's title and coordinates.
            Assert.Equal((partner.Title, partner.Latitude, partner.Longitude), (pin.Title, pin.Position.Latitude, pin.Position.Longitude));

            app.Tap(routeTab);
            // One polyline and two markers: the start and the partner.
            app.WaitUntil(() => Drawn(app)?.Polylines.Count == 1 && Drawn(app).Markers.Count == 2, "the route");
            var route = AppRun.Ui(() => Drawn(app).Polylines[0].Points.ToList());
            // The route starts at the default position, rounded to 5 places, and ends at the
            // partner.
            Assert.Equal((52.37, 4.89), (Math.Round(route[0].Latitude, 5), Math.Round(route[0].Longitude, 5)));
            Assert.Equal((partner.Latitude, partner.Longitude), (Math.Round(route.Last().Latitude, 5), Math.Round(route.Last().Longitude, 5)));

            app.Tap(Strings.Information);
            // The count before the taps marks where this page's intents begin.
            var intents = Context.StartedIntents.Count;
            foreach (var text in new[] { partner.Index, partner.Email, partner.WebSite, partner.Street })
                app.Tap(text);
            // Three intents, not four: the e-mail goes through CrossMessaging instead.
            app.WaitUntil(() => Context.StartedIntents.Count == intents + 3, "the dialer, browser and map app");
            // In tap order: dialer, browser, map app. The geo URI is formatted invariantly, so it
            // uses a decimal point in any culture.
            Assert.Equal(new[] { "tel:" + partner.Index, new Uri(partner.WebSite).ToString(), FormattableString.Invariant($"geo:{partner.Latitude},{partner.Longitude}") },
                Context.StartedIntents.Skip(intents).Select(i => i.Data.ToString()));
            Assert.Equal(new Uri(partner.WebSite), Platform.OpenedUris.Last());
            Assert.Equal(partner.Email, CrossMessaging.Sent.Last());
        }

        /// <summary>
        /// Lists the nearby partners, pulls after moving to 50.85,5.69, where one partner remains,
        /// and opens it.
        /// </summary>
        [Fact]
        public void OffersTab_ListsNearbyPartnersWithADescription_PullReloadsForTheNewPosition_TapOpensOfferDetails()
        {
            using (var app = SignedIn(out _, out _))
            {
                app.WaitUntil(() => Titles(app).Count > 0, "the offers");
                // Compared after ordering, so the list's order does not matter here.
                Assert.Equal(AllPartners.Except(new[] { "Boekhandel Lindeboom", "Bakkerij Van Dalenhuizen" }).OrderBy(t => t), Titles(app).OrderBy(t => t));

                var restore = Set("CREDITS_GPS", "50.85,5.69");
                try
                {
                    // Inside try so the position is restored even if the wait fails.
                    Pull(app, () => Titles(app).SequenceEqual(new[] { "Reisbureau Zuiderzon" }));
                }
                finally
                {
                    restore();
                }
                // The only row left.
                app.Tap(app.Find<ViewCell>());
                app.WaitForPage<OfferDetailsView>();
                app.Text("Reisbureau Zuiderzon");
            }
        }

        [Fact]
        public void OfferDetails_ShowInformationPinAndRoute_CallMailWebsiteAddressAndShareReachTheDevice()
        {
            using (var app = SignedIn(out _, out _))
            {
                app.Tap(Row(app, "Woonhuis Grachtzicht"));
                app.WaitForPage<OfferDetailsView>();
                // The model is read from the page's binding context on the UI thread.
                var offer = AppRun.Ui(() => ((OfferDetailsViewModel)app.Page.BindingContext).OfferModel);
                CheckDetails(app, offer, offer.Description, "View on the map", "Make a route");

                app.Tap(Strings.Share);
                app.WaitUntil(() => CrossShare.Shared.LastOrDefault()?.Title == offer.Title, "the share sheet");
                // The share carries the description as text and the website as its URL.
                Assert.Equal((offer.Description, offer.WebSite), (CrossShare.Shared.Last().Text, CrossShare.Shared.Last().Url));
            }
        }

        [Fact]
        public void OfferDetails_WithoutAPositionFix_RouteTabShowsItsError_PinAndShareStillWork()
        {
            using (var app = SignedIn(out _, out _))
            {
                // The row is found while the position is still set, so the list has already
                // loaded.
                var row = Row(app, "Fietsverhuur De Spaak");
                var restore = Set("CREDITS_GPS", null);
                try
                {
                    app.Tap(row);
                    app.WaitForPage<OfferDetailsView>();
                    app.Tap("Make a route");
                    // Without a fix, only the route tab fails; the pin and the share still work
                    // below.
                    app.WaitUntil(() => app.All<Label>(l => l.Text == Strings.CurrentLocationError).Count == 1, "the route's error");
                    app.Tap("View on the map");
                    app.WaitUntil(() => Drawn(app)?.Markers.Count == 1, "the partner's pin");
                    app.Tap("Information");
                    app.Tap(Strings.Share);
                    app.WaitUntil(() => CrossShare.Shared.LastOrDefault()?.Title == "Fietsverhuur De Spaak", "the share sheet");
                }
                finally
                {
                    restore();
                }
            }
        }

        [Fact]
        public void TopTab_ListsTopProducts_PullReloads_TapOpensDetails_OrderOpensTheWebShopSignedIn()
        {
            using (var app = SignedIn(out var email, out _))
            {
                OpenTab<TopView>(app, 1);
                var products = new[] { "Stadsfiets Grachtenloper", "Koffiezetapparaat Ochtendgloren", "Weekendtas Zwerver", "Theedoos Polderbloem", "Regenjas Buienradar" };
                app.WaitUntil(() => Titles(app).SequenceEqual(products), "the top products");
                // Same products after the pull; Pull's ItemsSource check is what shows a reload.
                Pull(app, () => Titles(app).SequenceEqual(products));

                app.Tap(app.Find<ViewCell>());
                app.WaitForPage<TopDetailView>();
                // The bar's title and the heading, without the title's HTML.
                Assert.Equal(2, app.All<Label>(l => l.Text == products[0]).Count);

                app.Tap(Strings.Order);
                app.WaitForPage<WebDetailsWithAutorizationView>();
                // The page that loaded: its renderer answered the shop's sign-in with the stored e-mail and password.
                var web = app.Find<ExtendedWebView>();
                // is var page always matches, so the null check carries the test. The anchor names
                // the first product, and the title shows the stored e-mail.
                app.WaitUntil(() => (Platform.GetRenderer(web) as WebViewRenderer)?.Control is var page
                    && page?.Url == Constants.CREDITSPAS_URL + "webshop#stadsfiets-grachtenloper" && page.Title == "Web shop: " + email, "the web shop signed in");
            }
        }

        [Fact]
        public void PartnersTab_CategoryFilterListsItsPartnersOnly_NoneListsAll_PullReloads_TapOpensPartnerDetails()
        {
            using (var app = SignedIn(out _, out _))
            {
                OpenTab<PartnersView>(app, 2);
                app.WaitUntil(() => Titles(app).SequenceEqual(AllPartners), "the partners");

                // The filter bar shows the category; tapping it shows the categories, tapping one picks it, tapping it
                // again picks None. No Travel partner is in reach.
                void Pick(string shown, string category) =>
                    app.Tap(app.Find<Label>(l => l.Text == category && l.Parent.Parent is Grid, app.Find<DropDownListControl>(d => d.SelectedFilter == shown)));
                // Tapping the shown category opens the list; Pick then taps an entry in it.
                app.Tap(Strings.None);
                Pick(Strings.None, Strings.Shopping);
                // Only the two shopping partners remain.
                app.WaitUntil(() => Titles(app).SequenceEqual(new[] { "Boekhandel Lindeboom", "Kaashuis Hollandse Glorie" }), "the shops");
                app.Tap(Strings.Shopping);
                Pick(Strings.Shopping, Strings.Travel);
                app.WaitUntil(() => Titles(app).Count == 0, "no travel partner");
                app.Tap(Strings.Travel);
                // Picking the current category again falls back to None and lists everyone.
                Pick(Strings.Travel, Strings.Travel);
                app.WaitUntil(() => Titles(app).SequenceEqual(AllPartners) && app.Find<DropDownListControl>().SelectedFilter == Strings.None, "all partners");
                Pull(app, () => Titles(app).SequenceEqual(AllPartners));

                app.Tap(Row(app, "Woonhuis Grachtzicht"));
                app.WaitForPage<PartnerDetailsView>();
                var partner = AppRun.Ui(() => ((PartnerDetailsViewModel)app.Page.BindingContext).PartnerModel);
                // Partner details take this fixed description with a line break.
                CheckDetails(app, partner, "Interior shop by the canal.\nShow your card at the till.", Strings.ViewOnTheMap, Strings.MakeRoute);
                // Unlike offer details, partner details have no share button.
                Assert.Empty(app.All<Button>(b => b.Text == Strings.Share));
            }
        }

        [Fact]
        public void PartnersTab_AfterALoadWithoutAPositionFix_TapToRefreshReloads()
        {
            // Starts as a no-op, so finally works even if SignedIn throws before setUp runs.
            // Calling restore twice only sets the same value again.
            Action restore = () => { };
            try
            {
                using (var app = SignedIn(out _, out _, () => restore = Set("CREDITS_GPS", null)))
                {
                    OpenTab<PartnersView>(app, 2);
                    // Loaded without a fix, the list shows its no-results text.
                    app.WaitUntil(() => app.All<Label>(l => l.Text == Strings.NoResults).Count == 1, "no results");
                    restore();
                    // Refreshing after restoring the position lists every partner.
                    app.Tap(Strings.TapRefresh);
                    app.WaitUntil(() => Titles(app).SequenceEqual(AllPartners), "the partners");
                }
            }
            finally
            {
                restore();
            }
        }

        [Fact]
        public void PartnerDetails_WhenTheGeocoderFindsNoAddress_MapAndRouteTabsShowTheAddressError()
        {
            using (var app = SignedIn(out _, out _))
            {
                OpenTab<PartnersView>(app, 2);
                // Loaded before the geocoder URL is removed.
                app.WaitUntil(() => Titles(app).Count > 0, "the partners");
                var restore = Set("CREDITS_MAPS_URL", null);
                try
                {
                    app.Tap(app.Find<ViewCell>());
                    app.WaitForPage<PartnerDetailsView>();
                    foreach (var tab in new[] { Strings.ViewOnTheMap, Strings.MakeRoute })
                    {
                        app.Tap(tab);
                        // Each tab shows the address error once.
                        app.WaitUntil(() => app.All<Label>(l => l.Text == Strings.MapOrganizationError).Count == 1, tab + "'s error");
                    }

                    // The address tapped: no map app at 0,0, but the same error.
                    app.Tap(Strings.Information);
                    var intents = Context.StartedIntents.Count;
                    app.Tap(AppRun.Ui(() => ((PartnerDetailsViewModel)app.Page.BindingContext).PartnerModel.Street));
                    app.WaitUntil(() => app.Dialogs.Any(d => d.Contains(Strings.MapOrganizationError)), "the address's alert");
                    // No intent started.
                    Assert.Equal(intents, Context.StartedIntents.Count);
                }
                finally
                {
                    restore();
                }
            }
        }
    }
}
