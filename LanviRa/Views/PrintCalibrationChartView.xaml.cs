/*
 * Loads the markup of the first wizard step, index 0 in MasterPageViewModel.Pages.
 */
using System.Windows.Controls;

namespace LanviRa.Views
{
    public partial class PrintCalibrationChartView : UserControl
    {
        public PrintCalibrationChartView()
        {
            InitializeComponent();
        }
    }
}
