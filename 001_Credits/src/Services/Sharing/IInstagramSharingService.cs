using System.Threading.Tasks;
using Xamarin.Forms;

namespace Credits.Services.Sharing
{
    /// <summary>
    /// Instagram sharing; it may need a local file path instead of only an image source.
    /// </summary>
    public interface IInstagramSharingService
    {
        /// <summary>
        /// Method for sharing image to social network instagram
        /// </summary>
        /// <param name="description">Text which will be shared with picture at social network</param>
        /// <param name="image">Content image</param>
        /// <param name="photoPath">Path on device</param>
        Task ShareContentAsync(string description, ImageSource image, string photoPath = "");
        
        bool IsInstagramAvailable { get; }   
    }
}
