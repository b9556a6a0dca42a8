/*
 * Explicit values 0 to 6 fix each category's number; None, at 0, is the default.
 */
namespace Credits.Enums
{
	public enum ECategory
	{
		None = 0,
		Living = 1,
		FoodAndDrinks = 2,
		Shopping = 3,
		Travel = 4,
		Mobility = 5,
		Leisure = 6
	}
}
