/*
 * Keeps a dictionary from user to that user's cart products in local storage under one key. The
 * last loaded copy sits in _products, and ProductCount holds the total over all users. Reading
 * replaces _products with the stored dictionary, or with an empty one when nothing is stored.
 * Adding reloads, appends to the user's list (creating it on first use), writes the whole
 * dictionary back and recounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services.ShoppingCart
{
    /// <summary>
    /// Cart products per user, kept in local storage under SHOPPING_CART_PRODUCTS.
    /// </summary>
    public class ShoppingCartService : IShoppingCartService
    {
        private readonly ILocalStorage _localStorage;
        private Dictionary<string, IList<TopProductModel>> _products = new Dictionary<string, IList<TopProductModel>>();

        public ShoppingCartService(ILocalStorage localStorage)
        {
            _localStorage = localStorage;
        }

        public int ProductCount { get; set; }

        public async Task<AOResult<Dictionary<string, IList<TopProductModel>>>> GetShoppingCartProductsAsync()
        {
            var res = new AOResult<Dictionary<string, IList<TopProductModel>>>();
            try
            {
                _products = await _localStorage.GetObjectAsync<Dictionary<string, IList<TopProductModel>>>(Constants.StorageKeys.SHOPPING_CART_PRODUCTS)
                    ?? new Dictionary<string, IList<TopProductModel>>();
                SetCountProduct();
                res.SetSuccess(_products);
            }
            catch (Exception ex)
            {
                res.SetError("GetShoppingCartProductsAsync_exception", ex.Message, ex);
            }
            return res;
        }

        public async Task<AOResult<bool>> AddProductToShoppingCartAsync(string user, TopProductModel product)
        {
            var res = new AOResult<bool>();
            try
            {
                var products = await GetShoppingCartProductsAsync();
                // Duplicates are kept: adding the same product twice gives two entries.
                if (!products.Result.TryGetValue(user, out var list)) products.Result[user] = list = new List<TopProductModel>();
                list.Add(product);
                await _localStorage.InsertObjectAsync(Constants.StorageKeys.SHOPPING_CART_PRODUCTS, products.Result);
                SetCountProduct();
                res.SetSuccess(true);
            }
            catch (Exception ex)
            {
                res.SetError("AddProductToShoppingCartAsync_exception", ex.Message, ex);
            }
            return res;
        }

        public void SetCountProduct()
        {
            // Sums across all users; for example, 2 items for one user and 3 for another gives 5.
            ProductCount = _products.Values.Sum(list => list.Count);
        }
    }
}
