/*
 * Draws a grid of cells from a two-dimensional brush array, indexed row first, with border lines
 * between the cells. A change to any of the four properties queues a redraw through one shared
 * callback. Rendering fills the whole area with the border brush and then paints each cell over
 * it, so the gaps show as lines.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace ULibCommonUI.Controls
{
    /// <summary>
    /// CheckerBoard
    /// </summary>
    public class CheckerBoard : FrameworkElement
    {
        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty CellBrushProperty
            = DependencyProperty.Register("CellBrush", typeof(Brush[,]), typeof(CheckerBoard),
                     new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnBoardUpdate)));

        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty BorderBrushProperty
            = DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(CheckerBoard),
                     new FrameworkPropertyMetadata(Brushes.Gray, new PropertyChangedCallback(OnBoardUpdate)));

        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty BorderThicknessProperty
            = DependencyProperty.Register("BorderThickness", typeof(int), typeof(CheckerBoard),
                     new FrameworkPropertyMetadata(1, new PropertyChangedCallback(OnBoardUpdate)));

        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty UpdateTriggerProperty =
            DependencyProperty.Register("UpdateTrigger", typeof(int), typeof(CheckerBoard),
                     new FrameworkPropertyMetadata(0,new PropertyChangedCallback(OnBoardUpdate)));

        /// <summary>
        /// Property
        /// </summary>
        public Brush[,] CellBrush{ get { return (Brush[,])GetValue(CellBrushProperty); } set { SetValue(CellBrushProperty, value); } }

        /// <summary>
        /// Property
        /// </summary>
        public Brush BorderBrush { get { return (Brush)GetValue(BorderBrushProperty); } set { SetValue(BorderBrushProperty, value); } }

        /// <summary>
        /// Property
        /// </summary>
        public int UpdateTrigger { get { return (int)GetValue(UpdateTriggerProperty); } set { SetValue(UpdateTriggerProperty, value); } }

        /// <summary>
        /// Property
        /// </summary>
        public int BorderThickness { get { return (int)GetValue(BorderThicknessProperty); } set { SetValue(BorderThicknessProperty, value); } }

        /// <summary>
        /// The new value is not read here. Assigning the same array again does not count as a
        /// change, so brushes edited inside CellBrush need an UpdateTrigger change before they are
        /// redrawn.
        /// </summary>
        protected static void OnBoardUpdate(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var b = obj as CheckerBoard;
            b.Update();
        }

        protected void Update()
        {
            // InvalidateVisual is queued on the dispatcher instead of being called directly, so
            // the redraw runs after the current property change finishes.
            Dispatcher.BeginInvoke(new Action(() => InvalidateVisual()));
        }

        protected override void OnRender(DrawingContext context)
        {
            // With no brush array, nothing is drawn, not even the border fill.
            if (CellBrush == null)
            {
                return;
            }

            // Dimension 1 holds the columns and dimension 0 the rows, so CellBrush[y, x] is row y,
            // column x.
            int nx = CellBrush.GetLength(1);
            int ny = CellBrush.GetLength(0);
            // Each cell gets an equal share after a leading border line, less its own trailing
            // border; e.g. width 101, thickness 1, 10 columns gives (101-1)/10-1 = 9. On a board too
            // small for its borders the cells shrink to nothing.
            double blockW = Math.Max(0, (ActualWidth - BorderThickness) / nx - BorderThickness);
            double blockH = Math.Max(0, (ActualHeight - BorderThickness) / ny - BorderThickness);

            Rect rect = new Rect(0, 0, blockW, blockH);
            // The cell rectangles are reused across renders and reallocated only when the row or
            // column count changes.
            if (cells_ == null || cells_.GetLength(0) != ny || cells_.GetLength(1) != nx)
            {
                cells_ = new Rect[ny, nx];
            }

            // Fills the full area with the border color; the cells painted afterwards cover
            // everything but the border lines.
            context.DrawRectangle(
                BorderBrush, null, new Rect(0, 0, ActualWidth, ActualHeight));

            for (int y = 0; y < ny; ++y)
            {
                rect.X = BorderThickness;
                // With blockH 9 and thickness 1, row 2 starts at 1 + 2*10 = 21.
                rect.Y = BorderThickness + y * (blockH + BorderThickness);
                for (int x = 0; x < nx; ++x)
                {
                    context.DrawRectangle(
                        CellBrush[y, x], null, rect);
                    cells_[y, x] = rect;
                    // Steps past the cell and one border; from X 1, with width 9 and thickness 1,
                    // the next cell starts at 11.
                    rect.X += rect.Width + BorderThickness;
                }
            }
        }

        /// <summary>
        /// Holds the last drawn rectangle of each cell, indexed like CellBrush, for derived types
        /// to read. It is null until the first render that has a brush array.
        /// </summary>
        protected Rect[,] cells_;
    }
}
