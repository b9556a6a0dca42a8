using System.Threading.Tasks;

namespace Credits.Services.SaveImage
{
    /// <summary>
    /// Downloads an image and stores it on the device.
    /// </summary>
    public interface ISaveImageService
    {
        /// <summary>
        /// Method for saving image on device
        /// </summary>
        ///<param name="imageUrl"> url of image to save</param>
        ///<return> image path</param> 
        Task<string> SaveImageAsync(string imageUrl);
    }
}
