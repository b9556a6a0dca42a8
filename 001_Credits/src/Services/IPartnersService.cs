/*
 * Declares async lookups of nearby partners, either all of them or only those in one category
 * chosen by an integer id, plus a call that lists the partner categories.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Credits.Models;

namespace Credits.Services
{
    public interface IPartnersService
    {
        Task<AOResult<IList<PartnerModel>>> GetPartnersNearbyAsync();

        Task<AOResult<IList<PartnerModel>>> GetPartnersNearbyByCategoryAsync(int categoryId);

        Task<AOResult<IList<PartnerCategoryModel>>> GetPartnersCategoriesAsync();        
    }
}
