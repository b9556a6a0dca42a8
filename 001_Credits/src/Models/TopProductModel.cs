namespace Credits.Models
{
    public class TopProductModel
    {
        /// <summary>
        /// May hold HTML, as Description and LongDescription do.
        /// </summary>
        public string Title { get; set; }
        public string Description { get; set; }
        public string LongDescription { get; set; }
        public string LargeImageUrl { get; set; }
        public decimal RetailPrice { get; set; }
        public decimal CreditPrice { get; set; }
    }
}
