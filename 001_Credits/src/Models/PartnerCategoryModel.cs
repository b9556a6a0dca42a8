/*
 * A partner category made of a display name, a numeric id and an EPartnerCategory value. All three
 * are set together in the constructor.
 */
using Credits.Enums;

namespace Credits.Models
{
    public class PartnerCategoryModel
    {
        /// <param name="id">The id sent as categoryId.</param>
        public PartnerCategoryModel(string name, int id, EPartnerCategory category)
        {
            Name = name;
            Id = id;
            ECategory = category;
        }

        public string Name { get; set; }
        public int Id { get; set; }
        public EPartnerCategory ECategory { get; set; }
    }
}
