using System.Net;
using System.Text.RegularExpressions;

namespace Credits.Helpers
{
    public static class StringExtensions
    {
        /// <summary>
        /// Removes HTML tags and decodes HTML entities.
        /// </summary>
        public static string StripHTML(this string input)
        {
            return WebUtility.HtmlDecode(Regex.Replace(input, "<.*?>", string.Empty));
        }
    }
}
