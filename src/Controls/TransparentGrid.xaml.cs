/*
 * A help overlay that starts collapsed and shows rich text loaded from the application's string
 * resources. Setting FullTextToDisplay to a resource key clears the RichTextBox, makes the overlay
 * visible and loads that resource as RTF, first trying mode-specific variants of the key.
 * SelectedMode is matched against the descriptions of GlobalEnum.ApplicationMode to set
 * ChosenAppMode, which must be set before the key for the variant lookup to use it. Clicking the
 * button or pressing the mouse on the overlay hides it again.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using ControlCameraStabilization.Model;
using System.Windows.Threading;
using ControlCameraStabilization.Model.COMConnection;

namespace ControlCameraStabilization.Controls
{
    /// <summary>
    /// the transparent grid for help information. Need text information as input
    /// </summary>
    /// 
    public partial class TransparentGrid : UserControl
    {
        public TransparentGrid()
        {
            this.InitializeComponent();
            this.Visibility = Visibility.Collapsed;
            // Standard is the starting mode, so no variant key is tried until SelectedMode is set.
            ChosenAppMode = GlobalEnum.ApplicationMode.Standard;
        }

        /// <summary>
        /// Read by OnTextToDisplayChanged to choose the "_Config" and "_Adv" key variants.
        /// </summary>
        public GlobalEnum.ApplicationMode ChosenAppMode;

        public void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
        }

        //inputted full textContent
        public string FullTextToDisplay
        {
            get { return (string)GetValue(FullTextToDisplayProperty); }
            set { SetValue(FullTextToDisplayProperty, value); }
        }

        public static readonly DependencyProperty FullTextToDisplayProperty =
        DependencyProperty.Register("FullTextToDisplay", typeof(string), typeof(TransparentGrid), new PropertyMetadata(null, OnTextToDisplayChanged));

        private static void OnTextToDisplayChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TransparentGrid control = d as TransparentGrid;
            if (control == null)
                return;

            try
            {
                control.HelpInformationRTB.Document.Blocks.Clear();
                control.HelpInformationRTB.Visibility = Visibility.Visible;
                control.Visibility = Visibility.Visible;
                control.HelpInformationRTB.Focus();

                TextRange objRange = new TextRange(control.HelpInformationRTB.Document.ContentStart, control.HelpInformationRTB.Document.ContentEnd);
             
                string textToPrint = control.FullTextToDisplay;
                // Example: key "Gain" in Config and Advanced mode first becomes "Gain_Config" if
                // that resource exists, and then "Gain_Config_Adv" is tried next. Each variant is
                // used only if its resource exists.
                if (GlobalSettings.CurrentZenviTiaMode == GlobalSettings.ZenviTiaMode.Config && control.ChosenAppMode == GlobalEnum.ApplicationMode.Advanced)
                {
                    string textKeyAdvConfig = textToPrint + "_Config";
                    if (ControlCameraStabilization.Properties.Resources.ResourceManager.GetString(textKeyAdvConfig) != null)
                        textToPrint = textKeyAdvConfig;
                }
       
                if (control.ChosenAppMode == GlobalEnum.ApplicationMode.Advanced)
                {
                    string textKeyAdv = textToPrint + "_Adv";
                    if (ControlCameraStabilization.Properties.Resources.ResourceManager.GetString(textKeyAdv) != null)
                        textToPrint = textKeyAdv;
                }


                // If the chosen key has no resource, GetString returns null and GetBytes throws.
                // The catch below then leaves the overlay visible with a cleared box.
                using (Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(ControlCameraStabilization.Properties.Resources.ResourceManager.GetString(textToPrint))))
                {
                    objRange.Load(stream, System.Windows.DataFormats.Rtf);
                    // The loaded RTF's own font family is overridden with the control's font.
                    objRange.ApplyPropertyValue(FlowDocument.FontFamilyProperty, control.FontFamily);
                }
            }
            catch (Exception ex)
            {
                // Failures are only written to the console; the overlay keeps whatever state it
                // reached.
                Console.WriteLine(ex.ToString());
            }
        }

        //inputted selected mode name if necessary
        public string SelectedMode
        {
            // Backslashes become underscores before the value is compared with the mode
            // descriptions, for example "A\B" becomes "A_B".
            get { return ((string)GetValue(SelectedModeProperty)).Replace("\\", "_"); }
            set { SetValue(SelectedModeProperty, value); }
        }

        public static readonly DependencyProperty SelectedModeProperty =
        DependencyProperty.Register("SelectedMode", typeof(string), typeof(TransparentGrid), new PropertyMetadata(null, SelectedModeChanged));

        private static void SelectedModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TransparentGrid control = d as TransparentGrid;
            if (control == null)
                return;

            // With no matching description, FirstOrDefault yields default(ApplicationMode), the
            // enum member with value 0.
            control.ChosenAppMode = Enum.GetValues(typeof(GlobalEnum.ApplicationMode)).Cast<GlobalEnum.ApplicationMode>().FirstOrDefault(v => GlobalEnum.GetDescription(v) == control.SelectedMode);
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clearing the key means the same help text can be shown again later. The change
            // callback makes the overlay visible again on the way, so collapsing must come after
            // this line.
            this.FullTextToDisplay = "";
            this.Visibility = Visibility.Collapsed;
        }
    }
}
