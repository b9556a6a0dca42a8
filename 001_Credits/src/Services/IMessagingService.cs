using System.Threading.Tasks;

namespace Credits.Services
{
    /// <summary>
    /// Opens the platform mail composer for the given recipient address.
    /// </summary>
    public interface IMessagingService
    {
        /// <summary>
        /// Method for call dialog window for sending email
        /// </summary>
        /// <param name="emailTo">Address to which to send mail/letter</param>
        Task<AOResult<bool>> SendEmailAsync(string emailTo);
    }
}
