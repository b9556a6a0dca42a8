/*
 * Declares an async read of cart products grouped under string keys and an async call that adds a
 * product for a given user string. It also has a settable ProductCount property alongside a
 * synchronous SetCountProduct method.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services.ShoppingCart
{
    public interface IShoppingCartService
    {
        Task<AOResult<Dictionary<string, IList<TopProductModel>>>> GetShoppingCartProductsAsync();

        Task<AOResult<bool>> AddProductToShoppingCartAsync(string user, TopProductModel product);

        void SetCountProduct();

        int ProductCount { get; set; }

    }
}
