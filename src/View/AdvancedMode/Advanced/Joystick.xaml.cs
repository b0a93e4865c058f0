/*
 * Code-behind for the advanced joystick settings view, which adds a bindable EnableSetpoint flag.
 * When the flag changes, a static callback resizes two columns of the Layout grid and shows or
 * hides the setpoint minimum and maximum labels and inputs together. The XAML must therefore keep
 * those named elements and at least ten columns.
 */
using System.Windows;
using System.Windows.Controls;
using ControlCameraStabilization.Controls;

namespace ControlCameraStabilization.View.AdvancedMode.Advanced
{
    /// <summary>
    ///     Profile window, joystick settings
    /// </summary>
    public partial class Joystick
    {
        /// <summary>
        /// The default is true. The change callback runs only when the value differs from this
        /// default, so the XAML alone sets how the setpoint controls look until the flag is first
        /// changed.
        /// </summary>
        public static readonly DependencyProperty EnableSetpointProperty = DependencyProperty.Register("EnableSetpoint", typeof(bool), typeof(Joystick), new PropertyMetadata(true, OnEnableSetpointChanged));

        public Joystick()
        {
            InitializeComponent();
        }

        public bool EnableSetpoint
        {
            get { return (bool)GetValue(EnableSetpointProperty); }
            set { SetValue(EnableSetpointProperty, value); }
        }

        private static void OnEnableSetpointChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            var control = target as Joystick;
            if (control != null)
            {
                // True gives columns 7 and 9 a fixed width of 20. False sets them to Auto, which
                // sizes them to their content, so the collapsed controls leave no fixed gap.
                GridLength value = (bool)e.NewValue ? new GridLength(20) : GridLength.Auto;
                control.Layout.ColumnDefinitions[7].Width = value;
                control.Layout.ColumnDefinitions[9].Width = value;
                Visibility visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
                control.SetpointMinLabel.Visibility = visibility;
                control.SetpointMin.Visibility = visibility;
                control.SetpointMaxLabel.Visibility = visibility;
                control.SetpointMax.Visibility = visibility;
            }
        }
    }
}
