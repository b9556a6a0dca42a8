/*
 * Fixed, non-contiguous partner category numbers; only None shares its number with an ECategory
 * member.
 */
namespace Credits.Enums
{
    public enum EPartnerCategory
    {
        None = 0,
        Living = 195,
        Mobility = 196,
        FoodAndDrinks = 197,
        Leisure = 199,
        Business = 201,
        Shopping = 301,
        Travel = 307
    }
}
