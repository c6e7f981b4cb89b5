/*
 * Closes the window that hosts a button when the button is clicked. Attaching subscribes to Click
 * and detaching unsubscribes, so the behavior acts only while attached.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace ULibCommonUI.Behaviors
{
    /// <summary>
    /// CloseWindow Behavior
    /// </summary>
    public class CloseWindowBehavior : Behavior<Button>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Click += CloseWindow;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Click -= CloseWindow;
        }

        private void CloseWindow(object sender, EventArgs e)
        {
            // Window.GetWindow walks up from the clicked button to the window that hosts it.
            SystemCommands.CloseWindow(Window.GetWindow(sender as UIElement));
        }
    }
}
