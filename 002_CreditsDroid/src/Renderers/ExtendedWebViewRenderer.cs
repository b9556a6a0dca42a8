/*
 * Registers itself as the Android renderer for ExtendedWebView. Once the native WebView exists and
 * a new element is attached, it installs a WebViewClient that holds that element. When a page asks
 * for HTTP authentication, the client answers with the element's UserName and Password.
 */
using Android.Webkit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Credits.Controls;
using Credits.Droid.Renderers;

[assembly: ExportRenderer(typeof(ExtendedWebView), typeof(ExtendedWebViewRenderer))]
namespace Credits.Droid.Renderers
{
    /// <summary>
    /// Answers the page's HTTP sign-in with the element's UserName and Password.
    /// </summary>
    public class ExtendedWebViewRenderer : WebViewRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            if (Control != null && e.NewElement != null)
            {
                // The cast holds because this renderer is exported only for ExtendedWebView;
                // setting this client replaces any client set before.
                Control.SetWebViewClient(new AuthorizingWebViewClient((ExtendedWebView)e.NewElement));
            }
        }

        class AuthorizingWebViewClient : WebViewClient
        {
            private readonly ExtendedWebView element;

            public AuthorizingWebViewClient(ExtendedWebView element)
            {
                this.element = element;
            }

            public override void OnReceivedHttpAuthRequest(Android.Webkit.WebView view, HttpAuthHandler handler, string host, string realm)
            {
                // The credentials are read at each challenge, so changes on the element apply to
                // the next request.
                handler.Proceed(element.UserName, element.Password);
            }
        }
    }
}
