/*
 * A partner record as it is deserialized: id, category id, texts, photo, contact fields, a nested
 * PartnerAddressModel and coordinates. CrossSharingService shares its Title, Description and
 * WebSite.
 */
namespace Credits.Models
{
    public class PartnerModel
    {
        public int Id { get; set; }
        public int CategoryId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string LongDescription { get; set; }
        public string Photo { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string WebSite { get; set; }
        /// <summary>
        /// Phone number.
        /// </summary>
        public string Index { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// This sits alongside the flat Street and City fields. A record may carry either of them,
        /// or both.
        /// </summary>
        public PartnerAddressModel Address { get; set; }
        /// <summary>
        /// Coordinates are doubles, so a missing value deserializes as 0.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class PartnerAddressModel
    {
        public string City { get; set; }
        public string Address1 { get; set; }
        public string HouseNumber { get; set; }
    }
}
