using System.Threading.Tasks;

namespace Credits.Services
{
    /// <summary>
    /// Platform image scaler; the path lets implementations read file metadata when needed.
    /// </summary>
    public interface IResizeImage
    {
        /// <summary>
        /// Image resizing
        /// </summary>
        /// <param name="arr"> Image bytes </param>
        /// <param name="width"> width of image </param>
        /// <param name="height"> height of image </param>
        /// <param name="path"> path of image </param>
        /// <returns> Image bytes after resize</returns>
        Task<byte[]> Resize(byte[] arr, int width, int height, string path);
    }
}
