using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services
{
    /// <summary>
    /// Service for account managment
    /// </summary>
    public interface IAccountService
    {
        /// <summary>
        /// Log out current user and delete all data about him
        /// </summary>
        Task LogoutAsync();

        /// <summary>
        /// Log in into system
        /// </summary>
        /// <param name="email"> The users email </param>
        /// <param name="password">The users password</param>
        Task<AOResult<AuthorizationTokenModel>> LoginAsync(string email, string password);

        /// <summary>
        /// Create new user
        /// </summary>
        /// <param name="firstName">The users first name</param>
        /// <param name="email">The users email</param>
        /// <param name="password">The users password</param>
        Task<AOResult<AuthorizationTokenModel>> CreateNewUserAsync(string firstName, string email, string password);

        /// <summary>
        /// Define is user authorised in the system
        /// </summary>
        Task<bool> IsAuthorizedAsync();

        /// <summary>
        /// Card activation
        /// </summary>
        /// <param name="cardNumber"> The card number</param>
        /// <param name="activationCode">The activation code</param>
        Task<AOResult> CardActivationAsync (string cardNumber, string activationCode);

        /// <summary>
        /// Change user password
        /// </summary>
        /// <param name="userEmail">The users email</param>
        /// <param name="oldPassword">The users old password</param>
        /// <param name="newPassword">The users new password</param>
        Task<AOResult> ChangePasswordAsync(string userEmail, string oldPassword, string newPassword);
    }
}
