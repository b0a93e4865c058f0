/*
 * Divides the bound value by the converter parameter. Like BoolToVisibilityConverter, it hands out
 * one shared instance when used as a markup extension, and it works in one direction only.
 */
using System;
using System.Windows.Data;

namespace ControlCameraStabilization.Converter
{
    class PercentageConverter : System.Windows.Markup.MarkupExtension, IValueConverter
    {
        private static PercentageConverter _instance;
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //Converts an absolute value to a percentage value (based on an absolut maximum value)

            //input variables:
            double inputValue = System.Convert.ToDouble(value);
            double scale = 1 / System.Convert.ToDouble(parameter);

            return inputValue * scale;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _instance ?? (_instance = new PercentageConverter());
        }
    }
}
