/*
 * Tests the game, coins and sticker services directly on AppServices, without screens. Each test
 * signs up a new account first. xUnit makes a new class instance per test, so each test gets its
 * own services and stored token.
 */
using System.Threading.Tasks;
using Credits.Enums;
using Credits.Services;
using Credits.Services.Coins;
using Credits.Services.Sticker;
using Xunit;

namespace Credits.Tests
{
    public class GameCoinsStickerTests
    {
        private readonly AppServices _app = new AppServices();

        /// <summary>
        /// A new service on every access, built on the same Rest and Storage.
        /// </summary>
        private CoinsManagerService Coins => new CoinsManagerService(_app.Rest, _app.Storage);

        /// <summary>
        /// Balance as the server reports it after the calls so far.
        /// </summary>
        private async Task<double> BalanceAsync() => (await Coins.GetCoinBalance()).Result.BalanceDetails.Amount;

        [Fact]
        public async Task Game_PlayedToItsFinalCard_AwardsCredits_AndResetStartsAgain()
        {
            await _app.SignUpAndInAsync();
            var cards = new CardManager(_app.Rest, _app.Storage);
            Assert.True(await cards.IsGamesAvailableAsync());

            var card = (await cards.GetInitialCardAsync()).Result;
            var first = card.CardId;
            var award = card.CoinsAward;
            // Answers left until the card marked final comes back. Each card on the way must carry
            // question text.
            while (!card.IsFinal)
            {
                Assert.NotNull(card.Question.QuestionText);
                card = (await cards.SetCardAnswerAsync(card.CardId, EPreferences.Left)).Result;
            }
            // Answering the final card succeeds with a null Result.
            var last = await cards.SetCardAnswerAsync(card.CardId, EPreferences.Right);

            Assert.True(last.IsSuccess);
            Assert.Null(last.Result);
            Assert.False(await cards.IsGamesAvailableAsync());
            // The final card's award equals the whole balance, so a new account starts with none.
            Assert.Equal(award, await BalanceAsync());

            Assert.True((await cards.ResetGamesAsync()).Result);
            Assert.True(await cards.IsGamesAvailableAsync());
            // After the reset the game begins again at the same first card.
            Assert.Equal(first, (await cards.GetInitialCardAsync()).Result.CardId);
        }

        [Fact]
        public async Task EachShare_RaisesTheBalanceByItsCoins()
        {
            await _app.SignUpAndInAsync();

            foreach (var network in new[] { ESocialNetworkType.Facebook, ESocialNetworkType.Twitter, ESocialNetworkType.Instagram })
            {
                var before = await BalanceAsync();
                var shared = await Coins.GetCoinsForSharing(network);
                Assert.True(shared.IsSuccess, network.ToString());
                Assert.True(shared.Result.Amount > 0);
                // Each share raises the balance by exactly the amount it reports.
                Assert.Equal(before + shared.Result.Amount, await BalanceAsync());
            }
        }

        [Fact]
        public async Task Sticker_IsRedeemedOnce_ThenRefusedWithItsMessage()
        {
            var token = await _app.SignUpAndInAsync();
            var stickers = new StickerService(_app.Rest, _app.Storage);

            Assert.True((await stickers.MarkStickerAsScannedAsync("STK-AMS-001", token.Barcode)).IsSuccess);
            // A new account's balance after one sticker is 10.
            Assert.Equal(10, await BalanceAsync());

            // The same code a second time is refused, and an unknown code gives its own message.
            var again = await stickers.MarkStickerAsScannedAsync("STK-AMS-001", token.Barcode);
            Assert.False(again.IsSuccess);
            Assert.Equal("This sticker has already been used", again.Message);
            Assert.Equal("Unknown sticker code", (await stickers.MarkStickerAsScannedAsync("NO-SUCH-CODE", token.Barcode)).Message);
        }
    }
}
