using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ControlCameraStabilization.Controls
{
    /// <summary>
    /// Interaction logic for ImageButton.xaml
    /// new Image Button with fixed hit test area even when disabled, and without any transition.
    /// </summary>
    public partial class ImageButton : UserControl
    {
        /// <summary>
        /// Holds no logic of its own; the layout lives entirely in markup.
        /// </summary>
        public ImageButton()
        {
            this.InitializeComponent();
        }
    }
}
