/*
 * Checks the partner, top-product, route and address lookups, with each test building its services
 * from its own AppServices. The partner lookups share that AppServices' Rest, Storage and
 * Location, so the position Location reports decides which partners come back and in what order.
 * The route test uses a MapService of its own instead.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Credits.Services;
using Xunit;
using MapPosition = Xamarin.Forms.Maps.Position;

namespace Credits.Tests
{
    public class PartnersAndMapTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every test, so each test gets its own
        /// AppServices.
        /// </summary>
        private readonly AppServices _app = new AppServices();

        /// <summary>
        /// A new PartnersService is built on each read, all over the same Rest, Storage and
        /// Location, so whatever position Location gives applies to every call in a test.
        /// </summary>
        private PartnersService Partners => new PartnersService(_app.Rest, _app.Storage, _app.Location);

        [Fact]
        public async Task PartnersNearby_NearestFirst_AndFilteredByCategory()
        {
            var nearby = (await Partners.GetPartnersNearbyAsync()).Result;
            Assert.NotEmpty(nearby);
            // Squared distance from 52.37, 4.89 on a flat approximation. The longitude difference
            // is scaled by the cosine of the latitude (about 0.61 here) because a degree of
            // longitude narrows away from the equator. A partner 0.01 off in both gives 0.0001 +
            // 0.0061² ≈ 0.000137. The square root is left out because it keeps the order.
            var distances = nearby.Select(p => Math.Pow(p.Latitude - 52.37, 2) + Math.Pow((p.Longitude - 4.89) * Math.Cos(52.37 * Math.PI / 180), 2)).ToList();
            // The list must already be in ascending distance, nearest partner first; ties may come
            // in any order.
            Assert.Equal(distances.OrderBy(d => d), distances);

            // Category 197 must give at least one partner, each carrying that id. Category 307
            // must give an empty list rather than a null result.
            var food = await Partners.GetPartnersNearbyByCategoryAsync(197);
            Assert.NotEmpty(food.Result);
            Assert.All(food.Result, p => Assert.Equal(197, p.CategoryId));
            Assert.Empty((await Partners.GetPartnersNearbyByCategoryAsync(307)).Result);
        }

        [Fact]
        public async Task NoPositionFix_GivesNoPosition_AndNoPartners()
        {
            Environment.SetEnvironmentVariable("CREDITS_GPS", null);

            // With the variable cleared, the test expects the location call to fail with no
            // position, and the partner lookup that needs a position to fail as well.
            var location = await _app.Location.GetCurrentLocationAsync();
            Assert.False(location.IsSuccess);
            Assert.Null(location.Result);
            Assert.False((await Partners.GetPartnersNearbyAsync()).IsSuccess);
        }

        [Fact]
        public async Task TopProducts_AreListed()
        {
            // Built directly, with null as the third argument; the list must have exactly five
            // entries, the first titled with that name and priced at 450.
            var products = (await new TopProductsService_mock(_app.Rest, _app.Storage, null).GetTopProductsAsync()).Result;

            Assert.Equal(5, products.Count);
            Assert.Contains("Grachtenloper", products[0].Title);
            Assert.Equal(450m, products[0].CreditPrice);
        }

        [Fact]
        public async Task Route_IsDecodedFromItsPolyline()
        {
            var start = new MapPosition(52.37, 4.89);
            var end = new MapPosition(52.3667, 4.885);

            var maps = new MapService(UserDialogs.Instance);
            var route = (await maps.GetRouteAsync(start, end)).Result;

            // The comparisons round to five decimals, the precision an encoded polyline keeps, so
            // the decoded ends must match the requested start and end to about a metre.
            Assert.Equal(start.Latitude, route.First().Latitude, 5);
            Assert.Equal(start.Longitude, route.First().Longitude, 5);
            Assert.Equal(end.Latitude, route.Last().Latitude, 5);
            Assert.Equal(end.Longitude, route.Last().Longitude, 5);

            // No route found (the directions service answers ZERO_RESULTS): an empty route, not the previous one.
            Assert.Empty((await maps.GetRouteAsync(start, new MapPosition(95, 4.89))).Result);
        }

        [Fact]
        public async Task Address_GivesItsPosition_UnknownAddressNone()
        {
            // Matched to four decimals only. An address the geocoder can't place gives a null
            // Result.
            var position = (await _app.Location.GetLocationByStringAsync("Amsterdam Keizersgracht 412")).Result;
            Assert.Equal(52.3667, position.Latitude, 4);
            Assert.Equal(4.885, position.Longitude, 4);

            Assert.Null((await _app.Location.GetLocationByStringAsync("Nowhere Street 1")).Result);
        }
    }
}
