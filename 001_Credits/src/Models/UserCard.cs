/*
 * A card number and its amount, both kept as strings.
 */
namespace Credits.Models
{
    public class UserCard
    {
        public UserCard(string number, string amount)
        {
            Number = number;
            Amount = amount;
        }

        public string Number { get; set; }
        public string Amount { get; set; }
    }
}
