using LanviRa.Infrastructure;
using Prism.Ioc;
using Prism.Regions;
using Reactive.Bindings;
using System;

namespace LanviRa.ViewModels
{
    /// <summary>
    /// The wizard: shows the page of ProcessStepModel.Level in PageRegion, and Next moves on a step.
    /// </summary>
    internal class MasterPageViewModel : ColorCalibrationViewModelBase
    {
        /// <summary>The pages, in the order of ProcessStepModel.Level.</summary>
        public static readonly string[] Pages =
        {
            "PrintCalibrationChartView",
            "NozzleCheckView",
            "NozzleCheck1View",
            "MeasureColorsOfCalibrationChartView",
            "MeasureColorsOfCalibrationChart3View",
            "MeasureColorsOfCalibrationChart4View",
            "MeasureColorsOfCalibrationChart5View",
            "MeasureColorsOfCalibrationChart6View",
            "MeasureColorsOfCalibrationChart7View",
            "MeasureColorsOfCalibrationChart8View",
            "MeasureColorsOfCalibrationChart9View",
        };

        public ReactiveCommand NextCommand { get; } = new ReactiveCommand();

        public MasterPageViewModel(IRegionManager regionManager, IContainerExtension container, ColorCalibrationManager manager)
            : base(regionManager, container, manager)
        {
            // After the last step the wizard starts again from the first.
            NextCommand.Subscribe(() => ProcessStepModel.Level = (ProcessStepModel.Level + 1) % Pages.Length);
            ProcessStepModel.PropertyChanged += (sender, e) => ShowPage();
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            ShowPage();
        }

        /// <summary>
        /// Enables Next before the page is shown: the pages that gate it turn it off in their
        /// constructor or OnNavigatedTo, which run after.
        /// </summary>
        private void ShowPage()
        {
            MasterPageModel.IsNextEnable.Value = true;
            RegionManager.RequestNavigate("PageRegion", Pages[ProcessStepModel.Level]);
        }
    }
}
