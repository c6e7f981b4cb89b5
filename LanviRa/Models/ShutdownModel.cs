/*
 * Asks through MessageBoxDialogService whether to quit, and shuts the application down only when
 * the answer is Yes.
 */
using LanviRa.Infrastructure;
using LanviRa.Properties;
using Prism.Regions;
using System.Windows;

namespace LanviRa.Models
{
    internal static class ShutdownModel
    {
        /// <summary>Asks whether to quit and, on Yes, shuts the application down.</summary>
        public static void Shutdown(MessageBoxDialogService dialogService, IRegionManager regionManager)
        {
            // ShowMessage splits this type into its low four bits, YesNo, and the next four bits,
            // Question.
            var answer = dialogService.ShowMessage(Resources.ShutdownQuestion, Resources.Shutdown, (uint)MessageBoxButton.YesNo | (uint)MessageBoxImage.Question);
            if (answer == (int)MessageBoxResult.Yes)
            {
                Application.Current.Shutdown();
            }
        }
    }
}
