/*
 * Loads the master page's markup; the code-behind adds no behaviour of its own.
 */
using System.Windows.Controls;

namespace LanviRa.Views
{
    public partial class MasterPageView : UserControl
    {
        public MasterPageView()
        {
            InitializeComponent();
        }
    }
}
