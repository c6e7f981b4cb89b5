// Stand-in for LanviRaCLI.LanviRaManagerCLI, the native wrapper of the printer and the
// calibration service. The printer is not here: this plain stand-in reports a connected printer
// with paper and writes one Trace line for each call with its arguments.
using System.Diagnostics;

namespace LanviRaCLI
{
    public class LanviRaManagerCLI
    {
        /// <summary>The measurement of one patch.</summary>
        public class I1ProScanData
        {
            public float[] lab = new float[3];

            public float[] spectrum = new float[36];
        }

        public bool IsPrinterConnected { get; set; } = true;

        public bool IsMediaSetted { get; set; } = true;

        public string SerialNumber { get; set; } = "STAND-IN";

        public string FirmwareVersion { get; set; } = "0.0";

        public void SetScanData(I1ProScanData[] scanData) => Trace.WriteLine($"SetScanData({scanData.Length} patches)");

        public void PrintCalibrationChart(int index) => Trace.WriteLine($"PrintCalibrationChart({index})");

        public void PrintNozzleCheckPattern() => Trace.WriteLine("PrintNozzleCheckPattern()");

        public void HeadCleanning(int level, bool[] nozzlePositions) => Trace.WriteLine($"HeadCleanning({level}, [{string.Join(", ", nozzlePositions)}])");
    }
}
