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

        /// <summary>
        /// Each touch capture toggles the expander between open and closed.
        /// </summary>
        private void Expander_GotTouchCapture(object sender, TouchEventArgs e)
        {
            // The sender must be an Expander.
            Expander Exp = sender as Expander;
            if (Exp.IsExpanded == true)
            {
                Exp.IsExpanded = false;
            }
            else if (Exp.IsExpanded == false)
            {
                Exp.IsExpanded = true;
            }
        }


    }

}
