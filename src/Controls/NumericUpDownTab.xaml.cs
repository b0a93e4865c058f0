using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ControlCameraStabilization.Controls
{
    /// <summary>
    /// A numeric field that opens the TabScreen keypad while it has the focus, like
    /// SliderNumericUpDownTab without the slider. The text box shows the control's Background, so
    /// NumericUpDownTabInputBehavior can paint it.
    /// </summary>
    public partial class NumericUpDownTab : UserControl, ITabScreenOwner
    {
        private TabScreen tab;

        public NumericUpDownTab()
        {
            InitializeComponent();
            txtValue.Text = ((decimal)NumericUpDownTab.ValueProperty.DefaultMetadata.DefaultValue).ToString();
        }

        #region Value property
        /// <summary>
        /// The number shown; null shows an empty box.
        /// </summary>
        public decimal? Value
        {
            get { return (decimal?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(decimal?), typeof(NumericUpDownTab),
            new PropertyMetadata(0.0M, OnValueChanged));

        private static void OnValueChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            NumericUpDownTab control = target as NumericUpDownTab;
            if (control == null)
                return;

            control.txtValue.Text = e.NewValue == null ? "" : ((decimal)e.NewValue).ToString();
        }
        #endregion

        #region keypad

        private void value_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Return commits the typed value and closes the keypad, as in SliderNumericUpDownTab.
            if (e.IsDown && e.Key == Key.Return)
            {
                if (tab != null)
                {
                    tab.Close();
                    tab = null;
                }

                this.ApplyText();
            }
        }

        private void txtValue_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Focus that moves into the keypad window keeps the keypad open.
            FrameworkElement testChild = e.NewFocus as FrameworkElement;
            while (testChild != null && (testChild is Window) == false)
                testChild = testChild.Parent as FrameworkElement;

            if (tab != null && testChild == tab)
            {
                e.Handled = true;
                return;
            }

            this.ApplyText();

            if (tab != null)
            {
                tab.Close();
                tab = null;
            }
        }

        private void txtValue_GotFocus(object sender, RoutedEventArgs e)
        {
            if (tab == null)
                tab = new TabScreen(this);

            tab.Show();
        }

        private void txtValue_LostFocus(object sender, RoutedEventArgs e)
        {
            if (tab == null)
                return;

            tab.Close();
            tab = null;
        }

        /// <summary>
        /// Takes the typed number as the Value; text that is no number gives the old Value back.
        /// </summary>
        public void ApplyText()
        {
            decimal result;
            if (decimal.TryParse(txtValue.Text, out result))
                Value = result;
            else
                txtValue.Text = Value == null ? "" : ((decimal)Value).ToString();
        }

        public string GetText()
        {
            return txtValue.Text;
        }

        public void SetText(string text)
        {
            txtValue.Text = text;
        }

        /// <summary>
        /// Replaces the selection with the text and leaves the caret just after it.
        /// </summary>
        public void InsertText(string text)
        {
            int cursor = txtValue.SelectionStart;
            txtValue.Text = txtValue.Text.Substring(0, cursor) + text + txtValue.Text.Substring(cursor + txtValue.SelectionLength);
            txtValue.SelectionStart = cursor + text.Length;
        }

        /// <summary>
        /// Deletes the selection, or with none the character before the caret.
        /// </summary>
        public void DeleteText()
        {
            int cursor = txtValue.SelectionStart;
            if (txtValue.SelectionLength == 0)
            {
                if (cursor > 0)
                {
                    txtValue.Text = txtValue.Text.Remove(cursor - 1, 1);
                    txtValue.SelectionStart = cursor - 1;
                }
            }
            else
            {
                txtValue.Text = txtValue.Text.Remove(cursor, txtValue.SelectionLength);
                txtValue.SelectionStart = cursor;
            }
        }
        #endregion
    }
}
