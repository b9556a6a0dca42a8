/*
 * Exposes three bindable properties (scan status, a command for scan results, and a light flag) so
 * a page can bind them in XAML; the class itself never reads or acts on these values.
 */
using Xamarin.Forms;

namespace Credits.Controls
{
	public class ScanContentView : ContentView
	{
		public ScanContentView()
		{
		}

		/// <summary>
		/// Starts as EScanStatus.Unknown until bound or set; OneWay pushes source changes into the
		/// view only.
		/// </summary>
		public static readonly BindableProperty ScanStatusProperty = BindableProperty.Create(
			nameof(ScanStatus), 
			typeof(EScanStatus),
			typeof(ScanContentView),
			EScanStatus.Unknown,
			BindingMode.OneWay);

		public EScanStatus ScanStatus
		{
			get { return (EScanStatus)GetValue(ScanStatusProperty); }
			set { SetValue(ScanStatusProperty, value); }
		}

		/// <summary>
		/// Defaults to null, so code invoking ScannedCommand must check it first.
		/// </summary>
		public static readonly BindableProperty ScannedCommandProperty = BindableProperty.Create(
			nameof(ScannedCommand), 
			typeof(System.Windows.Input.ICommand),
			typeof(ScanContentView),
			null,
			BindingMode.OneWay);

		public System.Windows.Input.ICommand ScannedCommand
		{
			get { return (System.Windows.Input.ICommand)GetValue(ScannedCommandProperty); }
			set { SetValue(ScannedCommandProperty, value); }
		}

		/// <summary>
		/// Defaults to false, so the light counts as off unless bound.
		/// </summary>
		public static readonly BindableProperty IsLightOnProperty = BindableProperty.Create(
			nameof(IsLightOn), 
			typeof(bool),
			typeof(ScanContentView),
			false,
			BindingMode.OneWay);

		public bool IsLightOn
		{
			get { return (bool)GetValue(IsLightOnProperty); }
			set { SetValue(IsLightOnProperty, value); }
		}
	}
}
