using System.Threading.Tasks;

namespace Credits.Services
{
    /// <summary>
    /// Platform-specific dialer; the result reports whether the call could be started, without
    /// exceptions.
    /// </summary>
    public interface ICallService
    {
        /// <summary>
        /// Method call phone number
        /// </summary> 
        /// <param name="phoneNumber">phone number</param>
        Task<AOResult> CallPhoneNumberAsync(string phoneNumber);
    }
}
