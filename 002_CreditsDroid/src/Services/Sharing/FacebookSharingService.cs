/*
 * Shares a picture to the Facebook Android app and is registered with Xamarin.Forms'
 * DependencyService. The activity is captured once at construction, and later calls keep using it.
 * Facebook counts as available when the package com.facebook.katana has a launch intent. Sharing
 * turns the ImageSource into a bitmap, inserts it into the media store and sends its URI in an
 * ACTION_SEND intent aimed at that package.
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

[assembly: Xamarin.Forms.Dependency(typeof(Credits.Droid.Services.Sharing.FacebookSharingService))]

namespace Credits.Droid.Services.Sharing
{
	public class FacebookSharingService : IFacebookSharingService
	{
		private Activity _activity;

		public FacebookSharingService()
		{
			_activity = CrossCurrentActivity.Current.Activity;
		}

		public bool IsFacebookAvailable
		{
			get
			{
				Intent intent = _activity.PackageManager.GetLaunchIntentForPackage("com.facebook.katana");

				if (intent != null)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// The picture goes to the Facebook app's share screen through the gallery, with the title as
		/// its text; the description is not passed on.
		/// </summary>
		public async Task ShareContentAsync(string title, string description, ImageSource image)
		{
			Android.Graphics.Bitmap bmp = await ImageHelper.GetBitmapFromImageSourceAsync(image, Android.App.Application.Context);

			Intent share = new Intent(Intent.ActionSend);
			share.SetPackage("com.facebook.katana");
			share.PutExtra(Intent.ExtraText, title);
			share.PutExtra(Intent.ExtraStream, Uri.Parse(MediaStore.Images.Media.InsertImage(_activity.ContentResolver, bmp, title, null)));
			share.SetType("image/jpeg");
			_activity.StartActivity(share);
		}
	}
}
