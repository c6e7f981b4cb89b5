/*
 * Loads the markup of wizard step 10 of 11, index 9 in MasterPageViewModel.Pages.
 */
using System.Windows.Controls;

namespace LanviRa.Views
{
    public partial class MeasureColorsOfCalibrationChart8View : UserControl
    {
        public MeasureColorsOfCalibrationChart8View()
        {
            InitializeComponent();
        }
    }
}
