/*
 * Drives the card game through authorized requests: it fetches the initial card, posts answers,
 * checks availability and resets. Each call except IsGamesAvailableAsync returns an AOResult whose
 * failure carries the server's message and whose error carries a per-method code. A game runs as
 * GetInitialCardAsync followed by repeated SetCardAnswerAsync calls, each handing back the card
 * the server returns next. A successful result with a null card ends the game.
 */
using System;
using System.Threading.Tasks;
using Credits.Enums;
using Credits.Models;

namespace Credits.Services
{
    /// <summary>
    /// The signed-in user's card game: the current card, answers, availability and reset. A null
    /// card in a successful result means the game is over.
    /// </summary>
    public class CardManager : BaseServiceWithAuthorization, ICardManager
    {
        public CardManager(IRestService restService, ILocalStorage localStorage)
            : base(restService, localStorage)
        {
        }

        /// <summary>
        /// id is the CardId of the card being answered.
        /// </summary>
        public async Task<AOResult<CardModel>> SetCardAnswerAsync(int id, EPreferences result)
        {
            var res = new AOResult<CardModel>();
            try
            {
                // The answer is sent as the integer value of the EPreferences member.
                var response = await PostAsync<ServerResponse<CardModel>>("Cards/answer", new { CardId = id, Answer = (int)result });
                if (response != null && response.IsSuccess) res.SetSuccess(response.Result);
                else res.SetFailure(response?.Message);
            }
            catch (Exception ex)
            {
                res.SetError("SetCardAnswerAsync_exception", ex.Message, ex);
            }
            return res;
        }

        public async Task<AOResult<CardModel>> GetInitialCardAsync()
        {
            var res = new AOResult<CardModel>();
            try
            {
                // A plain GET with no body. The server decides which card comes first.
                var response = await GetAsync<ServerResponse<CardModel>>("Cards/initial");
                if (response != null && response.IsSuccess) res.SetSuccess(response.Result);
                else res.SetFailure(response?.Message);
            }
            catch (Exception ex)
            {
                res.SetError("GetInitialCardAsync_exception", ex.Message, ex);
            }
            return res;
        }

        public async Task<bool> IsGamesAvailableAsync()
        {
            try
            {
                var response = await GetAsync<ServerResponse<bool>>("Cards/available");
                // Only a successful envelope whose Result is true counts as available.
                return response != null && response.IsSuccess && response.Result;
            }
            catch (Exception)
            {
                // A network error and "no games" both come out as false here, so callers cannot
                // tell them apart.
                return false;
            }
        }

        public async Task<AOResult<bool>> ResetGamesAsync()
        {
            var res = new AOResult<bool>();
            try
            {
                // The reset sends a null body, so the server needs nothing but the token.
                var response = await PostAsync<ServerResponse<bool>>("Cards/reset", null);
                // The bool comes straight from the server's Result, so success can still carry
                // false.
                if (response != null && response.IsSuccess) res.SetSuccess(response.Result);
                else res.SetFailure(response?.Message);
            }
            catch (Exception ex)
            {
                res.SetError("ResetGamesAsync_exception", ex.Message, ex);
            }
            return res;
        }
    }
}
