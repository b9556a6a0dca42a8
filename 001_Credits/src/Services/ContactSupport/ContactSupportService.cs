/*
 * Posts a support message as the signed-in user and wraps the envelope in an AOResult: success
 * with the server's bool, failure with its message, or an error on exception.
 */
using System;
using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services.ContactSupport
{
    /// <summary>
    /// Sends a support message to the backend.
    /// </summary>
    public class ContactSupportService : BaseServiceWithAuthorization, IContactSupportService
    {
        public ContactSupportService(IRestService restService, ILocalStorage localStorage)
            : base(restService, localStorage)
        {
        }

        public async Task<AOResult<bool>> SendMessageAsync(string email, string title, string message)
        {
            var res = new AOResult<bool>();
            try
            {
                // The e-mail is sent as passed, separately from the token, so it can differ from
                // the signed-in account.
                var response = await PostAsync<ServerResponse<bool>>("Support/message", new { Email = email, Title = title, Message = message });
                // Success can still carry a false Result, because the bool comes straight from the
                // server.
                if (response != null && response.IsSuccess) res.SetSuccess(response.Result);
                else res.SetFailure(response?.Message);
            }
            catch (Exception ex)
            {
                res.SetError("SendMessageAsync_exception", ex.Message, ex);
            }
            return res;
        }
    }
}
