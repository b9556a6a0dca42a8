/*
 * Styles the native Android text box behind an ExtendedEntry once the platform control exists: it
 * clears the background when HasBorder is false, pads 20 pixels on the left, and takes its hint
 * and text colors from the app resources named placeHolderColor and cardTextColor.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Credits.Controls;
using Android.Widget;
using Credits.Droid.Renderers;
using Credits.Helpers;

[assembly: ExportRenderer(typeof(ExtendedEntry), typeof(ExtendedEntryRenderer))]
namespace Credits.Droid.Renderers
{
	public class ExtendedEntryRenderer : EntryRenderer
	{
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
		{
			base.OnElementChanged(e);

			// Every step below writes to Control, so nothing is applied while it is null.
			if (Control == null)
				return;

            ExtendedEntry view = (ExtendedEntry)Element;
            if (!view.HasBorder) {
                SetBorder(view);
            }

            Control.SetPadding(20, 0, 0, 0);
            Control.Hint = Element.Placeholder;
            Control.SetHintTextColor(StyleManager.GetAppResource<Color>("placeHolderColor").ToAndroid());
            Control.SetTextColor(StyleManager.GetAppResource<Color>("cardTextColor").ToAndroid());

            Control.TextAlignment = Android.Views.TextAlignment.Center;
            Control.Gravity = Android.Views.GravityFlags.CenterVertical;
        }

        void SetBorder(ExtendedEntry view) {
            Control?.SetBackgroundColor(Color.Transparent.ToAndroid());
        }
	}
}
