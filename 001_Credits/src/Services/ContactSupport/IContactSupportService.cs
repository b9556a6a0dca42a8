/*
 * Declares one async call that sends a support message built from an email, a title and a body.
 */
using System.Threading.Tasks;

namespace Credits.Services.ContactSupport
{
    public interface IContactSupportService
    {        
        Task<AOResult<bool>> SendMessageAsync(string email, string title, string message);       
    }
}
