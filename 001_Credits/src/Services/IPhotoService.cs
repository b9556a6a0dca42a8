using System.Threading.Tasks;

namespace Credits.Services
{
    /// <summary>
    /// Picks a gallery photo and scales it to the requested size before returning its bytes.
    /// </summary>
    public interface IPhotoService
    {
        /// <summary>
        /// Method for choosing photo in gallery
        /// </summary>
        /// <param name="width"> width of image needs to scale </param>
        /// <param name="height"> height of image needs to scale </param>
        /// <returns>Byte array</returns>
        Task<byte[]> ChoosePhotoAsync(int width, int height);
    }
}
