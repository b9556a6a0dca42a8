using System.Threading.Tasks;
using Xamarin.Forms;

namespace Credits.Services.Sharing
{
    /// <summary>
    /// Twitter sharing; check availability before sharing content.
    /// </summary>
    public interface ITwitterSharingService
    {
        /// <summary>
        /// Method for sharing image to social network twitter
        /// </summary>
        /// <param name="description">Text which will be shared with picture at social network</param>
        /// <param name="image">Content image</param>
        Task ShareContentAsync(string description, ImageSource image);
        /// <summary>
        /// False when Twitter sharing cannot be used on this device.
        /// </summary>
        bool IsTwitterAvailable { get;  }
    }
}
