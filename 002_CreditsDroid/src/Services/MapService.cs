/*
 * Opens the coordinates in a map app by starting a view intent with a geo: URI from the main
 * activity.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Net;
using Android.Provider;
using Credits.Droid;
using Credits.Services;
using Credits.Services.Sharing;
using Plugin.CurrentActivity;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(Credits.Droid.Services.MapService))]

namespace Credits.Droid.Services
{
	public class MapService : IMapCoordinateService
	{
		public async Task<AOResult> GoToMapByCoordinatesAsync(string latitude, string longitude)
		{
			var aoResult = new AOResult();
			try
			{
				var activity = Forms.Context as MainActivity;
				// The strings go in unchanged, so "52.1" and "5.3" give "geo:52.1,5.3"; the caller
				// decides their format.
				Intent mapIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("geo:" + latitude + "," + longitude));
				activity.StartActivity(mapIntent);
			}
			catch (Exception ex)
			{
				// Failures, such as a null activity when the Forms context is not MainActivity,
				// come back in the result rather than as an exception.
				aoResult.SetError(nameof(GoToMapByCoordinatesAsync), ex.Message, ex);
			}

			return aoResult;
		}
	}
}
