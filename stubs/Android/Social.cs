// Stands in for Xamarin.Social: the Twitter service's share screen, given as the intent that opens it.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;

namespace Xamarin.Social
{
    public enum ShareResult
    {
        Cancelled,
        Done
    }

    public class ImageData
    {
        public ImageData(Bitmap image)
        {
            Image = image;
        }

        public Bitmap Image { get; }
    }

    public class Item
    {
        public string Text { get; set; }

        public IList<ImageData> Images { get; set; } = new List<ImageData>();
    }
}

namespace Xamarin.Social.Services
{
    public class TwitterService
    {
        public string ConsumerKey { get; set; }
        public string ConsumerSecret { get; set; }
        public Uri CallbackUrl { get; set; }

        /// <summary>
        /// The intent of the compose screen, filled with the item's text and images. The user finishes there, so
        /// the completion handler is only called by that screen.
        /// </summary>
        public Intent GetShareUI(Activity activity, Item item, Action<ShareResult> completionHandler)
        {
            return new Intent(Intent.ActionSend)
                .PutExtra("service", "Twitter")
                .PutExtra(Intent.ExtraText, item.Text)
                .PutExtra("images", item.Images.Count.ToString());
        }
    }
}
