/*
 * A numeric on-screen keypad window that edits the text of whichever owner control opened it. The
 * constructor stores the owner in a static field and the window in Current, so only the most
 * recently opened keypad's owner is driven. Digit, decimal, minus and delete buttons call the
 * owner's InsertText, SetText or DeleteText, while Enter and Tab commit with ApplyText and close
 * the window. Physical keys are routed through PreviewKeyDown to the same button Click handlers,
 * and once loaded the window places itself next to the owner control.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Globalization;
using System.Windows.Interop;
using System.Windows.Media.Animation;

namespace ControlCameraStabilization.Controls
{
    /// <summary>
    /// Contract the keypad drives; an owner that is also a WPF Control additionally gets the keypad
    /// positioned beside it.
    /// </summary>
    public interface ITabScreenOwner
    {
        void ApplyText();

        string GetText();

        void SetText(string text);

        void InsertText(string text);

        void DeleteText();
    }

    public partial class TabScreen : Window
    {
        public static TabScreen Current;
        /// <summary>
        /// Static, so it is shared by every TabScreen instance; constructing a new keypad replaces
        /// the owner that the handlers of any older window talk to.
        /// </summary>
        static ITabScreenOwner _CurrentControl;

        public TabScreen(ITabScreenOwner control)
            : base()
        {
            InitializeComponent();
            TabScreen.Current = this;
            _CurrentControl = control;

            // The decimal button shows the current culture's separator, so Click inserts ","
            // rather than "." in cultures that use a comma.
            cmdPoint.Content = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        }

        /// <summary>
        /// Shared handler for buttons whose label is inserted as is; the cast assumes each such
        /// button's Content is a string.
        /// </summary>
        private void Click(object sender, RoutedEventArgs e)
        {
            if (_CurrentControl == null) return;

            Button button = sender as Button;
            if (button == null) return;

            _CurrentControl.InsertText((string)button.Content);
        }

        private void btnEnter_Click(object sender, RoutedEventArgs e)
        {
            if (_CurrentControl != null)
            {
                // An empty entry is turned into "0" before ApplyText, so Enter never hands the
                // owner an empty string to apply.
                if (_CurrentControl.GetText() == string.Empty)
                {
                    _CurrentControl.SetText( "0" );
                }
                _CurrentControl.ApplyText();
            }
            
            btnEnter.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            this.Close();
        }

        private void btnDel_Click(object sender, RoutedEventArgs e)
        {
            if (_CurrentControl == null) return;

            _CurrentControl.DeleteText();
        }

        /// <summary>
        /// Unlike Enter, this commits the text as it stands, without substituting "0" for an empty
        /// entry.
        /// </summary>
        private void btnTab_Click(object sender, RoutedEventArgs e)
        {
            if (_CurrentControl != null)
            {
                _CurrentControl.ApplyText();
            }
            this.Close();
        }

        private void cmdMinus_Click(object sender, RoutedEventArgs e)
        {
            if (_CurrentControl == null) return;
            // The keyboard path raises Click on cmdMinus itself, so the sender is a Button there
            // as well.
            if (!(sender is Button)) return;
            string text = _CurrentControl.GetText();

            // Toggles the sign: if the text contains any "-", every "-" is removed, otherwise one
            // is prefixed; for example "12.5" becomes "-12.5" and then "12.5" again.
            if (text.Contains("-"))
            {
                _CurrentControl.SetText( text.Replace("-", string.Empty) );
            }
            else
            {
                _CurrentControl.SetText( string.Format("-{0}",text) );
            }           
        }

        private void SetTabScreenPosition()
        {
            if (_CurrentControl == null)
                return;
            // Positioning is skipped when the owner is not a Control, leaving the window where WPF
            // placed it.
            Control sourceControl = _CurrentControl as Control;
            if (sourceControl == null)
                return;
            PresentationSource source = PresentationSource.FromVisual(sourceControl);
            // dpiFactor is 96 times the device scale; at 150% scaling M11 is 1.5, giving 144, so a
            // screen X of 300 pixels becomes 300 × 96 / 144 = 200 device-independent units, the
            // unit Window.Left uses.
            double dpiFactorX = 96.0 * source.CompositionTarget.TransformToDevice.M11;
            double dpiFactorY = 96.0 * source.CompositionTarget.TransformToDevice.M22;
            double fieldLeft = sourceControl.PointToScreen(new Point(0, 0)).X * 96.0 / dpiFactorX;
            double fieldTop = sourceControl.PointToScreen(new Point(0, 0)).Y * 96.0 / dpiFactorY;

            // The keypad starts at the field's left edge when its right edge stays inside both the
            // main window and the virtual screen width; otherwise it is moved left by its own
            // width plus the field's width.
            if ((fieldLeft + ActualWidth) < (Application.Current.MainWindow.Left + Application.Current.MainWindow.ActualWidth) && (fieldLeft + ActualWidth) < SystemParameters.VirtualScreenWidth)
            {
                this.Left = fieldLeft;
            }
            else
            {
                this.Left = fieldLeft - this.ActualWidth - sourceControl.ActualWidth;
            }

            // Below the field when it fits inside the main window and virtual screen height,
            // otherwise directly above the field's top edge.
            if ((fieldTop + ActualHeight) < (Application.Current.MainWindow.Top + Application.Current.MainWindow.ActualHeight) && (fieldTop + ActualHeight) < SystemParameters.VirtualScreenHeight)
            {
                this.Top = fieldTop + sourceControl.ActualHeight;
            }
            else
            {
                this.Top = fieldTop - this.ActualHeight;
            }
        }

        /// <summary>
        /// Positioning waits for Loaded because ActualWidth and ActualHeight are only measured by
        /// then.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetTabScreenPosition();
        }

        private void Window_IsKeyboardFocusedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        private void Window_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {   
        }

        /// <summary>
        /// Maps physical keys to Click on the matching button so keyboard and touch input take one
        /// path; Tab and Return both go through Enter, and OemPeriod, OemComma and Decimal all
        /// insert the culture's separator via cmdPoint.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Tab:
                case Key.Return: btnEnter.RaiseEvent(new RoutedEventArgs(Button.ClickEvent)); break;
                case Key.Back:
                    btnDel.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                    break;
                case Key.OemPeriod:
                case Key.OemComma:
                case Key.Decimal:
                    cmdPoint.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                    break;
                case Key.OemMinus:
                    cmdMinus.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                    break;
                case Key.D0:
                case Key.NumPad0:
                    cmd0.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                    break;
                case Key.D1:
                case Key.NumPad1:
                    cmd1.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                    break;
                case Key.D2:
                case Key.NumPad2:
                    cmd2.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                    break;
                case Key.D3:
                case Key.NumPad3:
                    cmd3.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                    break;
                case Key.D4:
                case Key.NumPad4:
                    cmd4.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                    break;
                case Key.D5:
                case Key.NumPad5:
                    cmd5.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                    break;
                case Key.D6:
                case Key.NumPad6:
                    cmd6.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                    break;
                case Key.D7:
                case Key.NumPad7:
                    cmd7.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                    break;
                case Key.D8:
                case Key.NumPad8:
                    cmd8.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                    break;
                case Key.D9:
                case Key.NumPad9:
                    cmd9.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                    break;
                default:
                    break;
            }
        }

        private void cmd_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {

        }
    }
}
