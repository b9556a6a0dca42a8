using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services
{
    /// <summary>
    /// Card data for a user and gift-card activation.
    /// </summary>
    public interface IUserCardService
    {
        /// <summary>
        /// Get user card
        /// </summary>
        Task<UserCard> GetUserCardAsync(int userId);

        /// <summary>
        /// Card activation gift card
        /// </summary>
        /// <param name="cardNumber"> The card number</param>
        /// <param name="activationCode">The activation code</param>
        Task<bool> ActivateGiftCardAsync (string cardNumber, string activationCode);
    }
}
