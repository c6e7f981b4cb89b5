/*
 * Wizard page for checking print-head nozzles and running head cleaning. The constructor loads the
 * page's FlowDocument from an application resource and wires two commands to async handlers. Each
 * handler checks the printer connection and then runs its work on a worker thread under a busy
 * animation. Any exception from that work comes back through the await and is shown as a dialog. A
 * successful nozzle print enables Next and marks its time green; OnNavigatedTo clears Next again
 * on each arrival. Head cleaning reads the selected level and head pairs, passes them to the
 * calibration service, and marks its own time without touching Next.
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
    /// <summary>
    /// Nozzle-check page with head cleaning, where a strength level and head pairs are chosen.
    /// </summary>
    internal class NozzleCheckViewModel : ColorCalibrationViewModelBase
    {
        /// <summary>
        /// Parsed once in the constructor from a relative resource URI, so the document content is
        /// fixed for the life of this view model.
        /// </summary>
        public FlowDocument Doc { get; }        
        public ReactiveCommand PrintNozzleCheckCommand { get; } = new ReactiveCommand();

        public ReactiveCommand HeadCleanningCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// Holds the default DateTime with a transparent brush until the first successful print, so
        /// no time is visible before then.
        /// </summary>
        public ReactivePropertySlim<DateTime> PrintNozzleCheckTime { get; set; } = new ReactivePropertySlim<DateTime>();

        public ReactivePropertySlim<Brush> PrintNozzleCheckTimeColor { get; set; } = new ReactivePropertySlim<Brush>(Brushes.Transparent);
        /// <summary>
        /// CL1 to CL3 behave as an exclusive choice of cleaning level; CL1 is the default.
        /// </summary>
        public ReactiveProperty<bool> CL1 { get; set; } = new ReactiveProperty<bool>(true);

        public ReactiveProperty<bool> CL2 { get; set; } = new ReactiveProperty<bool>(false);

        public ReactiveProperty<bool> CL3 { get; set; } = new ReactiveProperty<bool>(false);
        /// <summary>
        /// Every head pair starts selected, so cleaning covers all pairs unless the user clears
        /// some.
        /// </summary>
        public ReactiveProperty<bool> AB { get; set; } = new ReactiveProperty<bool>(true);
        public ReactiveProperty<bool> CD { get; set; } = new ReactiveProperty<bool>(true);
        public ReactiveProperty<bool> EF { get; set; } = new ReactiveProperty<bool>(true);
        public ReactiveProperty<bool> GH { get; set; } = new ReactiveProperty<bool>(true);
        public ReactiveProperty<bool> IJ { get; set; } = new ReactiveProperty<bool>(true);
        public ReactiveProperty<bool> KL { get; set; } = new ReactiveProperty<bool>(true);

        /// <summary>
        /// Set only when the cleaning call returns without throwing; a failed cleaning leaves the
        /// previous time and colour in place.
        /// </summary>
        public ReactivePropertySlim<DateTime> HeadCleanningTime { get; set; } = new ReactivePropertySlim<DateTime>();

        public ReactivePropertySlim<Brush> HeadCleanningTimeColor { get; set; } = new ReactivePropertySlim<Brush>(Brushes.Transparent);

        public NozzleCheckViewModel(IRegionManager regionManager, IContainerExtension container, ColorCalibrationManager manager)
            : base(regionManager, container, manager)
        {
            var uri = new Uri(Resources.NozzleCheckPath, UriKind.Relative);
            using var stream = Application.GetResourceStream(uri).Stream;
            Doc = (FlowDocument)XamlReader.Load(stream);
            // Both handlers are async void, so each one catches its own exceptions; nothing
            // reaches the command.
            PrintNozzleCheckCommand.Subscribe(OnPrintNozzleCheck);
            HeadCleanningCommand.Subscribe(OnHeadCleanning);
        }

        /// <summary>
        /// Same flow as printing: a disconnected printer gives an error dialog, and other errors
        /// show the exception message.
        /// </summary>
        async void OnHeadCleanning()
        {
            try
            {
                // Any value other than true takes the error branch, and nothing is sent to the
                // printer.
                if (Manager.IsPrinterConnected == true)
                {
                    using (var animation = new ShowBusyAnimation())
                    {
                        // HeadCleanning reads the CL and head-pair properties on the worker
                        // thread, so it uses their values at the moment the task runs.
                        await System.Threading.Tasks.Task.Run(() => HeadCleanning());
                    }
                }
                else
                {
                    using (var animation = new ShowBusyAnimation())
                    {
                        await System.Threading.Tasks.Task.Run(() =>
                        {
                            // The dialog call also runs inside Task.Run, so the busy animation
                            // stays up until the dialog returns; its result is discarded.
                            return MessageBoxDialogServiceLocator.ShowMessage(Resources.PrinterCommunicationErrorMessage, Resources.PrinterCommunicationError, (uint)System.Windows.MessageBoxImage.Error);
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                using (var animation = new ShowBusyAnimation())
                {
                    await System.Threading.Tasks.Task.Run(() =>
                    {
                        // The exception message is used both as the dialog text and as its
                        // caption.
                        return MessageBoxDialogServiceLocator.ShowMessage(ex.Message, ex.Message, (uint)System.Windows.MessageBoxImage.Error);
                    });
                }
            }
        }


        //UI固まるから Task化
        async void OnPrintNozzleCheck()
        {
            try
            {
                if (Manager.IsPrinterConnected == true)
                {
                    using (var animation = new ShowBusyAnimation())
                    {
                        // The missing-paper exception and any failure from the manager's print
                        // call surface at this await and go to the catch block below.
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
                using (var animation = new ShowBusyAnimation())
                {
                    await System.Threading.Tasks.Task.Run(() =>
                    {
                        return MessageBoxDialogServiceLocator.ShowMessage(ex.Message, ex.Message, (uint)System.Windows.MessageBoxImage.Error);
                    });
                }
            }
        }

        private void PrintNozzleCheckPattern()
        {
            // A missing-paper condition is thrown so that OnPrintNozzleCheck reports it through
            // its catch block.
            if (this.Manager.IsMediaSetted == false)
            {
                throw new Exception(Resources.ThereIsNoPaperToThePrinter);
            }
            this.Manager.PrintNozzleCheckPattern();
            // Next stays enabled only until the next OnNavigatedTo, which turns it off again.
            this.MasterPageModel.IsNextEnable.Value = true;
            this.PrintNozzleCheckTime.Value = DateTime.Now;
            this.PrintNozzleCheckTimeColor.Value = Brushes.Green;
        }

        /// <summary>
        /// Head cleaning does not check for paper and does not enable Next; only the nozzle print
        /// does.
        /// </summary>
        private void HeadCleanning()
        {
            // CL1 has priority over CL2; if neither is selected, level 3 is used.
            var level = this.CL1.Value == true ? 1 : this.CL2.Value == true ? 2 : 3;

            // The order of the array is AB, CD, EF, GH, IJ, KL, indexed 0 to 5.
            bool[] nozzlePositions = new bool[6];
            // For example, if the user clears CD and IJ, the array becomes true, false, true,
            // true, false, true.
            nozzlePositions[0] = this.AB.Value;
            nozzlePositions[1] = this.CD.Value;
            nozzlePositions[2] = this.EF.Value;
            nozzlePositions[3] = this.GH.Value;
            nozzlePositions[4] = this.IJ.Value;
            nozzlePositions[5] = this.KL.Value;

            // The level is always 1, 2 or 3; with CL1 false and CL2 true it is 2, and with all
            // three false it is 3.
            this.Manager.CalibrationService.HeadCleanning(level, nozzlePositions);
            this.HeadCleanningTime.Value = DateTime.Now;
            this.HeadCleanningTimeColor.Value = Brushes.Green;
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A nozzle print from an earlier visit does not count toward Next, although its time
            // and green colour stay on screen.
            this.MasterPageModel.IsNextEnable.Value = false;
        }
    }
}
