/*
 * Base of the wizard's view models. It keeps the region manager and the shared
 * ColorCalibrationManager, resolves the MasterPageModel and MessageBoxDialogService singletons
 * from the container, and reads ProcessStepModel through the manager, so every page works on one
 * step value and one Next flag.
 */
using LanviRa.Models;
using Prism.Ioc;
using Prism.Regions;

namespace LanviRa.Infrastructure
{
    /// <summary>Base of the wizard's view models: what every page shares, and navigation that does nothing.</summary>
    internal abstract class ColorCalibrationViewModelBase : INavigationAware
    {
        protected ColorCalibrationViewModelBase(IRegionManager regionManager, IContainerExtension container, ColorCalibrationManager manager)
        {
            RegionManager = regionManager;
            Manager = manager;
            MasterPageModel = container.Resolve<MasterPageModel>();
            MessageBoxDialogServiceLocator = container.Resolve<MessageBoxDialogService>();
        }

        protected IRegionManager RegionManager { get; }

        protected ColorCalibrationManager Manager { get; }

        /// <summary>The wizard's Next, shared by every page.</summary>
        public MasterPageModel MasterPageModel { get; }

        protected ProcessStepModel ProcessStepModel => Manager.ProcessStepModel;

        protected MessageBoxDialogService MessageBoxDialogServiceLocator { get; }

        /// <summary>
        /// Does nothing here; a page overrides it to react when shown, as MasterPageViewModel does
        /// to show its step.
        /// </summary>
        public virtual void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public virtual void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
