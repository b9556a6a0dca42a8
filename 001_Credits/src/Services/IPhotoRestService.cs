using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services
{
    /// <summary>
    /// Uploads photo bytes to the server; the result describes the stored image.
    /// </summary>
    public interface IPhotoRestService
    {
        /// <summary>
        /// Method for posting photos from user device site
        /// </summary>
        /// <param name="photoByteArray"> byte[] array of photo </param>
        /// <returns>New path to this image</returns>
        Task<AOResult<PhotoModel>> SendPhotoToServerAsync(byte[] photoByteArray);
    }
}
