using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services
{
    /// <summary>
    /// Service for user access to personal data 
    /// </summary>
    public interface IUserService
    {
        /// <summary>
        /// Retrieve user info from api 
        /// </summary>
        Task<AOResult<UserModel>> GetUserProfileInfoAsync();

        /// <summary>
        /// Update user info, if no profile info availible - its try to create it
        /// </summary>
        Task<AOResult> UpdateUserProfileInfoAsync(UserModel userInfo);

        /// <summary>
        /// Metod to verify user card exists in our system
        /// </summary>
        Task<bool> GetUserCardExistsAsync();
    }
}
