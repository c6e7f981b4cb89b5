using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace ULibCommonUI.Behaviors
{
    /// <summary>
    /// DragMove Behavior
    /// </summary>
    public class DragWindowBehavior : Behavior<Border>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.MouseLeftButtonDown += MouseLeftButtonDown;
            AssociatedObject.MouseLeftButtonUp += MouseLeftButtonUp;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.MouseLeftButtonDown -= MouseLeftButtonDown;
            AssociatedObject.MouseLeftButtonUp -= MouseLeftButtonUp;
        }
        private void MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var window = Window.GetWindow(sender as UIElement);
            // The previous cursor is saved so the release handler can put it back.
            restoreCursor = window.Cursor;
            window.Cursor = Cursors.Hand;
            // DragMove blocks until the button is released and must be called while the left
            // button is down. Its move loop takes the release, so the cursor is put back here.
            window.DragMove();
            window.Cursor = restoreCursor;
        }

        private void MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Window.GetWindow(sender as UIElement).Cursor = restoreCursor;
            // The saved cursor is reset to an arrow so a later release without a matching press
            // restores an arrow.
            restoreCursor = Cursors.Arrow;
        }

        private Cursor restoreCursor = Cursors.Arrow;
    }
}
