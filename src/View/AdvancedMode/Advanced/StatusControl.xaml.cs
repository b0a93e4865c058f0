using System.Windows.Controls;
using ControlCameraStabilization.Controls;

namespace ControlCameraStabilization.View.AdvancedMode.Advanced
{
    /// <summary>
    ///     Some fields used for debugging
    /// </summary>
    public partial class StatusControl
    {
        /// <summary>
        /// Builds the debug status fields declared in StatusControl.xaml.
        /// </summary>
        public StatusControl()
        {
            InitializeComponent();
        }
    }
}
