/*
 * Drives MasterPageViewModel through its pages with navigation recorded instead of shown, checking
 * which page each step lands on. Singletons are registered so the view model and the test reach
 * the same ColorCalibrationManager and step model. Setting the step model's Level alone moves the
 * page, and Next from level 10 returns to level 0 and the first page.
 */
using System.Collections.Generic;
using LanviRa.Infrastructure;
using LanviRa.Models;
using LanviRa.ViewModels;
using Prism.Ioc;
using Prism.Regions;
using ULibCalibrationUI.Models;
using Xunit;

namespace Tests
{
    public class MasterPageViewModelTests
    {
        /// <summary>
        /// Keeps each navigation request as "region:view", so each assertion compares the latest
        /// entry through Pages[^1].
        /// </summary>
        private class RecordingRegionManager : IRegionManager
        {
            public List<string> Pages { get; } = new List<string>();

            public void RequestNavigate(string regionName, string source) => Pages.Add($"{regionName}:{source}");
        }

        [Fact]
        public void NextWalksThroughTheSteps()
        {
            var regions = new RecordingRegionManager();
            var container = new Container();
            container.RegisterInstance<IRegionManager>(regions);
            container.RegisterSingleton<ColorCalibrationManager>();
            container.RegisterSingleton<MasterPageModel>();
            container.RegisterSingleton<StatusBarModel>();
            container.RegisterSingleton<MessageBoxDialogService>();
            var wizard = container.Resolve<MasterPageViewModel>();
            var step = container.Resolve<ColorCalibrationManager>().ProcessStepModel;

            wizard.OnNavigatedTo(new NavigationContext());
            Assert.Equal("PageRegion:PrintCalibrationChartView", regions.Pages[^1]);

            // Next is disabled first, so the assertion below shows that moving on enables it
            // again.
            wizard.MasterPageModel.IsNextEnable.Value = false;
            wizard.NextCommand.Execute();
            Assert.Equal("PageRegion:NozzleCheckView", regions.Pages[^1]);
            Assert.True(wizard.MasterPageModel.IsNextEnable.Value);

            step.Level = 4;
            Assert.Equal("PageRegion:MeasureColorsOfCalibrationChart3View", regions.Pages[^1]);

            step.Level = 10;
            wizard.NextCommand.Execute();
            Assert.Equal(0, step.Level);
            Assert.Equal("PageRegion:PrintCalibrationChartView", regions.Pages[^1]);
        }
    }
}
