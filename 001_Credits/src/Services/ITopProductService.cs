/*
 * Declares a single async call that returns the list of top products inside an AOResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services
{
    public interface ITopProductService
    {
        Task<AOResult<IList<TopProductModel>>> GetTopProductsAsync();
    }
}
