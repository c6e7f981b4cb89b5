/*
 * Loads the notice page's markup; App opens MainRegion on this page first.
 */
using System.Windows.Controls;

namespace LanviRa.Views
{
    public partial class NoticeView : UserControl
    {
        public NoticeView()
        {
            InitializeComponent();
        }
    }
}
