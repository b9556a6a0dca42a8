/*
 * Hands a phone number to Android as a tel: URI in a view intent started from the main activity,
 * so another app handles it; for "123" the URI is "tel:123".
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Net;
using Credits.Droid;
using Credits.Services;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(Credits.Droid.Services.CallService))]

namespace Credits.Droid.Services
{
	public class CallService : ICallService
	{
		public async Task<AOResult> CallPhoneNumberAsync(string phoneNumber)
		{
			var aoResult = new AOResult<bool>();
			try
			{
				var activity = Forms.Context as MainActivity;
				Intent callIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(string.Format("tel:{0}", phoneNumber)));
				activity.StartActivity(callIntent);
				aoResult.SetSuccess();
			}
			catch (Exception ex)
			{
				// Any exception, including one from a null activity when the Forms context is not
				// MainActivity, comes back in the result instead of being thrown.
				aoResult.SetError(nameof(CallPhoneNumberAsync), ex.Message, ex);
			}

			return aoResult;
		}
	}
}
