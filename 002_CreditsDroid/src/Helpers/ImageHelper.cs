/*
 * Turns a Xamarin.Forms ImageSource into an Android Bitmap by picking the platform handler that
 * matches the source's subtype and letting it load the image.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Credits.Droid.Helpers
{
	public class ImageHelper
	{
		private static IImageSourceHandler GetHandler(ImageSource source)
		{
			IImageSourceHandler returnValue = null;
			if (source is UriImageSource)
			{
				returnValue = new ImageLoaderSourceHandler();
			}
			else if (source is FileImageSource)
			{
				returnValue = new FileImageSourceHandler();
			}
			else if (source is StreamImageSource)
			{
				returnValue = new StreamImagesourceHandler();
			}
			// Any other ImageSource subtype, or a null source, leaves the handler null.
			return returnValue;
		}

		public static async Task<Bitmap> GetBitmapFromImageSourceAsync(ImageSource source, Context context)
		{
			var handler = ImageHelper.GetHandler(source);
			return await handler.LoadImageAsync(source, context);
		}
	}
}
