namespace Credits.Models
{
    /// <summary>
    /// What sign-in and sign-up give back; stored under Constants.StorageKeys.AUTH_TOKEN.
    /// </summary>
    public class AuthorizationTokenModel
    {
        public string Token { get; set; }

        /// <summary>
        /// The user's card number.
        /// </summary>
        public string Barcode { get; set; }

        public string ActivationCode { get; set; }

        public UserModel User { get; set; }
    }
}
