/*
 * Raises PropertyChanged with the given name to any subscribers, and does nothing when there are
 * none.
 */
using System.ComponentModel;

namespace ULibCommonUI.Infrastructure
{
    public class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
