/*
 * Code-behind for the standard-mode joystick settings view. Its constructor only loads the layout
 * defined in XAML.
 */
using System.Windows.Controls;
using ControlCameraStabilization.Controls;

namespace ControlCameraStabilization.View.AdvancedMode.Standard
{
    /// <summary>
    ///     Profile windows, joystick settings
    /// </summary>
    public partial class Joystick
    {
        public Joystick()
        {
            InitializeComponent();
        }
    }
}
