/*
 * Starts the application by hand. It builds the container and region manager, registers the shared
 * singletons and every navigable page under its class name, then shows the main window and sends
 * MainRegion to the notice page. Singletons are created on first resolve, so their order of
 * registration does not matter as long as all come before that resolve.
 */
using LanviRa.Infrastructure;
using LanviRa.Models;
using LanviRa.Views;
using Prism.Ioc;
using Prism.Regions;
using System.Windows;
using ULibCalibrationUI.Models;

namespace LanviRa
{
    /// <summary>LanviRa: registers the shared objects and the pages, then opens the window on the notice page.</summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var container = new Container();
            var regionManager = new RegionManager(container);
            container.RegisterInstance<IRegionManager>(regionManager);
            // ColorCalibrationManager's constructor takes StatusBarModel, so it fills in the same
            // StatusBarModel instance that every later resolve receives.
            container.RegisterSingleton<ColorCalibrationManager>();
            container.RegisterSingleton<MasterPageModel>();
            container.RegisterSingleton<StatusBarModel>();
            container.RegisterSingleton<MessageBoxDialogService>();

            // Keyed on the class name alone, so "NoticeView" means LanviRa's NoticeView here;
            // another view with that name would replace it.
            container.RegisterForNavigation<NoticeView>();
            container.RegisterForNavigation<MasterPageView>();
            container.RegisterForNavigation<ProcessStepView>();
            container.RegisterForNavigation<ULibCalibrationUI.Views.StatusBarView>();
            container.RegisterForNavigation<PrintCalibrationChartView>();
            container.RegisterForNavigation<NozzleCheckView>();
            container.RegisterForNavigation<NozzleCheck1View>();
            container.RegisterForNavigation<MeasureColorsOfCalibrationChartView>();
            container.RegisterForNavigation<MeasureColorsOfCalibrationChart3View>();
            container.RegisterForNavigation<MeasureColorsOfCalibrationChart4View>();
            container.RegisterForNavigation<MeasureColorsOfCalibrationChart5View>();
            container.RegisterForNavigation<MeasureColorsOfCalibrationChart6View>();
            container.RegisterForNavigation<MeasureColorsOfCalibrationChart7View>();
            container.RegisterForNavigation<MeasureColorsOfCalibrationChart8View>();
            container.RegisterForNavigation<MeasureColorsOfCalibrationChart9View>();

            new Shell().Show();
            regionManager.RequestNavigate("MainRegion", "NoticeView");
        }
    }
}
