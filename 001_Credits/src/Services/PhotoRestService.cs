/*
 * Posts the photo bytes as the Photo field of the body to Photo/upload through the inherited
 * PostAsync, then maps the server's envelope onto an AOResult. Success carries the returned
 * PhotoModel. A refusal or an empty reply becomes a failure with the server's message, which is
 * null when no reply came. Any exception becomes an error.
 */
using System;
using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services
{
    /// <summary>
    /// Uploads a photo; the server frames it and answers with the framed photo's path on the host.
    /// </summary>
    public class PhotoRestService : BaseServiceWithAuthorization, IPhotoRestService
    {
        public PhotoRestService(IRestService restService, ILocalStorage localStorage)
            : base(restService, localStorage)
        {
        }

        public async Task<AOResult<PhotoModel>> SendPhotoToServerAsync(byte[] photoByteArray)
        {
            var res = new AOResult<PhotoModel>();
            try
            {
                var response = await PostAsync<ServerResponse<PhotoModel>>("Photo/upload", new { Photo = photoByteArray });
                if (response != null && response.IsSuccess) res.SetSuccess(response.Result);
                else res.SetFailure(response?.Message);
            }
            catch (Exception ex)
            {
                res.SetError("SendPhotoToServerAsync_exception", ex.Message, ex);
            }
            return res;
        }
    }
}
