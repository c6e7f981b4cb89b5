/*
 * Base for a notice: subclasses set the document and handle Next and Cancel through the region
 * manager.
 */
using Prism.Regions;
using ULibCalibrationUI.Infrastructure;

namespace ULibCalibrationUI.Models;

public abstract class NoticeModel
{

    public System.Windows.Documents.FlowDocument Doc { get; protected set; }

    public abstract void OnNext(IRegionManager region);

    public abstract void OnCancel(IRegionManager region);

}
