/*
 * Lets the user pick a gallery photo with the Media plugin and copies its stream into memory. It
 * hands those bytes, the requested size and the file's path to the injected resizer and returns
 * whatever the resizer gives. Cancelling the picker returns null before any stream is opened;
 * using tolerates the null file.
 */
using System.IO;
using System.Threading.Tasks;
using Plugin.Media;

namespace Credits.Services
{
    /// <summary>
    /// Picks a photo from the gallery and scales it; null when the user cancels.
    /// </summary>
    public class PhotoService : IPhotoService
    {
        private readonly IResizeImage _resizeImage;

        public PhotoService(IResizeImage resizeImage)
        {
            _resizeImage = resizeImage;
        }

        public async Task<byte[]> ChoosePhotoAsync(int width, int height)
        {
            using (var file = await CrossMedia.Current.PickPhotoAsync())
            {
                if (file == null) return null;

                using (var stream = file.GetStream())
                using (var memory = new MemoryStream())
                {
                    await stream.CopyToAsync(memory);
                    return await _resizeImage.Resize(memory.ToArray(), width, height, file.Path);
                }
            }
        }
    }
}
