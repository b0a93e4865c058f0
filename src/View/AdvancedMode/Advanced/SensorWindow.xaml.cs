/*
 * A user control whose code-behind opens or closes an Expander when it captures a touch; the
 * handler is attached to the Expander from the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ControlCameraStabilization.View.AdvancedMode.Advanced
{
    /// <summary>
    /// Interaction logic for SensorWindow.xaml
    /// </summary>
    public partial class SensorWindow : UserControl
    {

        public SensorWindow()
        {

            InitializeComponent();
        }

        private void Expander_GotTouchCapture(object sender, TouchEventArgs e)
        {
            // Each touch capture flips IsExpanded, so repeated touches alternate between open and
            // closed.
            Expander expander = sender as Expander;
            if (expander.IsExpanded)
            {
                expander.IsExpanded = false;
            }
            else if (!expander.IsExpanded)
            {
                expander.IsExpanded = true;
            }
        }


    }

}
