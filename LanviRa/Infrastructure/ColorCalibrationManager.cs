using LanviRa.Models;
using LanviRaCLI;
using ULibCalibrationUI.Models;
using ULibCommonCLI;

namespace LanviRa.Infrastructure
{
    /// <summary>The devices and the wizard's step, shared by every page.</summary>
    internal class ColorCalibrationManager
    {
        /// <summary>The hand-held spectrophotometer.</summary>
        public EyeOneProManagerCLI eyeOneProManager { get; } = new EyeOneProManagerCLI();

        /// <summary>The printer and the calibration service.</summary>
        public LanviRaManagerCLI CalibrationService { get; } = new LanviRaManagerCLI();

        public ProcessStepModel ProcessStepModel { get; } = new ProcessStepModel();

        public bool IsPrinterConnected => CalibrationService.IsPrinterConnected;

        public bool IsMediaSetted => CalibrationService.IsMediaSetted;

        /// <summary>Shows the devices' data in the status bar in place of its placeholders.</summary>
        public ColorCalibrationManager(StatusBarModel statusBarModel)
        {
            statusBarModel.SerialNumber.Value = CalibrationService.SerialNumber;
            statusBarModel.FirmwareVersion.Value = CalibrationService.FirmwareVersion;
            statusBarModel.IsConnected.Value = CalibrationService.IsPrinterConnected;
            statusBarModel.IsI1ProConnected.Value = eyeOneProManager.IsConnected;
        }

        public void PrintNozzleCheckPattern() => CalibrationService.PrintNozzleCheckPattern();
    }
}
