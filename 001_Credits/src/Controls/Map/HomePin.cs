/*
 * Mutable data holder pairing a pin's label, address and icon with a map Position.
 */
using Xamarin.Forms.Maps;

namespace Credits.Controls.Map
{
	public class HomePin
	{
		public HomePin()
		{
		}

		public string Label { get; set; }
		public string Address { get; set; }
		public string PinIcon { get; set; }
		public Position Position { get; set; }
	}
}
