using LanviRa.Infrastructure;
using LanviRa.Models;
using ULibCommonUI.Infrastructure;

namespace LanviRa.ViewModels
{
    /// <summary>The step indicator: which step of how many is current.</summary>
    internal class ProcessStepViewModel : WeakPropertyChangedViewModelBase<ProcessStepModel>
    {
        public ProcessStepViewModel(ColorCalibrationManager manager)
            : base(manager.ProcessStepModel)
        {
        }

        /// <summary>The current step counted from 1, under the model's name so that its changes are forwarded.</summary>
        public int Level => Model.Level + 1;

        public int StepCount => MasterPageViewModel.Pages.Length;
    }
}
