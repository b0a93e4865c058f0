/*
 * Extends HorizontalToggleSwitch from the ToggleSwitch library with a third, null state held in
 * NullableIsChecked. Every change of that property goes through SetNullableCheckedValue. That
 * method sets the base IsChecked, swaps the thumb's path geometry when the value moves between
 * null and non-null, and picks the foreground brushes, grey for null. Clicks on the switch raise
 * Checked or Unchecked, which write true or false back into NullableIsChecked. The isTransient
 * flag keeps the writes made inside SetNullableCheckedValue from coming back through those
 * handlers.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using ToggleSwitch;

namespace ControlCameraStabilization.Controls
{
    public class NullableToggleSwitch : HorizontalToggleSwitch
    {
        /// <summary>
        /// Set while SetNullableCheckedValue runs. Setting IsChecked there can raise Checked or
        /// Unchecked. Without this flag, a null state would be overwritten with false as soon as
        /// IsChecked = false fired Unchecked.
        /// </summary>
        bool isTransient = false;

        public NullableToggleSwitch()
        {
            this.Checked += NullableToggleSwitch_Checked;
            this.Unchecked += NullableToggleSwitch_Unchecked;
            this.Loaded += NullableToggleSwitch_Loaded;
            // The width is a local value set in the constructor, so a Width given in XAML is
            // applied later and replaces it.
            Width = 216;
        }

        void NullableToggleSwitch_Loaded(object sender, RoutedEventArgs e)
        {
            // The old value passed here always differs from the current one in HasValue: null when
            // the current value is set, false when it is null. This forces the thumb path and
            // brushes to be applied at load even though nothing changed. For example, a null at
            // load passes (false, null) and gets the null geometry and grey brushes.
            bool? check = NullableIsChecked;
            SetNullableCheckedValue(check.HasValue ? (bool?)null : false, check);
        }

        void NullableToggleSwitch_Checked(object sender, RoutedEventArgs e)
        {
            if (isTransient) return;

            NullableIsChecked = true;
        }

        void NullableToggleSwitch_Unchecked(object sender, RoutedEventArgs e)
        {
            if (isTransient) return;

            NullableIsChecked = false;
        }

        public void SetNullableCheckedValue(bool? oldValue, bool? newValue)
        {
            if (isTransient)
                return;

            isTransient = true;

            // The geometry changes only when the value moves between null and a value; going from
            // true to false keeps the current path. The path is looked up by name inside the
            // thumb's template, so a template without an element named "path" leaves the geometry
            // alone.
            if (oldValue.HasValue != newValue.HasValue && SwitchThumb != null)
            {
                object element = SwitchThumb.Template.FindName("path", SwitchThumb);

                if (element != null)
                {
                    Path path = (Path)element;

                    if (path != null)
                    {
                        if (newValue.HasValue)
                            path.Data = Geometry.Parse("M3.6,2.6 L10,2.6 L10,6.6 L3.6,6.6 z M10,0 L15.5,4.6 L10,9.4 z");
                        else
                            path.Data = Geometry.Parse("M3.6,2.6 z");
                    }
                }
            }

            if (newValue.HasValue)
            {
                IsChecked = newValue.Value;

                // A custom brush is applied when one is set; otherwise the grey of a null state
                // is cleared back to the switch's own brush.
                if (NullableCheckedForeground != null)
                    CheckedForeground = NullableCheckedForeground;
                else
                    ClearValue(CheckedForegroundProperty);

                if (NullableUncheckedForeground != null)
                    UncheckedForeground = NullableUncheckedForeground;
                else
                    ClearValue(UncheckedForegroundProperty);
            }
            else
            {
                // In the null state IsChecked is false and both sides use the same grey, so
                // checked and unchecked look alike.
                IsChecked = false;
                CheckedForeground = new SolidColorBrush(Color.FromRgb(0xaf, 0xaf, 0xaf));
                UncheckedForeground = new SolidColorBrush(Color.FromRgb(0xaf, 0xaf, 0xaf));
            }

            isTransient = false;
        }

        public bool? NullableIsChecked
        {
            get
            {
                return (bool?)GetValue(NullableIsCheckedProperty);
            }
            set
            {
                SetValue(NullableIsCheckedProperty, value);
            }
        }

        /// <summary>
        /// The default is false, so a switch starts in a set state; null is reached only by
        /// assigning it.
        /// </summary>
        public static readonly DependencyProperty NullableIsCheckedProperty =
           DependencyProperty.Register("NullableIsChecked",
               typeof(bool?),
               typeof(NullableToggleSwitch),
                   new PropertyMetadata(false, OnNullableIsCheckedChanged));

        /// <summary>
        /// Both old and new values are passed because SetNullableCheckedValue needs the old one to
        /// tell whether the null state was entered or left.
        /// </summary>
        private static void OnNullableIsCheckedChanged(DependencyObject target,
            DependencyPropertyChangedEventArgs e)
        {
            NullableToggleSwitch control = target as NullableToggleSwitch;

            if (control == null)
                return;

            control.SetNullableCheckedValue((bool?)e.OldValue, (bool?)e.NewValue);
        }

        public Brush NullableCheckedForeground
        {
            get
            {
                return (Brush)GetValue(NullableCheckedForegroundProperty);
            }
            set
            {
                SetValue(NullableCheckedForegroundProperty, value);
            }
        }

        /// <summary>
        /// These brush properties have no change callback, so a new brush shows only at the next
        /// SetNullableCheckedValue run.
        /// </summary>
        public static readonly DependencyProperty NullableCheckedForegroundProperty =
            DependencyProperty.Register("NullableCheckedForeground",
                typeof(Brush),
                typeof(NullableToggleSwitch), null);

        public Brush NullableCheckedBackground
        {
            get
            {
                return (Brush)GetValue(NullableCheckedBackgroundProperty);
            }
            set
            {
                SetValue(NullableCheckedBackgroundProperty, value);
            }
        }

        public static readonly DependencyProperty NullableCheckedBackgroundProperty =
            DependencyProperty.Register("NullableCheckedBackground",
                typeof(Brush),
                typeof(NullableToggleSwitch), null);

        public Brush NullableUncheckedForeground
        {
            get
            {
                return (Brush)GetValue(NullableUncheckedForegroundProperty);
            }
            set
            {
                SetValue(NullableUncheckedForegroundProperty, value);
            }
        }

        public static readonly DependencyProperty NullableUncheckedForegroundProperty =
            DependencyProperty.Register("NullableUncheckedForeground",
                typeof(Brush),
                typeof(NullableToggleSwitch), null);


        public Brush NullableUncheckedBackground
        {
            get
            {
                return (Brush)GetValue(NullableUncheckedBackgroundProperty);
            }
            set
            {
                SetValue(NullableUncheckedBackgroundProperty, value);
            }
        }

        public static readonly DependencyProperty NullableUncheckedBackgroundProperty =
            DependencyProperty.Register("NullableUncheckedBackground",
                typeof(Brush),
                typeof(NullableToggleSwitch), null);
    }
}
