/*
 * Runs the chart-scanning page. It loads the instruction document, shares the board model's
 * current row and LED brushes with the view, and lets the arrow commands move the current row. On
 * navigation in it clears earlier scans and wires the scanner manager's events to the board model
 * and to its own handlers. Next stays off until the board model raises ScanAllLines. Navigation
 * out removes the same handlers and, only if every line was scanned, hands each scan's lab and
 * spectrum to the calibration service. A scanner report that IsCalibrated turned false queues an
 * error message and sends the process back to step level 4.
 */
using LanviRa.Infrastructure;
using LanviRa.Models;
using LanviRa.Properties;
using LanviRaCLI;
using Prism.Ioc;
using Prism.Regions;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using ULibCommonCLI;

namespace LanviRa.ViewModels
{
    internal class MeasureColorsOfCalibrationChart9ViewModel : ColorCalibrationViewModelBase
    {
        public FlowDocument Doc { get; }

        /// <summary>
        /// The board model holds the rows, the LED brushes and the collected scan data, and its
        /// CurrentRow is the value that the arrow commands move.
        /// </summary>
        public I1Pro2BoardModel CBModel { get; set; } = new I1Pro2BoardModel(24, 12);

        public ReactiveProperty<int> ScanLineNo { get; }
        public ReactivePropertySlim<Brush> LeftLedBrush { get; set; }
        public ReactivePropertySlim<Brush> RightLedBrush { get; set; }
        public ReactiveCommand ArrowUpCommand { get; } = new ReactiveCommand();
        public ReactiveCommand ArrowDownCommand { get; } = new ReactiveCommand();
        /// <summary>
        /// ChartNo is read only once, when the constructor builds the scan-data checker, so
        /// changing it afterwards does not change which chart is checked.
        /// </summary>
        public ReactiveProperty<int> ChartNo { get; } = new ReactiveProperty<int>(3);
        public ReactiveProperty<bool> IsEnableUpArrowCommond { get; } = new ReactiveProperty<bool>();
        public ReactiveProperty<bool> IsEnableDownArrowCommond { get; } = new ReactiveProperty<bool>();

        /// <summary>
        /// Set by ScanAllLines and cleared on each navigation in; it changes the down-arrow limit
        /// and decides whether scan data is handed over on leave.
        /// </summary>
        private bool isAllLineScaned;
        private Gallania2CheckScanDataCLI checkScanData;

        public MeasureColorsOfCalibrationChart9ViewModel(IRegionManager regionManager, IContainerExtension container, ColorCalibrationManager manager)
            : base(regionManager, container, manager)
        {
            var uri = new Uri(Resources.MeasureColorsOfCalirationChart5Path, UriKind.Relative);
            using var stream = Application.GetResourceStream(uri).Stream;
            Doc = (FlowDocument)XamlReader.Load(stream);
            // These assignments share the board model's property objects instead of copying them,
            // so LED changes made by the board model reach the view directly.
            LeftLedBrush = CBModel.LeftLedBrush;
            RightLedBrush = CBModel.RightLedBrush;
            checkScanData = new Gallania2CheckScanDataCLI(ChartNo.Value);

            // The binding runs one way only: the arrows change CBModel.CurrentRow, the new value
            // flows into ScanLineNo, and its PropertyChanged recomputes the arrow-enable flags.
            ScanLineNo = CBModel.ObserveProperty(x => x.CurrentRow).ToReactiveProperty();
            ArrowUpCommand.Subscribe(ArrowUpClicked);
            ArrowDownCommand.Subscribe(ArrowDownClicked);
            this.MasterPageModel.IsNextEnable.Value = false;
            CBModel.ScanAllLines += CBModel_ScanAllLines;
            ScanLineNo.PropertyChanged += ScanLineNo_PropertyChanged;
        }

        private void ScanLineNo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While the board reports no bottom line, both arrow flags are left as they are.
            if (CBModel.BottomScanLine == 0)
            {
                return;
            }

            // The up arrow is off on row 0, so the row cannot drop below zero through the view.
            IsEnableUpArrowCommond.Value = ScanLineNo.Value == 0 ? false : true;
            if (isAllLineScaned)
            {
                //全スキャンが終了したら下矢印でスキャンした最終行にしか移動しないようにする
                IsEnableDownArrowCommond.Value = ScanLineNo.Value + 1 == CBModel.BottomScanLine ? false : true;
            }
            else
            {
                // For example, with BottomScanLine 5 the down arrow can reach row 5 while
                // scanning, and after the full scan it turns off at row 4.
                IsEnableDownArrowCommond.Value = ScanLineNo.Value == CBModel.BottomScanLine ? false : true;
            }
        }

