/*
 * Code-behind for the follow mode profile view, which adds a bindable EnableFollowModeMix flag.
 * When the flag changes, a static callback resizes rows 11, 13 and 15 of the Layout grid. It also
 * shows or hides the separator and the roll/tilt, tilt start and tilt transition labels and inputs
 * as one group. The XAML must therefore keep those named elements and at least sixteen rows.
 */
using System.Windows;
using System.Windows.Controls;
using ControlCameraStabilization.Controls;
using Label = System.Windows.Controls.Label;

namespace ControlCameraStabilization.View.AdvancedMode.Standard
{
    /// <summary>
    ///     Follow mode profile
    /// </summary>
    public partial class Follow
    {
        /// <summary>
        /// The default is true. The callback fires only when the value moves away from this
        /// default, so the XAML alone decides the initial layout of the mix controls.
        /// </summary>
        public static readonly DependencyProperty EnableFollowModeMixProperty = DependencyProperty.Register("EnableFollowModeMix", typeof(bool), typeof(Follow), new PropertyMetadata(true, OnEnableFollowModeMixChanged));

        public Follow()
        {
            InitializeComponent();
        }

        public bool EnableFollowModeMix
        {
            get { return (bool)GetValue(EnableFollowModeMixProperty); }
            set { SetValue(EnableFollowModeMixProperty, value); }
        }

        private static void OnEnableFollowModeMixChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            var control = target as Follow;
            if (control != null)
            {
                // True makes the three rows 10 units high. False sets them to Auto, so they shrink
                // to fit the collapsed content.
                GridLength value = (bool)e.NewValue ? new GridLength(10) : GridLength.Auto;
                control.Layout.RowDefinitions[11].Height = value;
                control.Layout.RowDefinitions[13].Height = value;
                control.Layout.RowDefinitions[15].Height = value;
                // Every control in the mix group gets the same visibility, so the controls always
                // appear or disappear together.
                Visibility visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
                control.MixModeSeparator.Visibility = visibility;
                control.RollTiltLabel.Visibility = visibility;
                control.TiltStartLabel.Visibility = visibility;
                control.TiltStart.Visibility = visibility;
                control.TiltTransitionLabel.Visibility = visibility;
                control.TiltTransition.Visibility = visibility;
            }
        }
    }
}
