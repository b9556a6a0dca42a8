// Stands in for the Java runtime types of Xamarin.Android (Java.Lang, Java.Util) that the app's Android head uses.
using System;
using System.Globalization;

namespace Java.Lang
{
    /// <summary>
    /// Base of every Android object.
    /// </summary>
    public class Object : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    /// <summary>
    /// Text handed to Android views; its ToString() is the plain text.
    /// </summary>
    public interface ICharSequence
    {
    }
}

namespace Java.Util
{
    public class Locale
    {
        /// <summary>
        /// The device's language, taken from the process culture (LANG).
        /// </summary>
        public static Locale Default => new Locale(CultureInfo.CurrentUICulture);

        private readonly CultureInfo _culture;

        private Locale(CultureInfo culture)
        {
            _culture = culture;
        }

        public string Language => _culture.Name.Length == 0 ? "en" : _culture.TwoLetterISOLanguageName;
    }
}
