/*
 * Loads the markup of wizard step 5 of 11, index 4 in MasterPageViewModel.Pages.
 */
using System.Windows.Controls;

namespace LanviRa.Views
{
    public partial class MeasureColorsOfCalibrationChart3View : UserControl
    {
        public MeasureColorsOfCalibrationChart3View()
        {
            InitializeComponent();
        }
    }
}
