/*
 * A user control that only loads its XAML layout and has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlCameraStabilization.Controls
{
    /// <summary>
    /// Interaction logic for TouchKeyboard.xaml
    /// </summary>
    public partial class TouchKeyboard : UserControl
    {
        public TouchKeyboard()
        {
            InitializeComponent();
        }
    }
}
