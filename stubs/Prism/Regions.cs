// Stand-in for Prism.Regions of the Prism library, which the registry does not serve: named
// regions in XAML, navigation between views, and the view models' navigation callbacks.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Prism.Ioc;

namespace Prism.Regions
{
    /// <summary>Tells a navigation; the view models read nothing from it.</summary>
    public class NavigationContext
    {
    }

    /// <summary>A view model that is told when its view enters or leaves a region.</summary>
    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }

    public interface IRegionManager
    {
        /// <summary>Shows the view registered under <paramref name="source"/> in the region <paramref name="regionName"/>.</summary>
        void RequestNavigate(string regionName, string source);
    }

    public class RegionManager : IRegionManager
    {
        /// <summary>Marks a ContentControl in XAML as the region of that name.</summary>
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        private static readonly Dictionary<string, ContentControl> regions = new Dictionary<string, ContentControl>();

        private readonly IContainerExtension container;

        public RegionManager(IContainerExtension container)
        {
            this.container = container;
        }

        public static string GetRegionName(DependencyObject element) => (string)element.GetValue(RegionNameProperty);

        public static void SetRegionName(DependencyObject element, string value) => element.SetValue(RegionNameProperty, value);

        private static void OnRegionNameChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            regions[(string)e.NewValue] = (ContentControl)element;
        }

        public void RequestNavigate(string regionName, string source)
        {
            var view = (FrameworkElement)container.Resolve(typeof(object), source);
            // Ns.Views.XView is given Ns.ViewModels.XViewModel from the view's own assembly.
            var viewModelName = view.GetType().FullName.Replace(".Views.", ".ViewModels.") + "Model";
            view.DataContext = container.Resolve(view.GetType().Assembly.GetType(viewModelName, true));

            var region = regions[regionName];
            ((region.Content as FrameworkElement)?.DataContext as INavigationAware)?.OnNavigatedFrom(new NavigationContext());
            region.Content = view;
            (view.DataContext as INavigationAware)?.OnNavigatedTo(new NavigationContext());
        }
    }
}
