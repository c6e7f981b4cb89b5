/*
 * Loads the markup of wizard step 3 of 11, index 2 in Pages.
 */
using System.Windows.Controls;

namespace LanviRa.Views
{
    public partial class NozzleCheck1View : UserControl
    {
        public NozzleCheck1View()
        {
            InitializeComponent();
        }
    }
}
