/*
 * Minimizes the window that hosts a button on each click. The Click handler is added on attach and
 * removed on detach, so a detached behavior no longer reacts.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace ULibCommonUI.Behaviors
{
    /// <summary>
    /// MinimizeWindow Behavior
    /// </summary>
    public class MinimizeWindowBehavior : Behavior<Button>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Click += MinimizeWindow;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Click -= MinimizeWindow;
        }
        private void MinimizeWindow(object sender, EventArgs e)
        {
            // The hosting window is looked up on every click rather than stored.
            SystemCommands.MinimizeWindow(Window.GetWindow(sender as UIElement));
        }
    }
}
