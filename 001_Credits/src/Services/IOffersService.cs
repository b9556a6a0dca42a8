/*
 * Declares two async reads: one returns a list of offers, and the other returns offer categories
 * as plain strings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services
{
    public interface IOffersService
    {
        Task<AOResult<IList<OfferModel>>> GetOffersAsync();

        Task<AOResult<IList<string>>> GetOffersCategoriesAsync();
    }
}
