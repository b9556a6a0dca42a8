/*
 * Opens the device's share sheet through Plugin.Share for a partner's offer and reports the
 * outcome as an AOResult.
 */
using System;
using System.Threading.Tasks;
using Credits.Models;
using Plugin.Share;
using Plugin.Share.Abstractions;

namespace Credits.Services
{
    /// <summary>
    /// Shares a partner's offer (title, description and website) through the device's share sheet.
    /// </summary>
    public class CrossSharingService : ICrossSharingService
    {
        public async Task<AOResult> SharePartnersOffer(PartnerModel partnerOffer)
        {
            var res = new AOResult();
            try
            {
                // A null partnerOffer throws inside the try, so it comes back as an error result.
                var shared = await CrossShare.Current.Share(new ShareMessage
                {
                    Title = partnerOffer.Title,
                    Text = partnerOffer.Description,
                    Url = partnerOffer.WebSite
                });
                // A false answer from Share becomes a failure with no message.
                if (shared) res.SetSuccess();
                else res.SetFailure();
            }
            catch (Exception ex)
            {
                res.SetError("SharePartnersOffer_exception", ex.Message, ex);
            }
            return res;
        }
    }
}
