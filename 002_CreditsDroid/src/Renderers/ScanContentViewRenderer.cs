using Android.Content;
using DraveLix.Android;
using DraveLix.Android.Recognition;
using System;
using System.ComponentModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Credits.Droid.Renderers;
using Credits.Helpers;
using Credits.Controls;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;

[assembly: ExportRenderer(typeof(ScanContentView), typeof(ScanContentViewRenderer))]
namespace Credits.Droid.Renderers
{
	/// <summary>
	/// Hosts a Scandit BarcodePicker as the native view; ScanStatus drives start, pause, resume and
	/// stop, and scanned data goes to ScannedCommand.
	/// </summary>
	public class ScanContentViewRenderer : ViewRenderer, IOnScanListener
	{
		private BarcodePicker _picker;
		private bool _isPaused;
		public ScanContentViewRenderer(Context context) : base(context) { }

		public void DidScan(IScanSession p0)
		{
			// Only the first newly recognised code is forwarded; any others in the same session
			// are dropped.
			var firstCode = p0.NewlyRecognizedCodes.First();

			// The command runs on the main thread so it can update Forms views.
			Device.BeginInvokeOnMainThread(() => ExecuteScanCommand(firstCode.Data));
		}

		protected override void OnElementChanged(ElementChangedEventArgs<View> e)
		{
			base.OnElementChanged(e);
			// A detached renderer has no element to scan for.
			if (e.NewElement == null)
				return;
			Initialize();
			UpdateStatus();
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName == nameof(ScanContentView.ScanStatus))
				UpdateStatus();

			if (e.PropertyName == nameof(ScanContentView.IsLightOn))
				UpdateTorch();
		}

		private void Initialize()
		{
			var earlierPicker = _picker;
			ScanditLicense.AppKey = Constants.SCANDIT_KEY;

			ScanSettings settings = ScanSettings.Create();
			int[] symbologies = {
				Barcode.SymbologyEan13,
				Barcode.SymbologyEan8,
				Barcode.SymbologyUpca,
				Barcode.SymbologyDataMatrix,
				Barcode.SymbologyQr,
				Barcode.SymbologyCode39,
				Barcode.SymbologyCode128,
				Barcode.SymbologyInterleaved2Of5,
				Barcode.SymbologyUpce
			};

			for (int i = 0; i < symbologies.Length; ++i)
			{
				settings.SetSymbologyEnabled(symbologies[i], true);
			}

			_picker = new BarcodePicker(Android.App.Application.Context.ApplicationContext, settings);
			_picker.OverlayView.SetBeepEnabled(false);
			_picker.OverlayView.SetVibrateEnabled(false);
			_picker.SetOnScanListener(this);

			_picker.SoundEffectsEnabled = true;

			SetNativeControl(_picker);
			// The picker of an earlier element is stopped and released once the new one replaced it.
			earlierPicker?.StopScanning();
			earlierPicker?.Dispose();

			UpdateTorch();
		}

		private void UpdateStatus()
		{
			var view = (ScanContentView)Element;

			if (view.ScanStatus == EScanStatus.Stop && _picker != null)
			{
				// A plain placeholder view replaces the picker before it is disposed, and nulling
				// it lets a later Scan status rebuild it.
				SetNativeControl(new Android.Views.View(global::Android.App.Application.Context.ApplicationContext));
				_picker.StopScanning();
				_isPaused = false;
				_picker.Dispose();
				_picker = null;
			}
			else if (view.ScanStatus == EScanStatus.Pause && _picker != null)
			{
				_picker.PauseScanning();
				_isPaused = true;
			}
			else if (view.ScanStatus == EScanStatus.Scan)
			{
				// Resume applies only after a pause; otherwise the picker is rebuilt if needed and
				// started once camera permission is granted.
				if (_isPaused)
				{
					_picker.ResumeScanning();
					_isPaused = false;
				}
				else
				{
					if (_picker == null)
						Initialize();

					GrantCameraPermissionsThenStartScanning();
				}
			}
		}

		private async void UpdateTorch()
		{
			// If barcode picker light is on then it turns off so setting a timeout to help on this
			await Task.Delay(250);
			// The picker may have been disposed during the delay.
			if (_picker == null)
				return;

			var view = (ScanContentView)Element;
			_picker.SwitchTorchOn(view.IsLightOn);
		}

		private void ExecuteScanCommand(object scannedData)
		{
			var view = (ScanContentView)Element;
			if (view == null)
				return;

			if (view.ScannedCommand.CanExecute(scannedData))
				view.ScannedCommand.Execute(scannedData);
		}

        /// <summary>
        /// Scanning starts only when permission was already granted or the request grants it; a
        /// denial leaves the picker idle. The null checks cover a picker disposed while the check or
        /// the request was pending.
        /// </summary>
        async void GrantCameraPermissionsThenStartScanning()
        {
            var cameraPermission = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
            if (cameraPermission != PermissionStatus.Granted)
            {
                var permissionRequestResult = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera);
                if (permissionRequestResult.ContainsKey(Permission.Camera))
                {
                    cameraPermission = permissionRequestResult[Permission.Camera];
                    if (cameraPermission == PermissionStatus.Granted)
                        _picker?.StartScanning();
                }
            }
            else
                _picker?.StartScanning();
        }
    }
}
