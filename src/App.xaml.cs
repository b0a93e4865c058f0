using System.Windows;
using ControlCameraStabilization.Model;
using ControlCameraStabilization.View;

namespace ControlCameraStabilization
{
    /// <summary>
    /// The program's start: the splash window that every long action reports to, then the main
    /// window.
    /// </summary>
    public partial class App : Application
    {
        public static ISplashScreen splashScreen;

        static SplashWindow splashWindow;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // Turns WPF's tablet support off before any window takes stylus input.
            InkInputHelper.DisableWPFTabletSupport();
            ActivateSplashWindow();
            splashScreen.AddMessage("Loading ...");
            // Set by hand: the splash, created first, would otherwise be the main window.
            MainWindow = new View.MainWindow();
            MainWindow.Show();
            splashScreen.LoadComplete();
        }

        /// <summary>
        /// Shows the splash window, creating it the first time; the caller then adds its messages
        /// and ends with LoadComplete.
        /// </summary>
        public static void ActivateSplashWindow()
        {
            if (splashWindow == null)
            {
                splashWindow = new SplashWindow();
                splashScreen = splashWindow;
            }
            splashWindow.Show();
            splashWindow.Activate();
        }
    }
}
