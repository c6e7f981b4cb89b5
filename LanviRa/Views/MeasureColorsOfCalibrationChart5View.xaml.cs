/*
 * Loads the markup of wizard step 7 of 11, index 6 in MasterPageViewModel.Pages.
 */
using System.Windows.Controls;

namespace LanviRa.Views
{
    public partial class MeasureColorsOfCalibrationChart5View : UserControl
    {
        public MeasureColorsOfCalibrationChart5View()
        {
            InitializeComponent();
        }
    }
}
