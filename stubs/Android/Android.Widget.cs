// Stands in for Android.Widget (TextView, EditText, ListView) and Android.Text (Html, ISpanned, InputTypes):
// the native views keep the text and settings they are given and draw nothing.
using System.Net;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Java.Lang;

namespace Android.Widget
{
    public class TextView : Android.Views.View
    {
        public TextView(Context context) : base(context)
        {
        }

        public enum BufferType
        {
            Normal,
            Spannable
        }

        public string Text { get; private set; }
        public string Hint { get; set; }
        public float TextSize { get; set; }
        public InputTypes InputType { get; set; }
        public Android.Views.TextAlignment TextAlignment { get; set; }
        public Android.Views.GravityFlags Gravity { get; set; }
        public Color TextColor { get; private set; }

        public void SetText(ICharSequence text, BufferType type)
        {
            Text = text?.ToString();
        }

        public void SetTextColor(Color color)
        {
            TextColor = color;
        }

        public void SetHintTextColor(Color color)
        {
        }

        public void SetHighlightColor(Color color)
        {
        }

        public void SetLinkTextColor(Color color)
        {
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class ListView : Android.Views.ViewGroup
    {
        public ListView(Context context) : base(context)
        {
        }

        public Drawable Selector { get; set; }

        public Color CacheColorHint { get; set; }
    }
}

namespace Android.Text
{
    public interface ISpanned : ICharSequence
    {
    }

    [System.Flags]
    public enum InputTypes
    {
        ClassText = 1,
        TextFlagNoSuggestions = 0x80000
    }

    public static class Html
    {
        /// <summary>
        /// Styled text from HTML; as text it reads without the tags, white space (line breaks too) as one space,
        /// a &lt;br&gt; as a line break.
        /// </summary>
        public static ISpanned FromHtml(string source)
        {
            var text = Regex.Replace(Regex.Replace(source ?? "", @"\s+", " "), @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            return new Spanned(WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", "")));
        }

        private sealed class Spanned : Java.Lang.Object, ISpanned
        {
            private readonly string _text;

            public Spanned(string text)
            {
                _text = text;
            }

            public override string ToString() => _text;
        }
    }
}
