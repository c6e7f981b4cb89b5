using System.Windows;
using System.Windows.Documents;
using Prism.Regions;
using ULibCalibrationUI.Models;

namespace NoticeExample;

/// <summary>The notice that the example shows: Next goes on to the status bar, Cancel quits.</summary>
public class ExampleNoticeModel : NoticeModel
{
    public ExampleNoticeModel()
    {
        Doc = new FlowDocument(new Paragraph(new Run("This is a notice page. Press Next to go on to the status bar, or Cancel to quit.")));
    }

    public override void OnNext(IRegionManager region) => region.RequestNavigate(Program.RegionName, "StatusBarView");

    public override void OnCancel(IRegionManager region) => Application.Current.Shutdown();
}
