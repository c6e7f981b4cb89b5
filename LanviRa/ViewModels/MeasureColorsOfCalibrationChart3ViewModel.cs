/*
 * Backs a calibration step screen that shows a FlowDocument loaded from a XAML resource and a
 * clock kept current by a timer. The constructor parses the document once and starts the timer.
 * Navigating to the view attaches a PropertyChanged handler to the i1 Pro manager, and navigating
 * away detaches it. When that manager reports IsCalibrated as false, the handler queues two
 * actions on the UI dispatcher: an error message, then setting the process step level to 4.
 */
using LanviRa.Infrastructure;
using LanviRa.Models;
using LanviRa.Properties;
using Prism.Ioc;
using Prism.Regions;
using Reactive.Bindings;
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;

namespace LanviRa.ViewModels
{

    /// <summary>カラーキャリブレーション実行画面のViewModelクラス</summary>
    class MeasureColorsOfCalibrationChart3ViewModel : ColorCalibrationViewModelBase
    {
        /// <summary>タイマーオブジェクト</summary>
        private Timer Timer;

        /// <summary>ドキュメント</summary>
        public FlowDocument Doc { get; }

        /// <summary>日時</summary>
        public ReactivePropertySlim<DateTime> Date { get; set; } = new ReactivePropertySlim<DateTime>(DateTime.UtcNow);

        // <summary>Releaseビルド構成用のコンストラクター</summary>
        public MeasureColorsOfCalibrationChart3ViewModel(IRegionManager regionManager, IContainerExtension container, ColorCalibrationManager manager)
        : base(regionManager, container, manager)
        { 

            // The using declaration disposes the stream when the constructor ends; XamlReader.Load
            // has already read the whole document by then, so Doc no longer needs the stream.
            Uri uri = new Uri(Properties.Resources.MeasureColorsOfCalirationChart3Path, UriKind.Relative);
            using var stream = Application.GetResourceStream(uri).Stream;
            Doc = (FlowDocument)XamlReader.Load(stream);

            // A due time of 0 and a period of 100 fire the callback at once and then every 100 ms
            // on a thread-pool thread, so the UtcNow start value is soon replaced by local time.
            Timer = new Timer(obj =>
            {
                Date.Value = DateTime.Now;
            }, null, 0, 100);
        }

        /// <summary>デストラクター</summary>
        ~MeasureColorsOfCalibrationChart3ViewModel()
        {
            Timer.Dispose();
        }

        /// <summary>「ナビゲーション実行後ビュー」イベント</summary>
        /// <param name="navigationContext">ナビゲーション</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            //キーボードのフォーカスをクリア
            Keyboard.ClearFocus();

            // Paired with the removal in OnNavigatedFrom, so the handler is attached only while
            // this view is shown.
            Manager.eyeOneProManager.PropertyChanged += EyeOneProManager_PropertyChanged;
        }

        /// <summary>「ナビゲーション前ビュー」イベント</summary>
        /// <param name="navigationContext">ナビゲーション</param>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            Manager.eyeOneProManager.PropertyChanged -= EyeOneProManager_PropertyChanged;
        }

        /// <summary>i1 Proマネージャーのプロパティーが変化したイベント</summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void EyeOneProManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any other property name, or IsCalibrated turning true, is ignored.
            if (e.PropertyName == nameof(Manager.eyeOneProManager.IsCalibrated) && !Manager.eyeOneProManager.IsCalibrated)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Show();
                }));
                
                // Both posts run in order at the same priority. Show returns at its first await,
                // so the level changes while the message is still open.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Manager.ProcessStepModel.Level = 4;

                }));
            }
        }
    
        private async void Show()
        {
            // The busy animation stays up until the message call on the worker thread returns; its
            // result is discarded.
            using (new ShowBusyAnimation())
            {
                await Task.Run(() =>
                {
                    return MessageBoxDialogServiceLocator.ShowMessage(Resources.ScannerCommunicationErrorMessage, Resources.ScannerCommunicationError, (uint)MessageBoxImage.Error);
                });
            }
        }
    }
}
