/*
 * Backs the line-by-line scanning step for chart number 2. A board model receives scan data and
 * LED events from the i1 Pro manager, tracks the current row and raises ScanAllLines. The
 * constructor loads the instruction FlowDocument, wires the arrow commands to the model's current
 * row, and mirrors that row into ScanLineNo, whose changes set the arrow enable flags. Each visit
 * clears earlier scan data and attaches the device handlers. Leaving detaches them and, only if
 * all lines were scanned, hands the lab and spectrum values to the calibration service.
 */
using LanviRa.Infrastructure;
using LanviRa.Models;
using LanviRa.Properties;
using LanviRaCLI;
using Prism.Ioc;
using Prism.Regions;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;

namespace LanviRa.ViewModels
{
    /// <summary>
    /// Shows the zero-based current row offset by 13: row 0 displays as 13, and row 6 as 19.
    /// </summary>
    internal class CurrentRowToScanLineNoConverter2 : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (int)value + 13;
        /// <summary>
        /// One-way only; writing back throws, and Convert needs a boxed int.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }

    /// <summary>カラーキャリブレーション実行画面のViewModelクラス</summary>
    class MeasureColorsOfCalibrationChart7ViewModel : ColorCalibrationViewModelBase
    {
        /// <summary>スキャンデータが全ラインスキャンされているかを取得または設定</summary>
        private bool isAllLineScaned= false;

        /// <summary>ボードモデル</summary>
        public I1Pro2BoardModel CBModel { get; set; } = new I1Pro2BoardModel(24, 7);

        /// <summary>ドキュメント</summary>
        public FlowDocument Doc { get; }
 
        /// <summary>ラインNo.</summary>
        public ReactiveProperty<int> ScanLineNo { get; }

        /// <summary>↑ボタンコマンド</summary>
        public ReactiveCommand ArrowUpCommand { get; } = new ReactiveCommand();

        /// <summary>↓ボタンコマンド</summary>
        public ReactiveCommand ArrowDownCommand { get; } = new ReactiveCommand();

        /// <summary>↑ボタン有効</summary>
        public ReactiveProperty<bool> IsEnableUpArrowCommond { get; } = new ReactiveProperty<bool>();

        /// <summary>↓ボタン有効</summary>
        public ReactiveProperty<bool> IsEnableDownArrowCommond { get; } = new ReactiveProperty<bool>();

        /// <summary>左測定LEDブラシ</summary>
        public ReactivePropertySlim<Brush> LeftLedBrush { get; set; }

        /// <summary>右測定LEDブラシ</summary>
        public ReactivePropertySlim<Brush> RightLedBrush { get; set; }

        /// <summary>チャート番号</summary>
        public ReactiveProperty<int> ChartNo { get; } = new ReactiveProperty<int>(2);

        /// <summary>スキャンデータチェッククラス</summary>
        private Gallania2CheckScanDataCLI checkScanData;

        // <summary>Releaseビルド構成用のコンストラクター</summary>
        public MeasureColorsOfCalibrationChart7ViewModel(IRegionManager regionManager, IContainerExtension container, ColorCalibrationManager manager)
        : base(regionManager, container, manager)
        { 

            // The using declaration disposes the stream when the constructor ends, after
            // XamlReader.Load has read the whole document.
            Uri uri = new Uri(Properties.Resources.MeasureColorsOfCalirationChart5Path, UriKind.Relative);
            using var stream = Application.GetResourceStream(uri).Stream;
            Doc = (FlowDocument)XamlReader.Load(stream);

            LeftLedBrush = CBModel.LeftLedBrush;
            RightLedBrush = CBModel.RightLedBrush;

            // ChartNo is read only here, so a later change to ChartNo does not reach the checker.
            checkScanData = new Gallania2CheckScanDataCLI(ChartNo.Value);

            // ObserveProperty pushes the current row at once and then on every change of
            // CurrentRow, so ScanLineNo always follows the model.
            ScanLineNo = CBModel.ObserveProperty(x => x.CurrentRow).ToReactiveProperty<int>();

            ArrowUpCommand.Subscribe(ArrowUpClicked);
            ArrowDownCommand.Subscribe(ArrowDownClicked);

            // Next stays disabled until CBModel_ScanAllLines enables it.
            MasterPageModel.IsNextEnable.Value = false;

            CBModel.ScanAllLines += CBModel_ScanAllLines;

            // Attached after ScanLineNo is built, so the initial value pushed by ObserveProperty
            // does not reach the handler; the arrows keep their default false until the first row
            // change.
            ScanLineNo.PropertyChanged += ScanLineNo_PropertyChanged;
        }

        /// <summary>ラインNo.のプロパティーが変化したイベント</summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void ScanLineNo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While BottomScanLine is 0, the arrows keep their current state.
            if (CBModel.BottomScanLine == 0)
            {
                return;
            }

