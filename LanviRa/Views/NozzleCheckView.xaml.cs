/*
 * Loads the markup of wizard step 2 of 11, index 1 in Pages.
 */
using System.Windows.Controls;

namespace LanviRa.Views
{
    public partial class NozzleCheckView : UserControl
    {
        public NozzleCheckView()
        {
            InitializeComponent();
        }
    }
}
