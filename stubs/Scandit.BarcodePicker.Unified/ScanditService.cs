// Stands in for the barcode scanner's cross-platform package (Scandit.BarcodePicker.Unified): the
// shared picker and its licence. The licence server stand-in here refuses every key.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Scandit.BarcodePicker.Unified.Abstractions;

namespace Scandit.BarcodePicker.Unified
{
    public static class ScanditService
    {
        public static License ScanditLicense { get; } = new License();

        /// <summary>The one picker the app shares.</summary>
        public static IBarcodePicker BarcodePicker { get; } = new Picker();
    }

    public class License
    {
        public string AppKey { get; set; }
    }

    /// <summary>
    /// The scanner maker's licence server. It accepts no key, so the picker never runs.
    /// </summary>
    internal static class LicenseServer
    {
        public static bool Accepts(string appKey) => false;
    }

    internal class Picker : IBarcodePicker
    {
        private IScanSettings _settings;

        public string CancelButtonText { get; set; }

        public IScanSettings GetDefaultScanSettings() => new ScanSettings();

        /// <summary>
        /// Settings reach the engine only under a licence; the licence server refuses the app key,
        /// so they never do and the picker reports no scan.
        /// </summary>
        public Task ApplySettingsAsync(IScanSettings settings)
        {
            if (LicenseServer.Accepts(ScanditService.ScanditLicense.AppKey))
                _settings = settings;
            else
                Console.WriteLine("Scanner: the licence server refused the app key; scanning is off.");
            return Task.CompletedTask;
        }
    }

    internal class ScanSettings : IScanSettings
    {
        private readonly HashSet<Symbology> _enabled = new HashSet<Symbology>();

        public void EnableSymbology(Symbology symbology, bool enabled)
        {
            if (enabled) _enabled.Add(symbology); else _enabled.Remove(symbology);
        }
    }
}

namespace Scandit.BarcodePicker.Unified.Abstractions
{
    public interface IBarcodePicker
    {
        string CancelButtonText { set; }

        IScanSettings GetDefaultScanSettings();

        Task ApplySettingsAsync(IScanSettings settings);
    }

    public interface IScanSettings
    {
        void EnableSymbology(Symbology symbology, bool enabled);
    }

    public enum Symbology
    {
        Ean13,
        Ean8,
        Upca,
        Upce,
        Qr,
        DataMatrix,
    }
}
