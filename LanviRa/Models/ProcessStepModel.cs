using ULibCommonUI.Infrastructure;

namespace LanviRa.Models
{
    /// <summary>The wizard's current step.</summary>
    internal class ProcessStepModel : NotificationObject
    {
        private int level;

        /// <summary>The step, from 0; setting it moves the wizard to that step's page.</summary>
        public int Level
        {
            get => level;
            set => SetProperty(ref level, value);
        }
    }
}
