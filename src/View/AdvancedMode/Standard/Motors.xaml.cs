/*
 * Code-behind for the standard-mode motor settings view. Its constructor only loads the layout
 * defined in XAML.
 */
using System.Windows.Controls;
using ControlCameraStabilization.Controls;

namespace ControlCameraStabilization.View.AdvancedMode.Standard
{
    /// <summary>
    ///     Profile windows, Motors settings
    /// </summary>
    public partial class Motors
    {
        public Motors()
        {
            InitializeComponent();
        }
    }
}
