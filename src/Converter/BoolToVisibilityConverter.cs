/*
 * Acts as a markup extension as well as a converter, so XAML can use it inline, and every use gets
 * one shared instance.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace ControlCameraStabilization.Converter
{
    /// <summary>
    /// Turns a bool into Visible or Collapsed, for binding to a Visibility property.
    /// </summary>
    class BoolToVisibilityConverter : System.Windows.Markup.MarkupExtension, IValueConverter
    {
        private static BoolToVisibilityConverter _instance;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // System.Convert.ToBoolean turns null into false and the string "True" into true, so a
            // null source collapses the target. A value it cannot convert throws.
            return System.Convert.ToBoolean(value) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back is refused, so bindings using this converter must be one-way.
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _instance ?? (_instance = new BoolToVisibilityConverter());
        }
    }
}
