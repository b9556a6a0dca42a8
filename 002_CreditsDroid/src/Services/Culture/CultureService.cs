/*
 * Picks the app's culture from the device language: "nl" gives nl-NL, and every other language,
 * such as "de" or "fr", gives en-US.
 */
using System;
using System.Globalization;
using Credits.Services;
using Java.Util;

[assembly: Xamarin.Forms.Dependency(typeof(Credits.Droid.Services.Culture.CultureService))]

namespace Credits.Droid.Services.Culture
{
	public class CultureService : ICultureService
	{
		public CultureInfo GetCulture()
		{
			var locale = Locale.Default.Language;

			if (!locale.Equals("nl"))
				return new CultureInfo("en-US");
			else
				return new CultureInfo("nl-NL");
		}
	}
}
