/*
 * A Binding usable in XAML whose constructors each install a private SwitchConverter as its
 * converter. The converter passes decimal source values through unchanged and turns any other
 * value into the int -10. Writing back from target to source is declined with Binding.DoNothing.
 * ValueIfTrue and ValueIfFalse can be set from markup and default to Binding.DoNothing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace ControlCameraStabilization.Model
{
    public class SwitchBindingExtension : Binding
    {
        public SwitchBindingExtension() { Initialize(); }
        public SwitchBindingExtension(string path) : base(path) { Initialize(); }
        public SwitchBindingExtension(string path, object valueIfTrue, object valueIfFalse)
            : base(path)
        {
            // Initialize runs first so that the given values replace the DoNothing defaults it
            // sets.
            Initialize();
            this.ValueIfTrue = valueIfTrue;
            this.ValueIfFalse = valueIfFalse;
        }

        private void Initialize()
        {
            this.ValueIfTrue = DoNothing;
            this.ValueIfFalse = DoNothing;

            // Register the custom converter
            this.Converter = new SwitchConverter(this);
        }

        /// <summary>
        /// ConstructorArgument links each property to the matching constructor parameter, so XAML
        /// can use positional arguments for the three-argument constructor.
        /// </summary>
        [ConstructorArgument("valueIfTrue")]
        public object ValueIfTrue { get; set; }

        [ConstructorArgument("valueIfFalse")]
        public object ValueIfFalse { get; set; }

        // The converter implementing the custom logic
        private class SwitchConverter : IValueConverter
        {
            SwitchBindingExtension _switch;

            public SwitchConverter(SwitchBindingExtension switchExtension)
            {
                // Keeps a reference to the extension that created this converter.
                _switch = switchExtension;
            }

            // Called when data is flowing from source to target
            public object Convert(
                object value,
                Type targetType,
                object parameter,
                CultureInfo culture)
            {
                try
                {
                    // Pass decimal values through, any other value becomes -10
                    if (value is decimal)
                    {
                        // Example: a source value of 2.5m comes back as 2.5m, while an int 2 or a
                        // null source comes back as -10.
                        return value;
                    }
                    else return -10;
                }
                catch
                {
                    return DependencyProperty.UnsetValue;
                }
            }

            // Called when data is flowing from target to source (not supported)
            public object ConvertBack(
                object value,
                Type targetType,
                object parameter,
                CultureInfo culture)
            {
                // Returning Binding.DoNothing tells WPF to leave the source property unchanged
                // when the target changes.
                return DoNothing;
            }
        }
    }
}
