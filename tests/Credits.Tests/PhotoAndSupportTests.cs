/*
 * Exercises two signed-in backend features. A support message is sent through
 * ContactSupportService and read back from the Support/messages endpoint, and a photo is uploaded
 * through PhotoRestService and its framed copy downloaded from the host. Both tests first sign up
 * and in through AppServices, whose Rest and Storage the services share.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Credits.Models;
using Credits.Services;
using Credits.Services.ContactSupport;
using SkiaSharp;
using Xunit;

namespace Credits.Tests
{
    public class PhotoAndSupportTests
    {
        private readonly AppServices _app = new AppServices();

        [Fact]
        public async Task SupportMessage_IsSentAndKept()
        {
            // The returned token authorises the raw read-back below.
            var token = await _app.SignUpAndInAsync();

            var sent = await new ContactSupportService(_app.Rest, _app.Storage).SendMessageAsync("anna@mail.example", "Card", "My card is lost.");
            Assert.True(sent.IsSuccess);

            // Reads the stored messages with the bearer token passed as a raw header; each message
            // comes back as a flat map of strings.
            var kept = await _app.Rest.GetAsync<ServerResponse<List<Dictionary<string, string>>>>("Support/messages",
                new Dictionary<string, string> { ["Authorization"] = "Bearer " + token.Token });
            // Single fails on zero or on several messages, so the send must have stored exactly
            // one for this account.
            var message = Assert.Single(kept.Result);
            Assert.Equal("anna@mail.example", message["email"]);
            Assert.Equal("My card is lost.", message["message"]);
        }

        [Fact]
        public async Task UploadedPhoto_ComesBackFramedFromTheHost_NonImageIsRefused()
        {
            await _app.SignUpAndInAsync();
            var photos = new PhotoRestService(_app.Rest, _app.Storage);
            byte[] png;
            // A 64×48 bitmap erased to one colour and encoded as PNG gives a known colour to look
            // for in the framed copy.
            using (var bitmap = new SKBitmap(64, 48))
            {
                bitmap.Erase(SKColors.SkyBlue);
                png = bitmap.Encode(SKEncodedImageFormat.Png, 100).ToArray();
            }

            var uploaded = await photos.SendPhotoToServerAsync(png);
            Assert.True(uploaded.IsSuccess);

            // The URL as PhotoViewModel builds it.
            var url = (Constants.EVVIMEX_HOST_URL + uploaded.Result.FileUrlFramed).Replace("wwwroot/", "");
            // The framed image must be larger than the upload, with a different colour at its
            // corner and the original colour at its centre, so the photo sits inside a border.
            using (var framed = SKBitmap.Decode(await new HttpClient().GetByteArrayAsync(url)))
            {
                Assert.True(framed.Width > 64 && framed.Height > 48);
                Assert.NotEqual(SKColors.SkyBlue, framed.GetPixel(0, 0));
                Assert.Equal(SKColors.SkyBlue, framed.GetPixel(framed.Width / 2, framed.Height / 2));
            }

            // Four bytes that form no image must fail, with exactly this message.
            var refused = await photos.SendPhotoToServerAsync(new byte[] { 1, 2, 3, 4 });
            Assert.False(refused.IsSuccess);
            Assert.Equal("Not an image", refused.Message);
        }
    }
}
