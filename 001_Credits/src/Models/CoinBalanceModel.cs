/*
 * Holds the coin balance response: CoinBalanceModel wraps BalanceDetailsModel, whose Amount is the
 * balance itself.
 */
namespace Credits.Models
{
    public class CoinBalanceModel
    {
        public BalanceDetailsModel BalanceDetails { get; set; }
    }

    public class BalanceDetailsModel
    {
        public double Amount { get; set; }
    }

    /// <summary>
    /// Coins earned by one share.
    /// </summary>
    public class CoinsForSharingModel
    {
        public double Amount { get; set; }
    }
}
