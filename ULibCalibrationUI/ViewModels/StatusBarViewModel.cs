/*
 * Passes the status-bar model's reactive properties through to the view by reference, so values
 * set through the model reach bindings with no copying or syncing.
 */
using System.Reactive.Linq;
using Prism.Mvvm;
using Reactive.Bindings;
using ULibCalibrationUI.Models;

namespace ULibCalibrationUI.ViewModels;

class StatusBarViewModel : BindableBase
{
    public ReactivePropertySlim<string> SerialNumber { get; }
    public ReactivePropertySlim<string> FirmwareVersion { get; }
    public ReactivePropertySlim<bool> IsConnected { get ; }
    public ReactivePropertySlim<bool> IsI1ProConnected { get; set; }

    public StatusBarViewModel(StatusBarModel model)
    {
        SerialNumber = model.SerialNumber;
        FirmwareVersion = model.FirmwareVersion;
        IsConnected = model.IsConnected;
        IsI1ProConnected = model.IsI1ProConnected;
    }
}
