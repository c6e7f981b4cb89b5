/*
 * Runs the calibration-chart printing page for three charts chosen by the command parameter. Each
 * print runs on a pool thread behind a busy animation, after checks for the printer connection and
 * loaded media. A successful print marks the chart as printed and stamps its time in green. Next
 * turns on once charts 0 and 1 are both printed. Navigation in clears the printed flags and turns
 * Next off.
 */
using LanviRa.Infrastructure;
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
    internal class PrintCalibrationChartViewModel : ColorCalibrationViewModelBase
    {
        public FlowDocument Doc { get; }
        /// <summary>
        /// The parameter is turned into a chart index through ToString and Convert.ToInt32, so "0",
        /// "1" and "2" select the three charts.
        /// </summary>
        public ReactiveCommand<object> PrintChartCommand { get; } = new ReactiveCommand<object>();

        public ReactivePropertySlim<DateTime> FirstChartPrintTime { get; set; } = new ReactivePropertySlim<DateTime>();

        public ReactivePropertySlim<DateTime> SecondChartPrintTime { get; set; } = new ReactivePropertySlim<DateTime>();

        public ReactivePropertySlim<DateTime> ThirdChartPrintTime { get; set; } = new ReactivePropertySlim<DateTime>();

        public ReactivePropertySlim<Brush> FirstChartPrintTimeColor { get; set; } = new ReactivePropertySlim<Brush>(Brushes.Transparent);

        public ReactivePropertySlim<Brush> SecondChartPrintTimeColor { get; set; } = new ReactivePropertySlim<Brush>(Brushes.Transparent);

        public ReactivePropertySlim<Brush> ThirdChartPrintTimeColor { get; set; } = new ReactivePropertySlim<Brush>(Brushes.Transparent);

        /// <summary>
        /// Per-chart printed flags, indexed 0 to 2 like the command parameter and cleared on each
        /// navigation in.
        /// </summary>
        private bool[] printedChart = new bool[3];

        public PrintCalibrationChartViewModel(IRegionManager regionManager, IContainerExtension container, ColorCalibrationManager manager)
            : base(regionManager, container, manager)
        {
            var uri = new Uri(Resources.PrintCalibrationChartPath, UriKind.Relative);
            using var stream = Application.GetResourceStream(uri).Stream;
            Doc = (FlowDocument)XamlReader.Load(stream);
            this.PrintChartCommand.Subscribe(OnPrintChart);
        }

        //UI固まるからTask化
        async void OnPrintChart(object obj)
        {
            // The parameter is converted inside the Task.Run lambda, so a null or non-numeric
            // parameter also ends in the catch dialog.
            try
            {
                if(Manager.IsPrinterConnected == true)
                {
                    using (var animation = new ShowBusyAnimation())
                    {
                        await System.Threading.Tasks.Task.Run(() => PrintChart(Convert.ToInt32(obj.ToString())));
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
                // Failures from the media check, the print and the conversion all end here, shown
                // with the exception text as both message and caption.
                using (var animation = new ShowBusyAnimation())
                {
                    await System.Threading.Tasks.Task.Run(() =>
                    {
                        return MessageBoxDialogServiceLocator.ShowMessage(ex.Message, ex.Message, (uint)System.Windows.MessageBoxImage.Error);
                    });
                }
            }
        }

        private void PrintChart(int index)
        {
            // With no media, the method throws before printing, so no flag, timestamp or Next
            // change happens.
            if (this.Manager.IsMediaSetted == false)
            {
                throw new Exception(Resources.ThereIsNoPaperToThePrinter);
            }
            this.Manager.CalibrationService.PrintCalibrationChart(index);
            // An index outside 0 to 2 throws here at the latest, and the catch in OnPrintChart
            // reports it.
            this.printedChart[index] = true;

            switch (index)
            {
                case 0:
                    this.FirstChartPrintTime.Value = DateTime.Now;
                    this.FirstChartPrintTimeColor.Value = Brushes.Green;
                    break;
                case 1:
                    this.SecondChartPrintTime.Value = DateTime.Now;
                    this.SecondChartPrintTimeColor.Value = Brushes.Green;
                    break;
                case 2:
                    this.ThirdChartPrintTime.Value = DateTime.Now;
                    this.ThirdChartPrintTimeColor.Value = Brushes.Green;
                    break;
            }

            // Only the first two charts are required, and the third is optional. For example,
            // printing 0 and then 2 keeps Next off, and printing 1 afterwards turns it on.
            if (printedChart[0] == true && printedChart[1] == true)
            {
                this.MasterPageModel.IsNextEnable.Value = true;
            }
        }
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            this.MasterPageModel.IsNextEnable.Value = false;
            // Only the flags are reset, so earlier timestamps and green colours stay visible while
            // a fresh pair of prints is required.
            printedChart[0] = printedChart[1] = printedChart[2] = false;
        }
    }
}
