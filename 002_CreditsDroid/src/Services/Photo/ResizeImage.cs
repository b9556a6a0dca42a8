/*
 * Shrinks an encoded image to about a target size, turns it upright from the EXIF orientation in
 * the file at path, and returns it as PNG bytes. Resize does the work on a thread-pool task, where
 * ShrinkBitmap samples the image down while decoding and RotateImage applies the rotation.
 */
using Credits.Services;
using Xamarin.Forms;
using System.Threading.Tasks;
using Android.Graphics;
using System.IO;
using Android.Content;
using Android.Provider;
using Android.Net;
using Android.Media;
using Java.Lang;
using Path = System.IO.Path;
using FFImageLoading.Extensions;

[assembly: Xamarin.Forms.Dependency(typeof(Credits.Droid.Services.Photo.ResizeImage))]

namespace Credits.Droid.Services.Photo
{
	public class ResizeImage : IResizeImage
	{
		public async Task<byte[]> Resize(byte[] arr, int width, int height, string path)
		{
			var res = new TaskCompletionSource<byte[]>();

			await Task.Run(() =>
			{
				// The orientation comes from the file at path while the pixels come from arr, so
				// both must hold the same image.
				ExifInterface exif = new ExifInterface(path);
				int orientation = exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Android.Media.Orientation.Undefined);
				Bitmap scaled = ShrinkBitmap(arr, width, height);
				MemoryStream ms = new MemoryStream();
				Bitmap rotatedBitmap = RotateImage(scaled, orientation);
				// PNG is lossless, so the quality of 100 has no effect.
				rotatedBitmap.Compress(Bitmap.CompressFormat.Png, 100, ms);
				// Both bitmaps (one and the same when not turned) free their pixels once compressed.
				scaled.Recycle();
				rotatedBitmap.Recycle();
				res.SetResult(ms.ToArray());
				return;
			});

			return await res.Task;
		}

		private Bitmap RotateImage(Bitmap bmp, int orientation)
		{
			// Only the three plain rotations change the angle; Normal, Undefined and the mirrored
			// orientations leave it at 0.
			int rotationAngle = 0;

			if (orientation == (int)Android.Media.Orientation.Rotate90)
				rotationAngle = 90;
			else if (orientation == (int)Android.Media.Orientation.Rotate180)
				rotationAngle = 180;
			else if (orientation == (int)Android.Media.Orientation.Rotate270)
				rotationAngle = 270;

			return bmp.ToRotatedBitmap(rotationAngle);
		}

		private Bitmap ShrinkBitmap(byte[] arr, int width, int height)
		{
			var options = new BitmapFactory.Options();
			// This first decode reads only the dimensions, not the pixels.
			options.InJustDecodeBounds = true;
			BitmapFactory.DecodeByteArray(arr, 0, arr.Length, options);

			// Each ratio is rounded up and the larger one wins, so a 4000x3000 image with a
			// 1000x1000 target gives width ratio 4, height ratio 3 and InSampleSize 4.
			var heightRatio = (int)System.Math.Ceiling(options.OutHeight / (float)height);
			var widthRatio = (int)System.Math.Ceiling(options.OutWidth / (float)width);

			if (heightRatio > 1 || widthRatio > 1)
			{
				if (heightRatio > widthRatio)
				{
					options.InSampleSize = heightRatio;
				}
				else
				{
					options.InSampleSize = widthRatio;
				}
			}

			options.InJustDecodeBounds = false;
			return BitmapFactory.DecodeByteArray(arr, 0, arr.Length, options);
		}
	}
}
