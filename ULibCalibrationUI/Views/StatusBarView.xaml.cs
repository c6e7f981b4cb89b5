using System.Windows.Controls;

namespace ULibCalibrationUI.Views;

/// <summary>The status bar; the region manager's naming convention gives it StatusBarViewModel.</summary>
public partial class StatusBarView : UserControl
{
    public StatusBarView()
    {
        InitializeComponent();
    }
}
