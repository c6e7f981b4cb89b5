/*
 * Toggles the hosting window between maximized and normal size each time the attached button is
 * clicked. The Click handler is added on attach and removed on detach.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace ULibCommonUI.Behaviors
{
    /// <summary>
    /// RestoreOrMaximize Behavior
    /// </summary>
    public class RestoreOrMaximizeWindowBehavior : Behavior<Button>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Click += RestoreOrMaximizeWindow;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Click -= RestoreOrMaximizeWindow;
        }

        private void RestoreOrMaximizeWindow(object sender, EventArgs e)
        {
            var window = Window.GetWindow(sender as Button);

            // Only a maximized window is restored; a normal or minimized window is maximized, so
            // the button works as a two-way toggle.
            if (window.WindowState == WindowState.Maximized)
            {
                SystemCommands.RestoreWindow(window);
            }
            else
            {
                SystemCommands.MaximizeWindow(window);
            }
        }
    }
}
