/*
 * Loads the markup of wizard step 9 of 11, index 8 in MasterPageViewModel.Pages.
 */
using System.Windows.Controls;

namespace LanviRa.Views
{
    public partial class MeasureColorsOfCalibrationChart7View : UserControl
    {
        public MeasureColorsOfCalibrationChart7View()
        {
            InitializeComponent();
        }
    }
}
