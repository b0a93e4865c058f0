using System.Windows;

namespace ControlCameraStabilization.View
{
    /// <summary>
    /// The About box that MainWindowVM.ShowAboutBox opens: the board information of the main
    /// window's view model, taken from the Locator.
    /// </summary>
    public partial class AboutBox : Window
    {
        public AboutBox()
        {
            InitializeComponent();
        }
    }
}
