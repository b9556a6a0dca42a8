using System.Threading.Tasks;
using Credits.Enums;
using Credits.Models;

namespace Credits.Services
{
    /// <summary>
    /// Card manager service
    /// </summary>
    public interface ICardManager
    {
        /// <summary>
        /// Set user answer
        /// </summary>
        /// <param name="id">CardId</param>
        /// <param name="result">User answer</param>
        Task<AOResult<CardModel>> SetCardAnswerAsync(int id, EPreferences result);

        /// <summary>
        /// Get first card from stack
        /// </summary>
        Task<AOResult<CardModel>> GetInitialCardAsync();

        /// <summary>
        /// Check whether games are available
        /// </summary>
        Task<bool> IsGamesAvailableAsync();

        /// <summary>
        /// Reset games that user liked
        /// </summary>
        Task<AOResult<bool>> ResetGamesAsync();
    }
}
