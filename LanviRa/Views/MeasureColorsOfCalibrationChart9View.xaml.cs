/*
 * Loads the markup of the last wizard step, 11 of 11; Next wraps to step 1.
 */
using System.Windows.Controls;

namespace LanviRa.Views
{
    public partial class MeasureColorsOfCalibrationChart9View : UserControl
    {
        public MeasureColorsOfCalibrationChart9View()
        {
            InitializeComponent();
        }
    }
}
