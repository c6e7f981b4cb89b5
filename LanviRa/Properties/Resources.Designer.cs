// Written by hand: WPF's first markup pass does not compile the class that MSBuild would generate.
using System.Resources;

namespace LanviRa.Properties
{
    /// <summary>The strings of Resources.resx.</summary>
    internal static class Resources
    {
        internal static ResourceManager ResourceManager { get; } = new ResourceManager("LanviRa.Properties.Resources", typeof(Resources).Assembly);

        internal static string NoticePath => ResourceManager.GetString(nameof(NoticePath));
        internal static string PrintCalibrationChartPath => ResourceManager.GetString(nameof(PrintCalibrationChartPath));
        internal static string NozzleCheckPath => ResourceManager.GetString(nameof(NozzleCheckPath));
        internal static string NozzleCheck1Path => ResourceManager.GetString(nameof(NozzleCheck1Path));
        internal static string MeasureColorsOfCalirationChartPath => ResourceManager.GetString(nameof(MeasureColorsOfCalirationChartPath));
        internal static string MeasureColorsOfCalirationChart3Path => ResourceManager.GetString(nameof(MeasureColorsOfCalirationChart3Path));
        internal static string MeasureColorsOfCalirationChart4Path => ResourceManager.GetString(nameof(MeasureColorsOfCalirationChart4Path));
        internal static string MeasureColorsOfCalirationChart5Path => ResourceManager.GetString(nameof(MeasureColorsOfCalirationChart5Path));
        internal static string MeasureColorsOfCalirationChart6Path => ResourceManager.GetString(nameof(MeasureColorsOfCalirationChart6Path));
        internal static string MeasureColorsOfCalirationChart8Path => ResourceManager.GetString(nameof(MeasureColorsOfCalirationChart8Path));
        internal static string ScannerCommunicationError => ResourceManager.GetString(nameof(ScannerCommunicationError));
        internal static string ScannerCommunicationErrorMessage => ResourceManager.GetString(nameof(ScannerCommunicationErrorMessage));
        internal static string PrinterCommunicationError => ResourceManager.GetString(nameof(PrinterCommunicationError));
        internal static string PrinterCommunicationErrorMessage => ResourceManager.GetString(nameof(PrinterCommunicationErrorMessage));
        internal static string ThereIsNoPaperToThePrinter => ResourceManager.GetString(nameof(ThereIsNoPaperToThePrinter));
        internal static string Shutdown => ResourceManager.GetString(nameof(Shutdown));
        internal static string ShutdownQuestion => ResourceManager.GetString(nameof(ShutdownQuestion));
    }
}
