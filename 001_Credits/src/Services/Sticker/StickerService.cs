/*
 * Posts the scanned code and the card number, as Code and CardNumber, to Sticker/scan through the
 * inherited PostAsync. The server's envelope becomes an AOResult without a value. It is a success
 * when the reply says so, and otherwise a failure carrying the server's message, which is null if
 * no reply came. Any exception becomes an error.
 */
using System;
using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services.Sticker
{
    /// <summary>
    /// Redeems a scanned sticker code for the user's card; a refusal carries the server's message.
    /// </summary>
    public class StickerService : BaseServiceWithAuthorization, IStickerService
    {
        public StickerService(IRestService restService, ILocalStorage localStorage)
            : base(restService, localStorage)
        {
        }

        public async Task<AOResult> MarkStickerAsScannedAsync(string QRcode, string tokenNumber)
        {
            var res = new AOResult();
            try
            {
                var response = await PostAsync<ServerResponse>("Sticker/scan", new { Code = QRcode, CardNumber = tokenNumber });
                if (response != null && response.IsSuccess) res.SetSuccess();
                else res.SetFailure(response?.Message);
            }
            catch (Exception ex)
            {
                res.SetError("MarkStickerAsScannedAsync_exception", ex.Message, ex);
            }
            return res;
        }
    }
}
