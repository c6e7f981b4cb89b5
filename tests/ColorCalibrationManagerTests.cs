/*
 * Checks that building a ColorCalibrationManager over a fresh StatusBarModel leaves the status bar
 * showing the calibration service's serial number and firmware version, with both connection flags
 * set.
 */
using LanviRa.Infrastructure;
using ULibCalibrationUI.Models;
using Xunit;

namespace Tests
{
    public class ColorCalibrationManagerTests
    {
        [Fact]
        public void StatusBarShowsTheDevicesData()
        {
            var statusBar = new StatusBarModel();

            var manager = new ColorCalibrationManager(statusBar);

            Assert.Equal(manager.CalibrationService.SerialNumber, statusBar.SerialNumber.Value);
            Assert.Equal(manager.CalibrationService.FirmwareVersion, statusBar.FirmwareVersion.Value);
            Assert.True(statusBar.IsConnected.Value);
            Assert.True(statusBar.IsI1ProConnected.Value);
        }
    }
}
