/*
 * Supplies the Android layout insets to shared code; all four paddings are zero, so this service
 * adds no extra top, bottom or side margin to pages.
 */
using Android.Graphics;
using Android.Support.V4.Widget;
using Android.Views;
using Credits.Services;

[assembly: Xamarin.Forms.Dependency(typeof(Credits.Droid.Services.LayoutsConstraintsService))]

namespace Credits.Droid.Services
{
	public class LayoutsConstraintsService : ILayoutsConstraints
	{
		public double TopPadding
		{
			get { return 0; }
		}

		public double BottomPadding
		{
			get { return 0; }
		}

		public double LeftPadding
		{
			get { return 0; }
		}

		public double RightPadding
		{
			get { return 0; }
		}
	}
}
