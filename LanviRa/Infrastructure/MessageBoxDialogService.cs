using System.Windows;

namespace LanviRa.Infrastructure
{
    /// <summary>Message boxes, shown from any thread.</summary>
    internal class MessageBoxDialogService
    {
        /// <summary>Shows a message box and returns the button pressed as a number (1 OK, 6 Yes, 7 No...).</summary>
        /// <param name="type">A Win32 MB_ value: the low four bits the buttons, the next four the icon.</param>
        public int ShowMessage(string message, string caption, uint type)
            => (int)MessageBox.Show(message, caption, (MessageBoxButton)(type & 0xF), (MessageBoxImage)(type & 0xF0));
    }
}
