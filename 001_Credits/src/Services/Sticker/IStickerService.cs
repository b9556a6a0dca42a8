/*
 * Declares one async call that marks a sticker as scanned, given its QR code and a token number.
 */
using System.Threading.Tasks;

namespace Credits.Services.Sticker
{
    public interface IStickerService
    {
        Task<AOResult> MarkStickerAsScannedAsync (string QRcode, string tokenNumber);
    }
}
