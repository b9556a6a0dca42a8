// Written by hand in the form the Android resource generator gives: the ids of Resources/.
namespace Credits.Droid
{
	public partial class Resource
	{
		public partial class Drawable
		{
			public const int pin_location = 0x7f020000;
		}
	}
}
