/*
 * Restyles every Xamarin.Forms Picker on Android. Once the base renderer has built the native
 * control, it clears the control's colours, turns off text suggestions, and takes font size and
 * text colour from app resources.
 */
using Credits.Droid.Renderers;
using Credits.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Picker), typeof(CustomPickerRenderer))]
namespace Credits.Droid.Renderers
{
	public class CustomPickerRenderer : PickerRenderer
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
		{
			base.OnElementChanged(e);
			if (Control != null)
			{
				Control.SetBackgroundColor(Color.Transparent.ToAndroid());
				Control.SetHighlightColor(Color.Transparent.ToAndroid());
				Control.SetLinkTextColor(Color.Transparent.ToAndroid());
				Control.InputType = Android.Text.InputTypes.TextFlagNoSuggestions;
				// Size and colour are looked up by resource key, so editing those app entries
				// restyles every picker.
				Control.TextSize = (float)StyleManager.GetAppResource<double>("FontSize_16");
				Control.SetTextColor(StyleManager.GetAppResource<Xamarin.Forms.Color>("cardTextColor").ToAndroid());

			}
		}
	}
}
