/*
 * Shows the notice document with two choices. Next fills the main, step and status-bar regions
 * with the master page, process step and status-bar views. Cancel passes the dialog locator and
 * region manager to ShutdownModel.Shutdown.
 */
using LanviRa.Infrastructure;
using LanviRa.Models;
using LanviRa.Properties;
using Prism.Ioc;
using Prism.Regions;
using Reactive.Bindings;
using System;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;

namespace LanviRa.ViewModels
{
    internal class NoticeViewModel : ColorCalibrationViewModelBase
    {
        public FlowDocument Doc { get; }
        public ReactiveCommand CanselButtonCommand { get; } = new ReactiveCommand();

        public ReactiveCommand NextButtonCommand { get; } = new ReactiveCommand();

        public NoticeViewModel(IRegionManager regionManager, IContainerExtension container, ColorCalibrationManager manager)
            : base(regionManager, container, manager)
        {
            var uri = new Uri(Resources.NoticePath, UriKind.Relative);
            using var stream = Application.GetResourceStream(uri).Stream;
            Doc = (FlowDocument)XamlReader.Load(stream);

            NextButtonCommand.Subscribe(OnNext);
            // The lambda captures the constructor's regionManager parameter, while OnNext uses the
            // RegionManager property.
            CanselButtonCommand.Subscribe(() => ShutdownModel.Shutdown(MessageBoxDialogServiceLocator, regionManager));
        }

        private void OnNext()
        {
            // Region and view names are plain strings, so each must match a registered region and
            // view for the navigation to land.
            this.RegionManager.RequestNavigate("MainRegion", "MasterPageView");
            this.RegionManager.RequestNavigate("StepRegion", "ProcessStepView");
            this.RegionManager.RequestNavigate("StatusBarRegion", "StatusBarView");
        }
    }
}
