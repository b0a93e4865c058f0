/*
 * Code-behind for the IMU filter settings view. Its constructor only loads the layout defined in
 * XAML by calling InitializeComponent.
 */
using System.Windows.Controls;
using ControlCameraStabilization.Controls;

namespace ControlCameraStabilization.View.AdvancedMode.Advanced
{
    /// <summary>
    ///     IMU filter settings
    /// </summary>
    public partial class Filters
    {
        public Filters()
        {
            InitializeComponent();
        }
    }
}
