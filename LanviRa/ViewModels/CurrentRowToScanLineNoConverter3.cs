/*
 * Turns a zero-based row index into the scan-line number shown on screen by adding a fixed offset,
 * for one-way WPF bindings.
 */
using LanviRa.Infrastructure;
using LanviRa.Models;
using LanviRa.Properties;
using LanviRaCLI;
using Prism.Ioc;
using Prism.Regions;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Threading;
using ULibCommonCLI;

namespace LanviRa.ViewModels
{
    internal class CurrentRowToScanLineNoConverter3 : IValueConverter
    {
        /// <summary>
        /// Adds 20 to the zero-based row for display. Row 0 is shown as 20.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (int)value + 20;
        /// <summary>
        /// Only one-way bindings work here: writing a value back throws, and Convert needs a boxed
        /// int, or its cast fails.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
