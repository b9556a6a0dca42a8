/*
 * Shares an image with hashtag text through Xamarin.Social's Twitter share screen. The
 * TwitterService is static, so the first instance configures it and later instances reuse it. Each
 * instance keeps the activity that was current when it was built.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Credits.Droid.Helpers;
using Credits.Services.Sharing;
using Plugin.CurrentActivity;
using Xamarin.Forms;
using Xamarin.Social;
using Xamarin.Social.Services;

[assembly: Xamarin.Forms.Dependency(typeof(Credits.Droid.Services.Sharing.TwitterSharingService))]

namespace Credits.Droid.Services.Sharing
{
	public class TwitterSharingService : ITwitterSharingService
	{
		private static TwitterService _twitterService;
		private Activity _activity;

		public TwitterSharingService()
		{
			_activity = CrossCurrentActivity.Current.Activity;
			if (_twitterService is null)
			{
				_twitterService = new TwitterService
				{
					ConsumerKey = Constants.CONSUMER_TWITTER_KEY,
					ConsumerSecret = Constants.TWITTER_SECRET,
					CallbackUrl = new System.Uri("https://oauth.vk.com/blank.html")
				};
			}
		}

		public bool IsTwitterAvailable
		{
			get
			{
				// Twitter counts as installed when the package manager returns a launch intent for
				// its package; ShareContentAsync does not consult this.
				Intent intent = _activity.PackageManager.GetLaunchIntentForPackage("com.twitter.android");

				if (intent != null)
				{
					return true;
				}
				return false;
			}
		}

		public async Task ShareContentAsync(string description, ImageSource image)
		{
			Android.Graphics.Bitmap bmp = await ImageHelper.GetBitmapFromImageSourceAsync(image, Android.App.Application.Context);
			// The ImageSource is loaded into a Bitmap first, and the post carries it as its single
			// image.
			var imageData = new ImageData(bmp);
			var images = new List<ImageData>();
			images.Add(imageData);

			var item = new Item
			{
				Text = "#" + description,
				Images = images
			};

			// GetShareUI returns an intent for the share screen, which is then started from the
			// activity captured at construction.
			var ui = _twitterService.GetShareUI(Forms.Context as Android.App.Activity, item, shareResult =>
			{
			});

			_activity.StartActivity(ui);
		}
	}
}
