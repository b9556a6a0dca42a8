using Android.OS;
using Xamarin.Forms.Platform.Android;

namespace Credits.Droid
{
	/// <summary>
	/// The launcher activity (see Properties/AndroidManifest.xml): it starts Forms and the shared App.
	/// </summary>
	public class MainActivity : FormsAppCompatActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			Xamarin.Forms.Forms.Init(this, savedInstanceState);
			Xamarin.FormsMaps.Init(this, savedInstanceState);

			LoadApplication(new App());
		}
	}
}
