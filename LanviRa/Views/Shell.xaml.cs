using System.Windows;

namespace LanviRa.Views
{
    /// <summary>The main window, drawn without the system frame.</summary>
    public partial class Shell : Window
    {
        public Shell()
        {
            InitializeComponent();
        }
    }
}