            IsEnableUpArrowCommond.Value = ScanLineNo.Value == 0 ? false : true;

            // Down is recomputed only on a row change. With BottomScanLine 3 before every line is
            // scanned, row 2 leaves Down on and row 3 turns it off. After isAllLineScaned is set,
            // row 2 already turns it off, capping the row at BottomScanLine - 1.
            if (isAllLineScaned)
            {
                IsEnableDownArrowCommond.Value = ScanLineNo.Value + 1 == CBModel.BottomScanLine ? false : true;
            }
            else
            {
                IsEnableDownArrowCommond.Value = ScanLineNo.Value == CBModel.BottomScanLine ? false : true;
            }
        }

        /// <summary>最後のラインスキャンしたイベント</summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void CBModel_ScanAllLines(object sender, EventArgs e)
        {
            // Setting the flag does not refresh the arrow flags; the Down limit changes only at
            // the next row change.
            MasterPageModel.IsNextEnable.Value = true;
            isAllLineScaned = true;
        }

        /// <summary>「ナビゲーション実行後ビュー」イベント</summary>
        /// <param name="navigationContext">ナビゲーション</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            //キーボードのフォーカスをクリア
            Keyboard.ClearFocus();

            //スキャンしたデータを削除
            CBModel.ClearScanData();
            // With the data cleared, Next and the hand-over wait for every line to be scanned again.
            isAllLineScaned = false;
            MasterPageModel.IsNextEnable.Value = false;

            // The checker's method is added to the model's IsScanDataValid delegate for this visit
            // and removed again in OnNavigatedFrom.
            CBModel.IsScanDataValid += checkScanData.IsScanDataValid;
 
            Manager.eyeOneProManager.PropertyChanged += EyeOneProManager_PropertyChanged;
            // Scan data and LED events go straight to the model. LedOn also reaches this class's
            // handler, which runs after the model's own.
            Manager.eyeOneProManager.ScanData += CBModel.ScanData;
            Manager.eyeOneProManager.LedOn += CBModel.LedOn;
            Manager.eyeOneProManager.LedOff += CBModel.LedOff;
            Manager.eyeOneProManager.LedOn += LedOn;
        }

        /// <summary>LEDオンイベント</summary>
        /// <param name="isRight">右かどうか</param>
        private void LedOn(bool isRight)
        {
            // Every LED-on disables Next again, even after all lines were scanned; within this
            // class only ScanAllLines enables it again.
            MasterPageModel.IsNextEnable.Value = false;
        }

        /// <summary>「ナビゲーション前ビュー」イベント</summary>
        /// <param name="navigationContext">ナビゲーション</param>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Detaches exactly what OnNavigatedTo attached, so the next visit does not add the
            // handlers twice.
            CBModel.IsScanDataValid -= checkScanData.IsScanDataValid;

            Manager.eyeOneProManager.PropertyChanged -= EyeOneProManager_PropertyChanged;

            Manager.eyeOneProManager.ScanData -= CBModel.ScanData;
            Manager.eyeOneProManager.LedOn -= CBModel.LedOn;
            Manager.eyeOneProManager.LedOff -= CBModel.LedOff;
            Manager.eyeOneProManager.LedOn -= LedOn;

            //全ライン読み取り済みの場合は、スキャンデータを格納する
            if (isAllLineScaned)
            {
                // Builds a new array as long as scanData_, with a fresh I1ProScanData per entry
                // carrying that entry's lab and spectrum, and hands it to the calibration service.
                LanviRaCLI.LanviRaManagerCLI.I1ProScanData[] allData = new LanviRaCLI.LanviRaManagerCLI.I1ProScanData[CBModel.scanData_.Length];
                for (int i = 0; i < CBModel.scanData_.Length; i++)
                {
                    allData[i] = new LanviRaCLI.LanviRaManagerCLI.I1ProScanData();
                    allData[i].lab = CBModel.scanData_[i].lab;
                    allData[i].spectrum = CBModel.scanData_[i].spectrum;
                }
                Manager.CalibrationService.SetScanData(allData);
            }
        }

        /// <summary>↑ボタンクリックされた</summary>
        private void ArrowUpClicked()
        {
            // No range check here: the row changes unconditionally, and the new value flows back
            // through ScanLineNo to the arrow flags.
            CBModel.CurrentRow--;
        }

        /// <summary>↓ボタンクリックされた</summary>
        private void ArrowDownClicked()
        {
            CBModel.CurrentRow++;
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
                
                // Queued after Show. Show returns at its first await, so the level becomes 4 while
                // the message is still open.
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
                // The message call runs off the UI thread. The busy animation is disposed when it
                // returns, and its result is discarded.
                await Task.Run(() =>
                {
                    return MessageBoxDialogServiceLocator.ShowMessage(Resources.ScannerCommunicationErrorMessage, Resources.ScannerCommunicationError, (uint)MessageBoxImage.Error);
                });
            }
        }
    }
}
