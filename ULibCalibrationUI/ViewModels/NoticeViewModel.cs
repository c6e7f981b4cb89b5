/*
 * Shows a notice model's document and turns its Next and Cancel actions into bindable commands,
 * each calling the model with the injected region manager.
 */
using System;
using System.Reactive.Disposables;
using Prism.Mvvm;
using Prism.Regions;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using ULibCalibrationUI.Models;

namespace ULibCalibrationUI.ViewModels;

class NoticeViewModel : BindableBase, IDisposable
{
    /// <summary>
    /// Owns both commands, so disposing the view model disposes them and ends their subscriptions.
    /// </summary>
    private readonly CompositeDisposable disposables = [];

    public NoticeViewModel(IRegionManager regionManager, NoticeModel model)
    {
        // Read once here, so a later change to model.Doc does not reach the view.
        Doc = model.Doc;
        NextButtonCommand = new ReactiveCommand().AddTo(disposables);
        NextButtonCommand.Subscribe(() => 
        {
            model.OnNext(regionManager);
        });
        
        CancelButtonCommand = new ReactiveCommand().AddTo(disposables);
        CancelButtonCommand.Subscribe(() =>
        {
            model.OnCancel(regionManager);
        });
    }

    public System.Windows.Documents.FlowDocument Doc { get; }
    public ReactiveCommand CancelButtonCommand { get; }
    public ReactiveCommand NextButtonCommand { get; }

    void IDisposable.Dispose() => disposables.Dispose();
}
