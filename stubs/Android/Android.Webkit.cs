// Stands in for Android.Webkit (WebView, WebViewClient, HttpAuthHandler): the web view fetches its page over HTTP and
// keeps its URL and title; a page's Basic sign-in request goes to its client, which refuses it unless it answers.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using Android.Content;

namespace Android.Webkit
{
    public class WebView : Android.Views.ViewGroup
    {
        private static readonly HttpClient _http = new HttpClient();
        private WebViewClient _client;

        public WebView(Context context) : base(context)
        {
        }

        public string Url { get; private set; }

        /// <summary>
        /// The page's title; else what came back instead of a page (its refusal, or "not reachable").
        /// </summary>
        public string Title { get; private set; }

        public void SetWebViewClient(WebViewClient client)
        {
            _client = client;
        }

        public void LoadUrl(string url)
        {
            Url = url;
            Title = null;
            Fetch(url, null);
        }

        /// <summary>
        /// Fetches the page (with the credentials given, if any); the answer is handled on the calling (UI) thread.
        /// </summary>
        internal async void Fetch(string url, AuthenticationHeaderValue credentials)
        {
            string title;
            try
            {
                using (var request = new HttpRequestMessage(HttpMethod.Get, url) { Headers = { Authorization = credentials } })
                using (var response = await _http.SendAsync(request))
                {
                    var refusal = (int)response.StatusCode + " " + response.ReasonPhrase;
                    var challenge = response.Headers.WwwAuthenticate.FirstOrDefault(h => h.Scheme == "Basic");
                    if (response.StatusCode == HttpStatusCode.Unauthorized && credentials == null && challenge != null && url == Url)
                    {
                        var handler = new HttpAuthHandler(this, url, refusal);
                        var realm = Regex.Match(challenge.Parameter ?? "", "realm=\"([^\"]*)\"").Groups[1].Value;
                        if (_client != null)
                            _client.OnReceivedHttpAuthRequest(this, handler, new Uri(url).Host, realm);
                        else
                            handler.Cancel();
                        return;
                    }
                    var page = Regex.Match(await response.Content.ReadAsStringAsync(), "<title>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                    title = !response.IsSuccessStatusCode ? refusal : page.Success ? WebUtility.HtmlDecode(page.Groups[1].Value.Trim()) : url;
                }
            }
            catch (HttpRequestException)
            {
                title = "not reachable";
            }
            Show(url, title);
        }

        internal void Show(string url, string title)
        {
            if (url == Url)
                Title = title;
        }
    }

    public class WebViewClient : Java.Lang.Object
    {
        /// <summary>
        /// A page asks for HTTP sign-in; unless answered, it is refused.
        /// </summary>
        public virtual void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm)
        {
            handler.Cancel();
        }
    }

    public class HttpAuthHandler : Java.Lang.Object
    {
        private readonly WebView _view;
        private readonly string _url, _refusal;

        internal HttpAuthHandler(WebView view, string url, string refusal)
        {
            _view = view;
            _url = url;
            _refusal = refusal;
        }

        public void Proceed(string username, string password)
        {
            _view.Fetch(_url, new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password))));
        }

        public void Cancel()
        {
            _view.Show(_url, _refusal);
        }
    }
}
