/*
 * An offer with its display text, photo, category and contact details. The constructor fills the
 * four core fields and leaves the rest to be set afterwards.
 */
using Credits.Enums;

namespace Credits.Models
{
    public class OfferModel
    {
        /// <summary>
        /// LongDescription, Street, City, Email, Index and WebSite stay null until they are
        /// assigned.
        /// </summary>
        public OfferModel(string title, string photo, string description, ECategory category)
        {
            Title = title;
            Photo = photo;
            Description = description;
            Category = category;
        }

        public string Title { get; set; }
        public string Photo { get; set; }
        public string Description { get; set; }
        public ECategory Category { get; set; }
        public string LongDescription { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Phone number.
        /// </summary>
        public string Index { get; set; }
        public string WebSite { get; set; }
    }
}
