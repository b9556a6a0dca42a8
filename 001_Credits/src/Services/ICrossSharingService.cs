using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services
{
    /// <summary>
    /// Posts a partner offer to a social network; failure comes back in the result.
    /// </summary>
    public interface ICrossSharingService
    {
        /// <summary>
        /// Service for crossposting to social network
        /// </summary>
        /// <param name="partnerOffer">Partners offert which need to share</param>
        Task<AOResult> SharePartnersOffer(PartnerModel partnerOffer);
    }
}
