/*
 * Returns a fixed user card and accepts any gift card activation after a 300 ms delay, without
 * contacting a server.
 */
using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services
{
    public class UserCardService : IUserCardService
    {
        public Task<UserCard> GetUserCardAsync(int userId)
        {
            return Task.FromResult(new UserCard("12345678987654321", "50"));
        }

        public async Task<bool> ActivateGiftCardAsync(string cardNumber, string activationCode)
        {
            await Task.Delay(300).ConfigureAwait(false);
            return true;
        }

    }
}
