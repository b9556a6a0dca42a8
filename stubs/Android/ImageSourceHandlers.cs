// Stands in for Xamarin.Forms.Platform.Android's image source handlers: they load a Forms ImageSource (a URI, a file,
// or a stream) into a real bitmap.
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;

namespace Xamarin.Forms.Platform.Android
{
    public interface IImageSourceHandler
    {
        Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default);
    }

    public sealed class ImageLoaderSourceHandler : IImageSourceHandler
    {
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            var bytes = await AndroidPlatformServices.Http.GetByteArrayAsync(((UriImageSource)imagesource).Uri, cancelationToken);
            return BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
        }
    }

    public sealed class FileImageSourceHandler : IImageSourceHandler
    {
        public Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            var file = ((FileImageSource)imagesource).File;
            // Only a file on disk is read, and any other name gives null; Xamarin.Forms' handler
            // instead looks such a name up among the app's drawable resources.
            if (!File.Exists(file))
                return Task.FromResult<Bitmap>(null);
            var bytes = File.ReadAllBytes(file);
            return Task.FromResult(BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length));
        }
    }

    public sealed class StreamImagesourceHandler : IImageSourceHandler
    {
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            using (var stream = await ((StreamImageSource)imagesource).Stream(cancelationToken))
            using (var memory = new MemoryStream())
            {
                await stream.CopyToAsync(memory);
                return BitmapFactory.DecodeByteArray(memory.ToArray(), 0, (int)memory.Length);
            }
        }
    }
}
