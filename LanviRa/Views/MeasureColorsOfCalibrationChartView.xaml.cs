/*
 * Loads the markup of wizard step 4 of 11, index 3 in MasterPageViewModel.Pages.
 */
using System.Windows.Controls;

namespace LanviRa.Views
{
    public partial class MeasureColorsOfCalibrationChartView : UserControl
    {
        public MeasureColorsOfCalibrationChartView()
        {
            InitializeComponent();
        }
    }
}
