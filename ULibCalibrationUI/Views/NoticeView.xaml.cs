using System.Windows.Controls;

namespace ULibCalibrationUI.Views;

/// <summary>
/// A notice page; the region manager's naming convention gives it NoticeViewModel, which shows the
/// NoticeModel that the caller registers.
/// </summary>
public partial class NoticeView : UserControl
{
    public NoticeView()
    {
        InitializeComponent();
    }
}
