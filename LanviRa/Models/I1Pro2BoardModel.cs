using LanviRaCLI;
using Reactive.Bindings;
using System;
using System.Windows.Media;
using ULibCommonUI.Infrastructure;

namespace LanviRa.Models
{
    /// <summary>The board of a chart's patches, filled line by line by the spectrophotometer's scans.</summary>
    internal class I1Pro2BoardModel : NotificationObject
    {
        private static readonly Brush EmptyCellBrush = Brushes.White;
        private static readonly Brush ScannedCellBrush = Brushes.SteelBlue;
        private static readonly Brush LedOnBrush = Brushes.LimeGreen;
        private static readonly Brush LedOffBrush = Brushes.DimGray;

        private readonly int columns;
        private readonly int rows;
        private int currentRow;
        private int bottomScanLine;
        private int updateTrigger;

        /// <summary>The measurements, columns × rows entries, row by row.</summary>
        public LanviRaManagerCLI.I1ProScanData[] scanData_;

        /// <summary>Checks a scanned line for a row; a line that it rejects is not stored.</summary>
        public Func<int, float[,], bool> IsScanDataValid;

        /// <summary>Raised after each accepted line once every row has been scanned.</summary>
        public event EventHandler ScanAllLines;

        public I1Pro2BoardModel(int columns, int rows)
        {
            this.columns = columns;
            this.rows = rows;
            scanData_ = new LanviRaManagerCLI.I1ProScanData[columns * rows];
            CellBrush = new Brush[rows, columns];
            ClearScanData();
        }

        /// <summary>The cells as CheckerBoard draws them, [row, column].</summary>
        public Brush[,] CellBrush { get; }

        /// <summary>Bumped after cells change, so that CheckerBoard redraws.</summary>
        public int UpdateTrigger
        {
            get => updateTrigger;
            private set => SetProperty(ref updateTrigger, value);
        }

        /// <summary>The row that the next scan fills.</summary>
        public int CurrentRow
        {
            get => currentRow;
            set => SetProperty(ref currentRow, value);
        }

        /// <summary>How many rows have been scanned from the top; 0 before any.</summary>
        public int BottomScanLine
        {
            get => bottomScanLine;
            private set => SetProperty(ref bottomScanLine, value);
        }

        public ReactivePropertySlim<Brush> LeftLedBrush { get; } = new ReactivePropertySlim<Brush>(LedOffBrush);

        public ReactivePropertySlim<Brush> RightLedBrush { get; } = new ReactivePropertySlim<Brush>(LedOffBrush);

        /// <summary>Stores one scanned line in the current row and moves on to the next row.</summary>
        /// <param name="lab">[patch, 3] L*a*b*</param>
        /// <param name="spectrum">[patch, 36] spectrum</param>
        public void ScanData(float[,] lab, float[,] spectrum)
        {
            if (IsScanDataValid != null && !IsScanDataValid(CurrentRow, lab))
            {
                return;
            }

            for (int column = 0; column < columns; column++)
            {
                var data = new LanviRaManagerCLI.I1ProScanData();
                for (int i = 0; i < data.lab.Length; i++)
                {
                    data.lab[i] = lab[column, i];
                }
                for (int i = 0; i < data.spectrum.Length; i++)
                {
                    data.spectrum[i] = spectrum[column, i];
                }
                scanData_[CurrentRow * columns + column] = data;
                CellBrush[CurrentRow, column] = ScannedCellBrush;
            }
            UpdateTrigger++;

            if (CurrentRow + 1 > BottomScanLine)
            {
                BottomScanLine = CurrentRow + 1;
            }
            if (BottomScanLine == rows)
            {
                ScanAllLines?.Invoke(this, EventArgs.Empty);
            }
            if (CurrentRow + 1 < rows)
            {
                CurrentRow++;
            }
        }

        /// <summary>Empties every entry and cell and goes back to the first row.</summary>
        public void ClearScanData()
        {
            for (int i = 0; i < scanData_.Length; i++)
            {
                scanData_[i] = new LanviRaManagerCLI.I1ProScanData();
            }
            for (int row = 0; row < rows; row++)
            {
                for (int column = 0; column < columns; column++)
                {
                    CellBrush[row, column] = EmptyCellBrush;
                }
            }
            CurrentRow = 0;
            BottomScanLine = 0;
            UpdateTrigger++;
        }

        public void LedOn(bool isRight) => (isRight ? RightLedBrush : LeftLedBrush).Value = LedOnBrush;

        public void LedOff(bool isRight) => (isRight ? RightLedBrush : LeftLedBrush).Value = LedOffBrush;
    }
}
