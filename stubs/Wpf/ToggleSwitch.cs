// Stand-in for the ToggleSwitch library's HorizontalToggleSwitch: a ToggleButton with a thumb
// and a foreground brush for each position, with only the members NullableToggleSwitch uses.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace ToggleSwitch
{
    public class HorizontalToggleSwitch : ToggleButton
    {
        public static readonly DependencyProperty CheckedForegroundProperty =
            DependencyProperty.Register("CheckedForeground", typeof(Brush), typeof(HorizontalToggleSwitch),
                new PropertyMetadata(Brushes.White, (d, e) => ((HorizontalToggleSwitch)d).UpdateForeground()));

        public static readonly DependencyProperty UncheckedForegroundProperty =
            DependencyProperty.Register("UncheckedForeground", typeof(Brush), typeof(HorizontalToggleSwitch),
                new PropertyMetadata(Brushes.Black, (d, e) => ((HorizontalToggleSwitch)d).UpdateForeground()));

        public HorizontalToggleSwitch()
        {
            SwitchThumb = new Thumb();
            Content = SwitchThumb;
            HorizontalContentAlignment = IsChecked == true ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            UpdateForeground();
        }

        /// <summary>The thumb that slides to the checked or the unchecked side.</summary>
        public Thumb SwitchThumb { get; private set; }

        public Brush CheckedForeground
        {
            get { return (Brush)GetValue(CheckedForegroundProperty); }
            set { SetValue(CheckedForegroundProperty, value); }
        }

        public Brush UncheckedForeground
        {
            get { return (Brush)GetValue(UncheckedForegroundProperty); }
            set { SetValue(UncheckedForegroundProperty, value); }
        }

        protected override void OnChecked(RoutedEventArgs e)
        {
            HorizontalContentAlignment = HorizontalAlignment.Right;
            UpdateForeground();
            base.OnChecked(e);
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            HorizontalContentAlignment = HorizontalAlignment.Left;
            UpdateForeground();
            base.OnUnchecked(e);
        }

        void UpdateForeground()
        {
            Foreground = IsChecked == true ? CheckedForeground : UncheckedForeground;
        }
    }
}
