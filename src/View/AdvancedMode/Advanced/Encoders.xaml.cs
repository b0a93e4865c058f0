/*
 * A user control whose bool dependency property EnableMotorCalibration, default true, shows or
 * hides the motor calibration controls and resizes the grid columns that hold them. Each change of
 * the property runs a static callback that sets widths on columns 7, 9 and 11 of the Layout grid
 * and sets the visibility of five named elements.
 */
using System.Windows;
using System.Windows.Controls;

namespace ControlCameraStabilization.View.AdvancedMode.Advanced
{
    /// <summary>
    /// Interaction logic for Encoders.xaml
    /// </summary>
    public partial class Encoders : UserControl
    {
        public Encoders()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The callback runs only when the value changes, not for the default, so the initial
        /// layout comes from the XAML until the property is first set to a different value.
        /// </summary>
        public static readonly DependencyProperty EnableMotorCalibrationProperty =
            DependencyProperty.Register("EnableMotorCalibration",
              typeof(bool),
              typeof(Encoders),
              new PropertyMetadata(true, new PropertyChangedCallback(OnEnableMotorCalibrationChanged)));
          
        public bool EnableMotorCalibration
        {
            get { return (bool)GetValue(EnableMotorCalibrationProperty); }
            set { SetValue(EnableMotorCalibrationProperty, value); }
        }
        private static void OnEnableMotorCalibrationChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            Encoders obj = target as Encoders;
            if (obj == null)
                return;

            // True gives columns 7 and 9 a fixed width of 20 and column 11 a width of 10; false
            // makes them Auto, so they shrink to fit what is left.
            var gridLength = ((bool)e.NewValue) ? new GridLength(20) : GridLength.Auto;
            obj.Layout.ColumnDefinitions[7].Width = gridLength;
            obj.Layout.ColumnDefinitions[9].Width = gridLength;

            gridLength = ((bool)e.NewValue) ? new GridLength(10) : GridLength.Auto;
            obj.Layout.ColumnDefinitions[11].Width = gridLength;

            // Collapsed rather than Hidden, because collapsed elements take no layout space and
            // the Auto columns above can then shrink.
            Visibility visibility = ((bool)e.NewValue) ? Visibility.Visible : Visibility.Collapsed;
            obj.MotorCalibRangeLabel.Visibility = visibility;
            obj.MotorCalibRangeTiltEdit.Visibility = visibility;
            obj.MotorCalibRangePanEdit.Visibility = visibility;
            obj.MotorCalibDeleteButton.Visibility = visibility;
            obj.MotorCalibButton.Visibility = visibility;
        }

    }
}