        private void CBModel_ScanAllLines(object sender, EventArgs e)
        {
            // This handler is the only place that turns Next back on after navigation in or an
            // LED-on report has turned it off.
            MasterPageModel.IsNextEnable.Value = true;
            isAllLineScaned = true;
        }

        /// <summary>
        /// Each LED-on report from the scanner turns Next off, whichever side it names.
        /// </summary>
        private void LedOn(bool isRight)
        {
            MasterPageModel.IsNextEnable.Value = false;
        }
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            Keyboard.ClearFocus();
            CBModel.ClearScanData();
            // With the data cleared, Next and the hand-over wait for every line to be scanned again.
            isAllLineScaned = false;
            MasterPageModel.IsNextEnable.Value = false;
            // Each += here has a matching -= in OnNavigatedFrom, so repeated visits do not stack
            // duplicate handlers on the long-lived scanner manager.
            CBModel.IsScanDataValid += checkScanData.IsScanDataValid;
            Manager.eyeOneProManager.PropertyChanged += EyeOneProManager_PropertyChanged;
            Manager.eyeOneProManager.ScanData += CBModel.ScanData;
            Manager.eyeOneProManager.LedOn += CBModel.LedOn;
            Manager.eyeOneProManager.LedOff += CBModel.LedOff;
            // LedOn has two subscribers, the board model's LED handler and this view model's
            // handler, which turns Next off.
            Manager.eyeOneProManager.LedOn += LedOn;
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            CBModel.IsScanDataValid -= checkScanData.IsScanDataValid;
            Manager.eyeOneProManager.PropertyChanged -= EyeOneProManager_PropertyChanged;
            Manager.eyeOneProManager.ScanData -= CBModel.ScanData;
            Manager.eyeOneProManager.LedOn -= CBModel.LedOn;
            Manager.eyeOneProManager.LedOff -= CBModel.LedOff;
            Manager.eyeOneProManager.LedOn -= LedOn;
            // A partial scan is not handed over, so leaving before ScanAllLines keeps the
            // calibration service's earlier data untouched.
            if (isAllLineScaned)
            {
                // The array has the same length as the board's scans and carries only lab and
                // spectrum for each entry.
                var calScandataArrary = new LanviRaCLI.LanviRaManagerCLI.I1ProScanData[CBModel.scanData_.Length];
                for (var i = 0; i < CBModel.scanData_.Length; i++)
                {
                    calScandataArrary[i] = new LanviRaCLI.LanviRaManagerCLI.I1ProScanData();
                    calScandataArrary[i].lab = CBModel.scanData_[i].lab;
                    calScandataArrary[i].spectrum = CBModel.scanData_[i].spectrum;
                }
                this.Manager.CalibrationService.SetScanData(calScandataArrary);
            }
        }

        /// <summary>
        /// The arrow methods change the row without bounds checks; the limits come from the enable
        /// flags set in ScanLineNo_PropertyChanged.
        /// </summary>
        private void ArrowUpClicked()
        {
            CBModel.CurrentRow--;
        }

        private void ArrowDownClicked()
        {
            CBModel.CurrentRow++;
        }

        private void EyeOneProManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsCalibrated changes are handled, and only a change to false starts the
            // recovery steps.
            if (e.PropertyName == "IsCalibrated")
            {
                if (Manager.eyeOneProManager.IsCalibrated == false)
                {
                    //UIスレッドでメッセージボックスを表示
                    //スキャナの通信エラーです。再生始めからやり直してください。
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Show();
                    }));
                    //最初からやり直しにするため、レベルを直接変えておく。
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Show returns at its first await, so this second queued item can set the
                        // level while the message box is still open.
                        Manager.ProcessStepModel.Level = 4;
                    }));
                }
            }
        }

        /// <summary>
        /// The message box runs on a pool thread while the busy animation is shown, and the
        /// animation is disposed only after the dialog returns.
        /// </summary>
        async void Show()
        {
            using (var animation = new ShowBusyAnimation())
            {
                await System.Threading.Tasks.Task.Run(() =>
                {
                    return MessageBoxDialogServiceLocator.ShowMessage(Resources.ScannerCommunicationErrorMessage, Resources.ScannerCommunicationError, (uint)System.Windows.MessageBoxImage.Error);
                });
            }
        }
    }
}
