/*
 * Draws a coloured bar with a line indicator whose position follows Value between Minimum and
 * Maximum, plus labels for the low and high limits. Each of the four dependency properties has a
 * static change callback that forwards to a private setter. Value and both limits end in
 * SetIndicatorPosition, and PanelOrientation ends in SetPanelOrientation. Minimum and Maximum also
 * keep each other in order: moving one past the other drags the other along, and that second
 * property change is what redraws the indicator.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ControlCameraStabilization.Controls
{
    public partial class GyroStatusBar : UserControl
    {
        public GyroStatusBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the control 1.2 times as tall as it is wide, for example a width of 50 gives a
        /// height of 60. The laid-out width counts, so a width left to the container works too.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.Height = e.NewSize.Width * 1.2;
        }

        /// <summary>
        /// Disabling the control collapses the indicator line, and enabling it shows the line
        /// again. Y1 is not touched here, so the line comes back where it was.
        /// </summary>
        private void UserControl_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            lineIndicator.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Stops SetIndicatorPosition from re-entering itself while it is already running.
        /// </summary>
        private bool isValueChangeInProgress;

        private void SetIndicatorPosition(decimal newValue)
        {
            if (isValueChangeInProgress)
                return;

            isValueChangeInProgress = true;

            try
            {
                // Both limits are needed to place the line. If either one is null, the line falls
                // back to Y1 = 0, as in the else branch.
                if (Minimum.HasValue && Maximum.HasValue)
                {
                    // Equal limits would make the division below divide by zero. The early return
                    // still runs the finally block, so the guard flag is cleared.
                    if (Maximum.Value - Minimum.Value == 0)
                    {
                        lineIndicator.Y1 = 0;
                        return;
                    }
                    
                    // The position comes from the Value property, scaled to the laid-out height of
                    // ColorField. With a height of 100, Minimum 0, Maximum 200 and Value 50, pos_y
                    // = 100 * 50 / 200 = 25. Render transforms are applied after layout, so the
                    // rotation used by the vertical layout does not change ActualHeight.
                    double pos_y = ColorField.ActualHeight * (double)(Value - Minimum.Value) / (Maximum.Value - Minimum.Value);
                    // Values outside the limits are pinned to the ends. In the same example, Value
                    // -10 gives -5, which becomes 0, and Value 300 gives 150, which becomes 100.
                    pos_y = Math.Max(pos_y, 0);
                    pos_y = Math.Min(pos_y, ColorField.ActualHeight);

                    lineIndicator.Y1 = pos_y;
                }
                else
                {
                    lineIndicator.Y1 = 0;
                }
            }
            finally
            {
                isValueChangeInProgress = false;
            }
        }

        /// <summary>
        /// When Minimum rises above Maximum, Maximum is raised to match: Minimum 120 with Maximum
        /// 100 sets Maximum to 120. That assignment fires OnMaximumChanged, and its SetMaximum call
        /// redraws the indicator, so this branch skips its own redraw. A null Minimum empties the
        /// label and leaves the line at 0 until both limits are set again.
        /// </summary>
        private void SetMinimum(int? newValue)
        {
            if (newValue.HasValue)
            {
                lowLimit.Content = newValue.ToString();

                if (Maximum.HasValue && Maximum.Value < Minimum.Value)
                {
                    Maximum = Minimum.Value;
                }
                else
                {
                    SetIndicatorPosition(Value);
                }
            }
            else
            {
                lowLimit.Content = String.Empty;
                SetIndicatorPosition(Value);
            }
        }

        /// <summary>
        /// Works like SetMinimum: lowering Maximum below Minimum lowers Minimum to match, so
        /// Maximum 10 with Minimum 20 sets Minimum to 10, and the resulting SetMinimum call does
        /// the redraw. The two setters cannot keep calling each other, because after the adjustment
        /// both limits are equal and neither comparison holds.
        /// </summary>
        private void SetMaximum(int? newValue)
        {
            if (newValue.HasValue)
            {
                highLimit.Content = newValue.ToString();

                if (Minimum.HasValue && Minimum.Value > Maximum.Value)
                {
                    Minimum = Maximum.Value;
                }
                else
                {
                    SetIndicatorPosition(Value);
                }
            }
            else
            {
                highLimit.Content = String.Empty;
                SetIndicatorPosition(Value);
            }
        }

        /// <summary>
        /// Horizontal keeps ColorField unrotated and puts both labels in column 1, low in row 0 and
        /// high in row 2. Vertical turns ColorField a quarter turn counterclockwise and puts both
        /// labels in row 2, low in column 0 and high in column 2. The -3 margin is set on lowLimit
        /// only: on its top edge in one layout and on its bottom edge in the other.
        /// </summary>
        private void SetPanelOrientation(Orientation orientation)
        {
            switch (orientation)
            {
                case System.Windows.Controls.Orientation.Horizontal:
                    ColorField.RenderTransform = new RotateTransform(0);

                    Grid.SetColumn(lowLimit, 1);
                    Grid.SetRow(lowLimit, 0);
                    lowLimit.Margin = new Thickness(0, -3, 0, 0);
                    Grid.SetColumn(highLimit, 1);
                    Grid.SetRow(highLimit, 2);
                    break;
                case System.Windows.Controls.Orientation.Vertical:
                    ColorField.RenderTransform = new RotateTransform(-90);

                    Grid.SetColumn(lowLimit, 0);
                    Grid.SetRow(lowLimit, 2);
                    lowLimit.Margin = new Thickness(0, 0, 0, -3);
                    Grid.SetColumn(highLimit, 2);
                    Grid.SetRow(highLimit, 2);
                    break;
                // Only a value outside the two Orientation members reaches this branch, and the
                // layout is then left as it was.
                default:
                    break;
            }

        }
        //
        // ValueProperty property
        //
        public decimal Value
        {
            get
            {
                return (decimal)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// The default has to be the decimal 0.0m, because WPF rejects a default whose type does
        /// not match the registered type. The change callback runs only for later changes, not for
        /// the default.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                "Value",
                typeof(decimal),
                typeof(GyroStatusBar),
                new PropertyMetadata(0.0m, OnValueChanged)
                );

        /// <summary>
        /// Each static callback casts the target back to the control and forwards the new value to
        /// the matching instance setter. The null check covers a target of another type.
        /// </summary>
        private static void OnValueChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            GyroStatusBar control = target as GyroStatusBar;

            if (control == null)
                return;

            control.SetIndicatorPosition((decimal)e.NewValue);
        }

        //
        // MinimumProperty property
        //
        public int? Minimum
        {
            get
            {
                return (int?)GetValue(MinimumProperty);
            }
            set
            {
                SetValue(MinimumProperty, value);
            }
        }

        /// <summary>
        /// The boxed int defaults, 0 here and 100 for Maximum, are accepted for int?. Defaults
        /// raise no change callback, so SetMinimum and SetMaximum do not run for them, and the
        /// limit labels keep whatever content they started with.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register(
                "Minimum",
                typeof(int?),
                typeof(GyroStatusBar),
                new PropertyMetadata(0, OnMinimumChanged)
                );

        private static void OnMinimumChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            GyroStatusBar control = target as GyroStatusBar;

            if (control == null)
                return;

            control.SetMinimum((int?)e.NewValue);
        }


        //
        // MaximumProperty property
        //
        public int? Maximum
        {
            get
            {
                return (int?)GetValue(MaximumProperty);
            }
            set
            {
                SetValue(MaximumProperty, value);
            }
        }

        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register(
                "Maximum",
                typeof(int?),
                typeof(GyroStatusBar),
                new PropertyMetadata(100, OnMaximumChanged)
                );

        private static void OnMaximumChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            GyroStatusBar control = target as GyroStatusBar;

            if (control == null)
                return;

            control.SetMaximum((int?)e.NewValue);
        }

        //
        // PanelOrientation property
        //
        public Orientation PanelOrientation
        {
            get
            {
                return (Orientation)GetValue(PanelOrientationProperty);
            }
            set
            {
                SetValue(PanelOrientationProperty, value);
            }
        }

        /// <summary>
        /// Horizontal is the default, and setting a property to its current value raises no
        /// callback. So the Horizontal branch of SetPanelOrientation runs only when switching back
        /// from Vertical.
        /// </summary>
        public static readonly DependencyProperty PanelOrientationProperty =
            DependencyProperty.Register(
                "PanelOrientation",
                typeof(Orientation),
                typeof(GyroStatusBar),
                new PropertyMetadata(Orientation.Horizontal, OnPanelOrientationChanged)
                );

        private static void OnPanelOrientationChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            GyroStatusBar control = target as GyroStatusBar;

            if (control == null)
                return;

            control.SetPanelOrientation((Orientation)e.NewValue);
        }
    }
}
