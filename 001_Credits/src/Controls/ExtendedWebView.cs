/*
 * A WebView that holds UserName and Password as bindable properties, both null until set. The view
 * only stores them, so they can be bound from a view model; the platform renderer uses them to
 * answer the page's HTTP sign-in.
 */
using Xamarin.Forms;

namespace Credits.Controls
{
    /// <summary>
    /// Web view whose UserName and Password answer the page's HTTP sign-in.
    /// </summary>
    public class ExtendedWebView : WebView
    {
        public static readonly BindableProperty UserNameProperty =
            BindableProperty.Create(nameof(UserName), typeof(string), typeof(ExtendedWebView));

        public static readonly BindableProperty PasswordProperty =
            BindableProperty.Create(nameof(Password), typeof(string), typeof(ExtendedWebView));

        public string UserName
        {
            get { return (string)GetValue(UserNameProperty); }
            set { SetValue(UserNameProperty, value); }
        }

        public string Password
        {
            get { return (string)GetValue(PasswordProperty); }
            set { SetValue(PasswordProperty, value); }
        }
    }
}
