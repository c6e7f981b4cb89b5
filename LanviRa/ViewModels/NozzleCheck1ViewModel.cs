/*
 * Handles the nozzle-check page. Printing runs on a pool thread behind a busy animation. When no
 * printer is connected, or the print fails, an error dialog is shown instead. A successful print
 * turns Next on and stamps the time in green. Navigation in turns Next off again, and the reprint
 * command sends the process back to step level 0.
 */
using LanviRa.Infrastructure;
using LanviRa.Models;
using LanviRa.Properties;
using LanviRaCLI;
using Prism.Ioc;
using Prism.Regions;
using Reactive.Bindings;
using System;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;

namespace LanviRa.ViewModels
{
    internal class NozzleCheck1ViewModel : ColorCalibrationViewModelBase
    {
        public FlowDocument Doc { get; }        
        public ReactiveCommand PrintNozzleCheckCommand { get; } = new ReactiveCommand();

        public ReactiveCommand PrintCalibrationChartAgainCommand { get; } = new ReactiveCommand();

        public ReactivePropertySlim<DateTime> PrintNozzleCheckTime { get; set; } = new ReactivePropertySlim<DateTime>();

        public ReactivePropertySlim<Brush> PrintNozzleCheckTimeColor { get; set; } = new ReactivePropertySlim<Brush>(Brushes.Transparent);

        public NozzleCheck1ViewModel(IRegionManager regionManager, IContainerExtension container, ColorCalibrationManager manager)
            : base(regionManager, container, manager)
        {
            var uri = new Uri(Resources.NozzleCheck1Path, UriKind.Relative);
            using var stream = Application.GetResourceStream(uri).Stream;
            Doc = (FlowDocument)XamlReader.Load(stream);
            PrintNozzleCheckCommand.Subscribe(OnPrintNozzleCheck);
            // Setting the level to 0 returns the process to its first step, where the calibration
            // chart is printed again.
            PrintCalibrationChartAgainCommand.Subscribe(() => ProcessStepModel.Level = 0);
        }

        //UI固まるから Task化
        async void OnPrintNozzleCheck()
        {
            // Because the method is async void, this try/catch is the only handler for failures,
            // including those thrown inside the awaited Task.Run.
            try
            {
                // A disconnected printer produces the communication-error dialog instead of an
                // exception.
                if (Manager.IsPrinterConnected == true)
                {
                    using (var animation = new ShowBusyAnimation())
                    {
                        await System.Threading.Tasks.Task.Run(() => PrintNozzleCheckPattern());
                    }
                }
                else
                {
                    using (var animation = new ShowBusyAnimation())
                    {
                        await System.Threading.Tasks.Task.Run(() =>
                        {
                            return MessageBoxDialogServiceLocator.ShowMessage(Resources.PrinterCommunicationErrorMessage, Resources.PrinterCommunicationError, (uint)System.Windows.MessageBoxImage.Error);
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text is used as both the message and the caption, for example the
                // missing-paper message from PrintNozzleCheckPattern.
                using (var animation = new ShowBusyAnimation())
                {
                    await System.Threading.Tasks.Task.Run(() =>
                    {
                        return MessageBoxDialogServiceLocator.ShowMessage(ex.Message, ex.Message, (uint)System.Windows.MessageBoxImage.Error);
                    });
                }
            }
        }

        /// <summary>
        /// This runs on a pool thread, and the order matters: the media check and the print come
        /// first, so if either throws, Next stays off and the timestamp stays unchanged.
        /// </summary>
        private void PrintNozzleCheckPattern()
        {
            if (this.Manager.IsMediaSetted == false)
            {
                throw new Exception(Resources.ThereIsNoPaperToThePrinter);
            }
            this.Manager.PrintNozzleCheckPattern();
            this.MasterPageModel.IsNextEnable.Value = true;
            this.PrintNozzleCheckTime.Value = DateTime.Now;
            this.PrintNozzleCheckTimeColor.Value = Brushes.Green;
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Each visit turns Next off, so the page needs a fresh successful print; the last
            // timestamp and its green colour stay from earlier visits.
            this.MasterPageModel.IsNextEnable.Value = false;
        }
    }
}
