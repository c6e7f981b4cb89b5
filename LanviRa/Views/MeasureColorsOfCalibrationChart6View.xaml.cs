/*
 * Loads the markup of wizard step 8 of 11, index 7 in MasterPageViewModel.Pages.
 */
using System.Windows.Controls;

namespace LanviRa.Views
{
    public partial class MeasureColorsOfCalibrationChart6View : UserControl
    {
        public MeasureColorsOfCalibrationChart6View()
        {
            InitializeComponent();
        }
    }
}
