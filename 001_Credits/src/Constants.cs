/*
 * Holds app-wide settings: service base addresses, third-party keys, web page links, and the names
 * under which saved values are stored.
 */
using Xamarin.Forms;

namespace Credits
{
    public static  class Constants
    {
        public const string APP_DIRECTORY = "credits";

        public const int TICK_TIME_TOBACK = 5000;

        public const int DEFAULT_RATE = 5;

        /// <summary>
        /// The API base address is the host address plus a version path segment.
        /// </summary>
        public static string EVVIMEX_BASE_URL = "https://api.example/v1/";
        public static string EVVIMEX_HOST_URL = "https://api.example/";
        /// <summary>
        /// MapService appends its directions path and query to this base.
        /// </summary>
        public static string GOOGLE_MAPS_URL = "https://maps.googleapis.com/";

        public static string CONSUMER_TWITTER_KEY = "<TWITTER_CONSUMER_KEY>";
        public static string TWITTER_SECRET = "<TWITTER_CONSUMER_SECRET>";

        public static string CREDITSPAS_URL = "https://www.portal.example/";
        public static string BASE_CREDITS_URL = "https://www.portal.example/";
        public static string TERMS_AND_CONDITIONS_URL = "https://www.portal.example/algemene-voorwaarden";
        public static string PRIVACY_POLICY_URL = "https://www.portal.example/privacy-disclaimer";


        public static string SCANDIT_KEY = "<SCANDIT_LICENSE_KEY>";
        public static string ABOUT_APS_URL = "https://www.portal.example/about-pass";

        /// <summary>
        /// Names used as keys for saved values, among them the auth token, login email and
        /// password, user info and cart products.
        /// </summary>
        public static class StorageKeys
        {
            public const string IS_NEED_GAME_TUTORIAL ="IsNeedGameTutorial";

            public const string AUTH_TOKEN = "AuthorizationToken";

            public const string USER_EMAIL = "UserEmail";

            public const string USER_PASSWORD = "UserPassword";

            public const string USER_INFO = "UserInfo";

            public const string SHOPPING_CART_PRODUCTS = "ShoppingCartProduct";
        }
    }
}
