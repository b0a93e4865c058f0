using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using ControlCameraStabilization.Model;

namespace ControlCameraStabilization.View
{
    /// <summary>
    /// The splash window that shows what a long action is doing. The actions run on the UI thread,
    /// so each message is drawn before the call returns.
    /// </summary>
    public partial class SplashWindow : Window, ISplashScreen
    {
        /// <summary>
        /// Set while the log is written, so that a log that fails and reports through this window
        /// again is not written a second time.
        /// </summary>
        bool writingLog = false;

        public SplashWindow()
        {
            InitializeComponent();
        }

        public void AddMessage(string message)
        {
            MessageText.Text = message;
            Dispatcher.Invoke(DispatcherPriority.Render, new Action(() => { }));
        }

        public void AddMessage(string message, int wait_time)
        {
            AddMessage(message);
            Thread.Sleep(wait_time);
        }

        public void MessageErrorShow(string message, string caption = "!!!", MessageBoxButton button = MessageBoxButton.OK, MessageBoxImage img = MessageBoxImage.Exclamation, string logInfo = "")
        {
            Hide();
            MessageBox.Show(message, caption, button, img);
            if (!string.IsNullOrEmpty(logInfo) && !writingLog)
            {
                writingLog = true;
                save_logs.saveLog(logInfo);
                writingLog = false;
            }
        }

        public void LoadComplete()
        {
            Hide();
        }
    }
}
