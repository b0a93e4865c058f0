/*
 * Code-behind for the sensor status view. Its constructor only loads the layout defined in XAML.
 */
using System.Windows.Controls;
using ControlCameraStabilization.Controls;

namespace ControlCameraStabilization.View.AdvancedMode.Advanced
{
    /// <summary>
    ///     Sensors
    /// </summary>
    public partial class SensorStatus
    {
        public SensorStatus()
        {
            InitializeComponent();
        }
    }
}
