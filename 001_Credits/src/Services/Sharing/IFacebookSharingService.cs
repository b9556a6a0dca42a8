using System.Threading.Tasks;
using Xamarin.Forms;

namespace Credits.Services.Sharing
{
    /// <summary>
    /// Facebook sharing; check availability first because the app may not be installed.
    /// </summary>
    public interface IFacebookSharingService
    {
        /// <summary>
        /// False when Facebook sharing cannot be used on this device.
        /// </summary>
        bool IsFacebookAvailable { get; }

        /// <summary>
        /// Method for sharing image to social network facebook
        /// </summary>
        /// <param name="title">Text which will be shared with picture at social network</param>
        /// <param name="description">Not supported</param>
        /// <param name="image">Content image</param>
        Task ShareContentAsync(string title, string description, ImageSource image);
    }
}
