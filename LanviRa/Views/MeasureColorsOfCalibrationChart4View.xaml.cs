/*
 * Loads the markup of wizard step 6 of 11, index 5 in MasterPageViewModel.Pages.
 */
using System.Windows.Controls;

namespace LanviRa.Views
{
    public partial class MeasureColorsOfCalibrationChart4View : UserControl
    {
        public MeasureColorsOfCalibrationChart4View()
        {
            InitializeComponent();
        }
    }
}
