/*
 * Turns off visible selection and separators for a NoSelectionListView when its element is
 * attached: the native list gets a transparent selector, cache hint and background, and the shared
 * element gets transparent, hidden separators.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Graphics.Drawables;
using Credits.Controls;
using Credits.Droid.Renderers;
using Android.Graphics;

[assembly: ExportRenderer(typeof(NoSelectionListView), typeof(NoSelectionListViewRenderer))]
namespace Credits.Droid.Renderers
{
    public class NoSelectionListViewRenderer : ListViewRenderer
    {
		#region Properties
        Android.Widget.ListView MyControl {
            get { return Control; }
        }

		NoSelectionListView MyListView
        {
            get { return Element as NoSelectionListView; }
        }
        #endregion

		#region Protected methods
		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.ListView> e)
		{
			base.OnElementChanged(e);

			UpdateListView();
		}

        #endregion

        #region Methods

        void UpdateListView()
        {
            // MyListView is null for any ListView that is not a NoSelectionListView, which leaves
            // that list untouched.
            if (MyListView == null) { return; }

            MyControl.Selector = new ColorDrawable(Xamarin.Forms.Color.Transparent.ToAndroid());
            MyControl.DrawingCacheBackgroundColor = Android.Graphics.Color.Transparent;
            MyControl.CacheColorHint = Android.Graphics.Color.Transparent;
            MyControl.SetBackgroundColor(Android.Graphics.Color.Transparent);

            // These write back to the shared element and override its own values; since this runs
            // only on element change, later changes are not undone.
            MyListView.SeparatorColor = Xamarin.Forms.Color.Transparent;
            MyListView.SeparatorVisibility = SeparatorVisibility.None;
        }
        #endregion
    }
}
