/*
 * Holds status-bar state as observable reactive properties; the constructor seeds the serial
 * number and firmware text and sets both connection flags to false.
 */
using Reactive.Bindings;


namespace ULibCalibrationUI.Models;

public class StatusBarModel
{
    public ReactivePropertySlim<string> SerialNumber { get; set; } = new();
    public ReactivePropertySlim<string> FirmwareVersion { get; set; } = new();
    /// <summary>
    /// With no setter, this property instance never changes; only its Value does.
    /// </summary>
    public ReactivePropertySlim<bool> IsConnected { get; } = new();

    public ReactivePropertySlim<bool> IsI1ProConnected { get; set; } = new();

    public StatusBarModel()
    {
        SerialNumber.Value = "0123456789";
        FirmwareVersion.Value = "ABCDEFGHIJKLMN";
        IsConnected.Value = false;
        IsI1ProConnected.Value = false;
    }
}
