/*
 * Shows the chart-measurement instructions: the constructor parses a XAML flow document from an
 * application resource into Doc, and each navigation to the page clears keyboard focus.
 */
using LanviRa.Infrastructure;
using LanviRa.Properties;
using Prism.Ioc;
using Prism.Regions;
using System;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;

namespace LanviRa.ViewModels
{
    internal class MeasureColorsOfCalibrationChartViewModel : ColorCalibrationViewModelBase
    {
        public FlowDocument Doc { get; }
        public MeasureColorsOfCalibrationChartViewModel(IRegionManager regionManager, IContainerExtension container, ColorCalibrationManager manager)
            : base(regionManager, container, manager)
        {
            var uri = new Uri(Resources.MeasureColorsOfCalirationChartPath, UriKind.Relative);
            using var stream = Application.GetResourceStream(uri).Stream;
            // XamlReader.Load reads the whole stream here, so the using declaration can close it
            // when the constructor ends.
            Doc = (FlowDocument)XamlReader.Load(stream);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            Keyboard.ClearFocus();
        }
    }
}
