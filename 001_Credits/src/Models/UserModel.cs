/*
 * The user's profile as deserialized, for example inside AuthorizationTokenModel.User.
 */
namespace Credits.Models
{
    public class UserModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Photo { get; set; }
        public string Address { get; set; }
        public string HouseNumber { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string CardNumber { get; set; }
        /// <summary>
        /// This is false when the field is missing from the JSON.
        /// </summary>
        public bool IsMale { get; set; }
    }
}
