/*
 * Backs a calibration step screen that only displays a FlowDocument, which the constructor parses
 * once from a XAML resource. While the view is shown, it listens to the i1 Pro manager's
 * PropertyChanged. When IsCalibrated turns false, it posts two actions to the UI dispatcher: an
 * error message, then a change of the process step level to 4.
 */
using LanviRa.Infrastructure;
using LanviRa.Models;
using LanviRa.Properties;
using Prism.Ioc;
using Prism.Regions;
using Reactive.Bindings;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;

namespace LanviRa.ViewModels
{

    /// <summary>カラーキャリブレーション実行画面のViewModelクラス</summary>
    class MeasureColorsOfCalibrationChart4ViewModel : ColorCalibrationViewModelBase
    {
        /// <summary>ドキュメント</summary>
        public FlowDocument Doc { get; }


        // <summary>Releaseビルド構成用のコンストラクター</summary>
        public MeasureColorsOfCalibrationChart4ViewModel(IRegionManager regionManager, IContainerExtension container, ColorCalibrationManager manager)
        : base(regionManager, container, manager)
        { 

            Uri uri = new Uri(Properties.Resources.MeasureColorsOfCalirationChart4Path, UriKind.Relative);
            // The using declaration disposes the stream as the constructor ends, after
            // XamlReader.Load has read the whole document.
            using var stream = Application.GetResourceStream(uri).Stream;
            Doc = (FlowDocument)XamlReader.Load(stream);
        }

        /// <summary>「ナビゲーション実行後ビュー」イベント</summary>
        /// <param name="navigationContext">ナビゲーション</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            //キーボードのフォーカスをクリア
            Keyboard.ClearFocus();

            // Paired with the removal in OnNavigatedFrom, so the handler is attached only while
            // this view is shown and is never added twice.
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
            if (e.PropertyName == nameof(Manager.eyeOneProManager.IsCalibrated) && !Manager.eyeOneProManager.IsCalibrated)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Show();
                }));
                
                // Queued after Show at the same priority. Show returns at its first await, so the
                // level becomes 4 while the message is still open.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Manager.ProcessStepModel.Level = 4;

                }));
            }
        }
    
        private async void Show()
        {
            using (new ShowBusyAnimation())
            {
                // Task.Run keeps the message call off the UI thread, so the busy animation covers
                // the whole dialog; the call's result is discarded.
                await Task.Run(() =>
                {
                    return MessageBoxDialogServiceLocator.ShowMessage(Resources.ScannerCommunicationErrorMessage, Resources.ScannerCommunicationError, (uint)MessageBoxImage.Error);
                });
            }
        }
    }
}
