using System;
using System.ComponentModel;
using System.Windows;
using ControlCameraStabilization.ViewModel;

namespace ControlCameraStabilization.View
{
    /// <summary>
    /// The main window, opened by App at start. Its DataContext is the Locator's MainWindowVM, to
    /// which it hands its loading and closing, and which it disposes once closed.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        MainWindowVM ViewModel
        {
            get { return (MainWindowVM)DataContext; }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.RibbonWindow_Loaded(sender, e);
        }

        /// <summary>
        /// The view model may cancel the close when there are unsaved changes.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            ViewModel.RibbonWindow_Closing(sender, e);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            ViewModel.Dispose();
        }
    }
}
