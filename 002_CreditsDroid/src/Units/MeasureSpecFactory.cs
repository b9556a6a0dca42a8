/*
 * Packs and unpacks Android measure specs, which keep the mode in the top two bits of an int and
 * the size in the lower 30.
 */
using Android.Views;

namespace Credits.Droid.Units
{
	static class MeasureSpecFactory
	{
		public static int GetSize(int measureSpec)
		{
			// Support per https://developer.xamarin.com/guides/android/platform_features/custom_renderers/customizing_events/
			const int ModeMask = 0x3 << 30;
			// Clearing the two mode bits leaves the size: an exactly-200 spec, 0x40000000 plus
			// 200, gives 200.
			return measureSpec & ~ModeMask;
		}

		/// <summary>
		/// Adding acts like a bitwise OR only while size fits in the low 30 bits, because the mode
		/// values sit above them.
		/// </summary>
		public static int MakeMeasureSpec(int size, MeasureSpecMode mode)
		{
			// Support per https://developer.xamarin.com/guides/android/platform_features/custom_renderers/customizing_events/
			return size + (int)mode;
		}
	}
}
