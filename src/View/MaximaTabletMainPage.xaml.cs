using System.Windows.Controls;
using ControlCameraStabilization.ViewModel;

namespace ControlCameraStabilization.View
{
    /// <summary>
    /// The main page: the connection bar, the tabs Profile, Device, Sensors, Settings and Help, the
    /// live values and the help overlay. Its DataContext is the main window's MainWindowVM, to which
    /// the lists' selection changes are handed on.
    /// </summary>
    public partial class MaximaTabletMainPage : UserControl
    {
        public MaximaTabletMainPage()
        {
            InitializeComponent();
            // Every help button shows its text in this page's overlay.
            HelpButton.SetHelpOverlay(TransparentGrid);
        }

        /// <summary>
        /// Null until the page sits in the main window, which gives it the DataContext.
        /// </summary>
        MainWindowVM ViewModel
        {
            get { return DataContext as MainWindowVM; }
        }

        private void cbPortName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ViewModel != null)
                ViewModel.cbPortName_SelectionChanged(sender, e);
        }

        private void cmbThemes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ViewModel != null)
                ViewModel.cmbThemes_SelectionChanged(sender, e);
        }

        /// <summary>
        /// SelectionChanged bubbles up from the lists inside the tabs; only the tab control's own
        /// change is handed on.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ViewModel != null && e.OriginalSource == sender)
                ViewModel.TabControl_SelectionChanged(sender, e);
        }
    }
}
