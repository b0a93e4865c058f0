/*
 * Code-behind for the composite profile settings window. Besides loading the XAML, its only
 * working behaviour is to toggle an Expander whenever that Expander captures a touch.
 */
using System.Windows.Controls;
using System.Windows.Input;
using ControlCameraStabilization.Controls;

namespace ControlCameraStabilization.View.AdvancedMode.Advanced
{
    /// <summary>
    ///     Profile settings composite window
    /// </summary>
    public partial class ProfileWindow
    {
        public ProfileWindow()
        {
            InitializeComponent();
        }

        private void RectangleWrite_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void RectangleRead_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void Expander_GotTouchCapture(object sender, TouchEventArgs e)
        {
            var exp = sender as Expander;
            // IsExpanded flips on each touch capture, so one tap opens a closed expander and the
            // next tap closes it.
            if (exp.IsExpanded)
            {
                exp.IsExpanded = false;
            }
            else if (!exp.IsExpanded)
            {
                exp.IsExpanded = true;
            }
        }

        private void Expander_Expanded(object sender, System.Windows.RoutedEventArgs e)
        {
        }
    }
}
