/*
 * Loads the markup of the step indicator that shows the wizard's current step.
 */
using System.Windows.Controls;

namespace LanviRa.Views
{
    public partial class ProcessStepView : UserControl
    {
        public ProcessStepView()
        {
            InitializeComponent();
        }
    }
}
