/*
 * Declares what a startup splash screen offers: appending progress messages, optionally with a
 * wait time, showing an error message box, and signalling that loading has finished.
 */
using System.Windows;

namespace ControlCameraStabilization.View
{
    public interface ISplashScreen
    {
        void AddMessage(string message);

        void AddMessage(string message, int wait_time);

        void MessageErrorShow(string message, string caption = "!!!", MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage img = MessageBoxImage.Exclamation, string logInfo = "");

        void LoadComplete();
    }
}
