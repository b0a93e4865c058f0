// Stand-in for DecimalUpDown of the Extended WPF Toolkit (its early releases, whose namespace was
// Microsoft.Windows.Controls): a text field holding a decimal Value, with the members
// DecimalUpDownInputBehavior uses (Text, Background and the input events of a TextBox).
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Microsoft.Windows.Controls
{
    public class DecimalUpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(decimal?), typeof(DecimalUpDown),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((DecimalUpDown)d).Text = e.NewValue == null ? string.Empty : ((decimal)e.NewValue).ToString(CultureInfo.CurrentCulture)));

        public decimal? Value
        {
            get { return (decimal?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            decimal value;
            if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value) && Value != value)
                Value = value;
        }
    }
}
