// Stand-in for Prism.Mvvm.BindableBase of the Prism library, which the registry does not serve.
using System.ComponentModel;

namespace Prism.Mvvm
{
    /// <summary>Base of view models that WPF bindings observe.</summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
#pragma warning disable CS0067 // raised by no view model that derives from it yet
        public event PropertyChangedEventHandler PropertyChanged;
#pragma warning restore CS0067
    }
}
