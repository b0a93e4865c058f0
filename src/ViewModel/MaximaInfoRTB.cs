/*
 * RichTextBox subclass; its constructor only calls the base constructor, adding nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;

namespace ControlCameraStabilization.ViewModel
{
    public class MaximaInfoRTB : RichTextBox
    {
        public MaximaInfoRTB(): base()
        {
        }
    }
}
