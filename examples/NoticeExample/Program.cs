/*
 * Shows ULibCalibrationUI's notice page in a plain window. A ContentControl is named as the one
 * region and ExampleNoticeModel is registered as the NoticeModel. Navigation to NoticeView is
 * requested before Run starts the message loop.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Prism.Ioc;
using Prism.Regions;
using ULibCalibrationUI.Models;
using ULibCalibrationUI.Views;

namespace NoticeExample;

/// <summary>Opens a window with one region and shows ULibCalibrationUI's notice page in it.</summary>
public static class Program
{
    /// <summary>
    /// ExampleNoticeModel.OnNext navigates this same region to the status bar.
    /// </summary>
    public const string RegionName = "ContentRegion";

    [STAThread]
    public static void Main()
    {
        var application = new Application();

        var container = new Container();
        var regionManager = new RegionManager(container);
        container.RegisterInstance<IRegionManager>(regionManager);
        // Decides which notice NoticeView's view model shows.
        container.RegisterSingleton<NoticeModel, ExampleNoticeModel>();
        container.RegisterSingleton<StatusBarModel>();
        container.RegisterForNavigation<NoticeView>();
        container.RegisterForNavigation<StatusBarView>();

        var region = new ContentControl();
        RegionManager.SetRegionName(region, RegionName);
        var window = new Window { Title = "Notice example", Width = 640, Height = 400, Content = region };

        regionManager.RequestNavigate(RegionName, "NoticeView");
        application.Run(window);
    }
}
