/*
 * Each help button, when clicked, hands its help path to one overlay grid that all buttons share,
 * and the overlay then shows the text for that path. The path comes from the FullPath dependency
 * property, and SetHelpOverlay must be called before any click.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlCameraStabilization.Controls
{
    public partial class HelpRepeatButton : UserControl
    {
        /// <summary>
        /// Static, so every help button shares the last grid passed to SetHelpOverlay; until it is
        /// set, Info_Click will throw.
        /// </summary>
        static TransparentGrid HelpOverlay = null;
        public HelpRepeatButton()
        {
            InitializeComponent();
        }

        public string FullPath
        {
            // Backslashes become underscores on read, so a path set as "Tuning\Roll" is returned
            // as "Tuning_Roll".
            get { return ((string)GetValue(FullPathProperty)).Replace("\\", "_"); }
            set { SetValue(FullPathProperty, value); }
        }

        public static readonly DependencyProperty FullPathProperty =
            DependencyProperty.Register("FullPath", typeof(string), typeof(HelpRepeatButton), new PropertyMetadata(null, OnPathChanged));

        private static void OnPathChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HelpRepeatButton helpRepeatButton = d as HelpRepeatButton;
            var helpText = e.NewValue as string;
            if (helpText == string.Empty)
                return;
                
            helpRepeatButton.FullPath = helpText;
        }

        public void Info_Click(object sender, RoutedEventArgs e)
        {
            // While the overlay is showing, a click leaves its text unchanged.
            if (HelpOverlay.Visibility != Visibility.Visible)
            {
                HelpOverlay.FullTextToDisplay = FullPath;
            }
        }
        /// <summary>
        /// This writes the static field, so calling it on any one button sets the overlay for every
        /// button.
        /// </summary>
        public void SetHelpOverlay(TransparentGrid overlay)
        {
            HelpOverlay = overlay;
        }
    }
}
