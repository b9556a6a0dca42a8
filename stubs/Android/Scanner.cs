// Stands in for the barcode scanner engine's Android binding (DraveLix.Android, DraveLix.Android.Recognition). Its
// licence check stays in force: the licence server's stand-in refuses every key, so the picker never scans.
using System;
using System.Collections.Generic;
using Android.Content;
using DraveLix.Android.Recognition;

namespace DraveLix.Android
{
    public static class ScanditLicense
    {
        public static string AppKey { internal get; set; }
    }

    /// <summary>
    /// The engine's licence server. This stand-in refuses every app key.
    /// </summary>
    internal static class LicenseServer
    {
        internal static bool Validate(string appKey) => false;
    }

    public class ScanSettings
    {
        private readonly HashSet<int> _symbologies = new HashSet<int>();

        private ScanSettings()
        {
        }

        public static ScanSettings Create() => new ScanSettings();

        public void SetSymbologyEnabled(int symbology, bool enabled)
        {
            if (enabled)
                _symbologies.Add(symbology);
            else
                _symbologies.Remove(symbology);
        }
    }

    public interface IScanSession
    {
        IList<Barcode> NewlyRecognizedCodes { get; }
    }

    public interface IOnScanListener
    {
        void DidScan(IScanSession p0);
    }

    public class ScanOverlay
    {
        public bool BeepEnabled { get; private set; }
        public bool VibrateEnabled { get; private set; }

        public void SetBeepEnabled(bool enabled) => BeepEnabled = enabled;

        public void SetVibrateEnabled(bool enabled) => VibrateEnabled = enabled;
    }

    /// <summary>
    /// The camera scanner view. Scanning needs a licence the licence server accepts; without one it never
    /// starts, so no scan is ever reported to the listener.
    /// </summary>
    public class BarcodePicker : global::Android.Views.View
    {
        private readonly ScanSettings _settings;
        private IOnScanListener _listener;

        public BarcodePicker(Context context, ScanSettings settings) : base(context)
        {
            _settings = settings;
        }

        public ScanOverlay OverlayView { get; } = new ScanOverlay();

        public bool IsScanning { get; private set; }

        public bool IsTorchOn { get; private set; }

        public void SetOnScanListener(IOnScanListener listener) => _listener = listener;

        public void StartScanning()
        {
            IsScanning = LicenseServer.Validate(ScanditLicense.AppKey);
            if (!IsScanning)
                Console.WriteLine("Scanner: the licence server refused the app key; scanning is off.");
        }

        public void StopScanning() => IsScanning = false;

        public void PauseScanning() => IsScanning = false;

        public void ResumeScanning() => StartScanning();

        public void SwitchTorchOn(bool on) => IsTorchOn = on;
    }
}

namespace DraveLix.Android.Recognition
{
    public class Barcode
    {
        public const int SymbologyEan13 = 0x1;
        public const int SymbologyEan8 = 0x2;
        public const int SymbologyUpca = 0x4;
        public const int SymbologyUpce = 0x8;
        public const int SymbologyCode128 = 0x10;
        public const int SymbologyCode39 = 0x20;
        public const int SymbologyInterleaved2Of5 = 0x40;
        public const int SymbologyQr = 0x100;
        public const int SymbologyDataMatrix = 0x200;

        public Barcode(string data) => Data = data;

        public string Data { get; }
    }
}
