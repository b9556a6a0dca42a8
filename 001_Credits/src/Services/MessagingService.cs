/*
 * Checks that the device can send e-mail, opens its composer addressed to emailTo, and wraps the
 * outcome in an already completed AOResult task. True means only that the composer was opened, not
 * that mail was sent.
 */
using System;
using System.Threading.Tasks;
using Plugin.Messaging;

namespace Credits.Services
{
    /// <summary>
    /// Opens the device's e-mail composer.
    /// </summary>
    public class MessagingService : IMessagingService
    {
        public Task<AOResult<bool>> SendEmailAsync(string emailTo)
        {
            var res = new AOResult<bool>();
            try
            {
                var emailMessenger = CrossMessaging.Current.EmailMessenger;
                if (emailMessenger.CanSendEmail)
                {
                    emailMessenger.SendEmail(emailTo);
                    res.SetSuccess(true);
                }
                else res.SetFailure();
            }
            catch (Exception ex)
            {
                res.SetError("SendEmailAsync_exception", ex.Message, ex);
            }
            return Task.FromResult(res);
        }
    }
}
