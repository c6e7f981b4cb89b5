/*
 * Sets the application-wide wait cursor when constructed and clears it on Dispose, so a using
 * block brackets busy work.
 */
using System;
using System.Windows.Input;

namespace LanviRa.Infrastructure
{
    /// <summary>Shows the wait cursor while it lives.</summary>
    internal sealed class ShowBusyAnimation : IDisposable
    {
        public ShowBusyAnimation()
        {
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = null;
        }
    }
}
