using System.Threading.Tasks;
using Credits.Enums;
using Credits.Models;

namespace Credits.Services.Coins
{
    /// <summary>
    /// Coin balance and coins awarded for sharing.
    /// </summary>
    public interface ICoinsManagerService
    {
        Task<AOResult<CoinBalanceModel>> GetCoinBalance();

        /// <summary>
        /// Метод для подсчета количества монет получаемых пользователем за одну итерацию обмена
        /// </summary>
        /// <param name="type">тип социальной сети, в которую мы репостим</param>
        /// <returns>AOResult<CoinsForSharingModel </returns>
        Task<AOResult<CoinsForSharingModel>> GetCoinsForSharing(ESocialNetworkType type);
    }
}
