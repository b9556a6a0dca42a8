/*
 * Shares an image with hashtag text to Instagram, or opens Instagram's store page when the app is
 * not installed. The service captures the activity once, when it is built, and uses it both for
 * the install check and to start the intents.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Provider;
using Credits.Droid.Helpers;
using Credits.Services.Sharing;
using Plugin.CurrentActivity;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(Credits.Droid.Services.Sharing.InstagramSharingService))]

namespace Credits.Droid.Services.Sharing
{
	public class InstagramSharingService : IInstagramSharingService
	{
		private Activity _activity;

		public InstagramSharingService()
		{
			_activity = CrossCurrentActivity.Current.Activity;
		}

		public bool IsInstagramAvailable
		{
			get
			{
				// Instagram counts as available when the package manager has a launch intent for
				// its package.
				Intent intent = _activity.PackageManager.GetLaunchIntentForPackage("com.instagram.android");

				if (intent != null)
				{
					return true;
				}
				return false;
			}
		}

		public async Task ShareContentAsync(string description, ImageSource image, string photoPath = "")
		{
			if (IsInstagramAvailable)
			{
				Android.Graphics.Bitmap bmp = await ImageHelper.GetBitmapFromImageSourceAsync(image, Android.App.Application.Context);

				Intent share = new Intent();
				share.SetAction(Intent.ActionSend);
				share.SetPackage("com.instagram.android");
				// The bitmap is first inserted into the device's media store, with the description
				// prefixed by "#" as its description, and Instagram receives the content URI that
				// this returns.
				share.PutExtra(Intent.ExtraStream, Uri.Parse(MediaStore.Images.Media.InsertImage(_activity.ContentResolver, bmp, "Credits", "#"+description)));
				share.SetType("image/jpeg");
				_activity.StartActivity(share);
			}
			else
			{
				Intent share = new Intent(Intent.ActionView);
				share.AddFlags(ActivityFlags.GrantReadUriPermission);
              // Without Instagram, the store's details page for its package opens instead.
              share.SetData(Android.Net.Uri.Parse("market://details?id=com.instagram.android"));
				_activity.StartActivity(share);
			}
		}
	}
}
