/*
 * A numeric up/down control that edits a nullable decimal Value through a slider, a text box and
 * increase/decrease buttons, and opens an on-screen tab screen for text entry. Every Value change
 * goes through OnValueChanged to SetNullableValue, which shows or hides the slider thumb when
 * Value switches between null and non-null and rewrites the text box. The buttons and the Up/Down
 * keys step Value by Increment and raise the IncreaseClicked or DecreaseClicked routed events.
 * Typed text is committed only by ApplyText, on Return or when keyboard focus leaves for anything
 * other than the tab screen. Focusing the text box opens a TabScreen built with this control, and
 * losing focus closes it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ControlCameraStabilization.Model;

namespace ControlCameraStabilization.Controls
{
    /// <summary>
    /// Interaction logic for SliderNumericUpDown.xaml
    /// copied for tab screen test
    /// </summary>
    public partial class SliderNumericUpDownTab : UserControl, ITabScreenOwner
    {
        /// <summary>
        /// The open tab screen, or null when none is shown; it is created lazily on focus and set
        /// back to null after every Close so the next focus builds a new one.
        /// </summary>
        private TabScreen tab;

        public SliderNumericUpDownTab()
        {
            InitializeComponent();
            // A property's default value never triggers OnValueChanged, so the text box is filled
            // here from the registered default of 0.0M; with the default FormatString "N0" it
            // shows "0".
            txtValue.Text = ((decimal)SliderNumericUpDownTab.ValueProperty.DefaultMetadata.DefaultValue).ToString(FormatString);
            // The slider thumb lives in the slider's template, which can only be searched once the
            // control has loaded, so syncing thumb visibility is deferred to Loaded.
            this.Loaded += new RoutedEventHandler(SliderNumericUpDownTab_Loaded);
        }

        /// <summary>
        /// if value is null, then hide slider thumb. vice versa show thumb
        /// </summary>
        void SliderNumericUpDownTab_Loaded(object sender, RoutedEventArgs e)
        {
            // Passes an old value whose HasValue is the opposite of the current Value's, so
            // SetNullableValue always sees a null/non-null switch and sets the thumb. Example:
            // Value null gives old 0 and new null, so the thumb is collapsed.
            SetNullableValue(Value == null ? (decimal?)0 : null, Value);
        }

        /// <summary>
        /// Called with the previous and new Value. The thumb is touched only when the value
        /// switches between null and non-null, while the text box is rewritten on every call.
        /// </summary>
        public void SetNullableValue(decimal? oldValue, decimal? newValue)
        {
            //hide or show slider thumb
            if ((oldValue.HasValue != newValue.HasValue) && (slider != null))
            {
                // If the template has no element with this name, or it is not a Thumb, the thumb's
                // visibility is left unchanged.
                object findNameObj = slider.Template.FindName("3_T", slider);
                if (findNameObj != null)
                {
                    Thumb thumb = findNameObj as Thumb;
                    if (thumb != null)
                    {
                        if (newValue.HasValue)
                        {
                            thumb.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            thumb.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }

            // When Allow is false, a value is shown only if GlobalSettings.PanAvailable is true;
            // otherwise the box is blanked even when Value is set.
            if (!Allow)
            {
                if (GlobalSettings.PanAvailable && newValue != null)
                    txtValue.Text = ((decimal)newValue).ToString(FormatString);
                else
                    txtValue.Text = "";
            }
            else
            {
                if (newValue != null)
                    txtValue.Text = ((decimal)newValue).ToString(FormatString);
                else
                    txtValue.Text = "";
            }
        }

        #region Value property
        /// <summary>
        /// dependency property for Value
        /// </summary>
        public decimal? Value
        {
            get { return (decimal?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// dependency property template for decimal? Value
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(decimal?), typeof(SliderNumericUpDownTab),
            new PropertyMetadata(0.0M, OnValueChanged));

        /// <summary>
        /// Dependency Callback for Value Property
        /// </summary>
        private static void OnValueChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            SliderNumericUpDownTab control = target as SliderNumericUpDownTab;
            if (control == null)
                return;

            control.SetNullableValue((decimal?)e.OldValue, (decimal?)e.NewValue);
        }

        #endregion

        #region Allow property

        /// <summary>
        /// Only read by SetNullableValue; changing it does not refresh the text by itself, so it
        /// takes effect on the next Value change.
        /// </summary>
        public bool Allow
        {
            get { return (bool)GetValue(AllowProperty); }
            set { SetValue(AllowProperty, value); }
        }

        public static readonly DependencyProperty AllowProperty =
        DependencyProperty.Register("Allow", typeof(bool), typeof(SliderNumericUpDownTab), new PropertyMetadata(true));

        #endregion

        #region Minimum, Maximum, and Ranges

        public decimal Minimum
        {
            get { return (decimal)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        /// <summary>
        /// Defaults to decimal.MinValue, so with no Minimum set, pressing Increase on a null Value
        /// jumps to decimal.MinValue.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(decimal), typeof(SliderNumericUpDownTab), new UIPropertyMetadata(decimal.MinValue));

        public decimal Maximum
        {
            get { return (decimal)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(decimal), typeof(SliderNumericUpDownTab), new UIPropertyMetadata(decimal.MaxValue));

        #endregion

        #region Increment

        public decimal Increment
        {
            get { return (decimal)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        /// <summary>
        /// Defaults to 1. Besides being the step for buttons and arrow keys, ApplyText divides
        /// typed values by it to snap them to a multiple.
        /// </summary>
        public static readonly DependencyProperty IncrementProperty =
            DependencyProperty.Register("Increment", typeof(decimal), typeof(SliderNumericUpDownTab), new UIPropertyMetadata(Convert.ToDecimal(1)));

        #endregion

        #region DecimalPieces
        public int DecimalPieces
        {
            get { return (int)GetValue(DecimalPiecesProperty); }
            set { SetValue(DecimalPiecesProperty, value); }
        }

        public static readonly DependencyProperty DecimalPiecesProperty =
            DependencyProperty.Register("DecimalPieces", typeof(int), typeof(SliderNumericUpDownTab), new UIPropertyMetadata(0));

        #endregion

        #region FormatString

        public string FormatString
        {
            get { return (string)GetValue(FormatStringProperty); }
            set { SetValue(FormatStringProperty, value); }
        }

        /// <summary>
        /// Standard .NET numeric format; "N0" shows group separators and no decimals, for example
        /// 1234 as "1,234" in a culture that groups with commas.
        /// </summary>
        public static readonly DependencyProperty FormatStringProperty =
            DependencyProperty.Register("FormatString", typeof(string), typeof(SliderNumericUpDownTab), new UIPropertyMetadata("N0"));

        #endregion

        #region Editable

        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        /// <summary>
        /// Dependency property template for Editable
        /// </summary>
        public static readonly DependencyProperty IsEditableProperty =
            DependencyProperty.Register("IsEditable", typeof(bool), typeof(SliderNumericUpDownTab), new UIPropertyMetadata(true, OnIsEditableChanged));

        /// <summary>
        /// Handles Changes to the _IsEditable property.
        /// </summary>
        private static void OnIsEditableChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            SliderNumericUpDownTab control = target as SliderNumericUpDownTab;

            if (control == null)
                return;

            bool newvalue = control.IsEditable;
            // Hidden rather than Collapsed, so the buttons keep their layout space and the control
            // does not resize when editing is switched off.
            control.Increase.Visibility = control.Decrease.Visibility = newvalue ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            control.txtValue.IsReadOnly = !newvalue;

            decimal? val = control.Value;


            if (val != null)
            {
                // Refreshes the text from Value, so any unapplied typing is discarded when
                // IsEditable changes.
                control.txtValue.Text = ((decimal)val).ToString(control.FormatString);
            }
            else
            {
                control.txtValue.Text = "";
            }
        }

        #endregion

        #region routved events ValueChanged, IncrementClicked, DecrementClicked

        /// <summary>
        /// public event for value changed in text box
        /// </summary>
        public event RoutedEventHandler ValueChanged
        {
            add
            {
                AddHandler(ValueChangedEvent, value);
            }
            remove
            {
                RemoveHandler(ValueChangedEvent, value);
            }
        }

        /// <summary>
        /// routved event for value changed in text box
        /// </summary>
        private static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SliderNumericUpDownTab));

        /// <summary>
        /// public event for pressing increae button
        /// </summary>
        public event RoutedEventHandler IncreaseClicked
        {
            add
            {
                AddHandler(IncreaseClickedEvent, value);
            }
            remove
            {
                RemoveHandler(IncreaseClickedEvent, value);
            }
        }

        /// <summary>
        /// routved event for pressing increae button
        /// </summary>
        private static readonly RoutedEvent IncreaseClickedEvent = EventManager.RegisterRoutedEvent("IncreaseClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SliderNumericUpDownTab));

        /// <summary>
        /// public event for pressing Decrease button
        /// </summary>
        public event RoutedEventHandler DecreaseClicked
        {
            add
            {
                AddHandler(DecreaseClickedEvent, value);
            }
            remove
            {
                RemoveHandler(DecreaseClickedEvent, value);
            }
        }

        /// <summary>
        /// routved event for pressing Decrease button
        /// </summary>
        private static readonly RoutedEvent DecreaseClickedEvent = EventManager.RegisterRoutedEvent("DecreaseClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SliderNumericUpDownTab));

        private void value_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        private void value_TextChanged(object sender, TextChangedEventArgs e)
        {
            //if the textbox value is changed, text will be checked in LostKeyFocus event, maybe not using this part at all, but for safety, I let the check be in LostKeyFocus.
            RaiseEvent(new RoutedEventArgs(ValueChangedEvent));
        }

        private void Increase_Click(object sender, RoutedEventArgs e)
        {
            // A null Value is started at Minimum rather than stepped. At or above Maximum the
            // click does nothing and no IncreaseClicked event is raised.
            if (Value != null)
            {
                if (Value < Maximum)
                    Value += Increment;
                else
                    return;
            }
            else
            {
                Value = Minimum;
            }

            RaiseEvent(new RoutedEventArgs(IncreaseClickedEvent));
        }

        private void Decrease_Click(object sender, RoutedEventArgs e)
        {
            // A null Value is started at Maximum. At or below Minimum the click does nothing and
            // no DecreaseClicked event is raised.
            if (Value != null)
            {
                if (Value > Minimum)
                    Value -= Increment;
                else
                    return;
            }
            else
            {
                Value = Maximum;
            }

            RaiseEvent(new RoutedEventArgs(DecreaseClickedEvent));
        }

        private void value_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Up is acted on only when Value is null or below Maximum. The event is not marked
            // handled, so the key still reaches the text box.
            if ((e.IsDown) && (e.Key == Key.Up) && (Value == null || Value < Maximum))
            {
                if (Value != null)
                {
                    if (Value < Maximum)
                        Value += Increment;
                }
                else
                {
                    Value = Minimum;
                }

                RaiseEvent(new RoutedEventArgs(IncreaseClickedEvent));
            }
            else if ((e.IsDown) && (e.Key == Key.Down) && (Value == null || Value > Minimum))
            {
                if (Value != null)
                {
                    if (Value > Minimum)
                        Value -= Increment;
                }
                else
                {
                    // Unlike Decrease_Click, which starts a null Value at Maximum, the Down key
                    // starts it at Minimum.
                    Value = Minimum;
                }

                RaiseEvent(new RoutedEventArgs(DecreaseClickedEvent));
            }
            else if (e.IsDown && e.Key == Key.Return)
            {
                TextBox TB = sender as TextBox;
                if (TB == null)
                    return;

                // The tab screen is closed before applying, so pressing Return both commits the
                // text and dismisses the on-screen input.
                if (tab != null)
                {
                    tab.Close();
                    tab = null;
                }

                this.ApplyText();
            }

        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs at load because ActualWidth and ActualHeight are only known after layout. The
            // result becomes the text box's lasting font size.
            txtValue.FontSize = MakeFit(txtValue);
        }

        /// <summary>
        /// Shrinks the font one point at a time, starting at MaxFontSize, until the caret rectangle
        /// after the last character fits inside the padded box, but no lower than 1. Zero or tiny
        /// ActualWidth/ActualHeight leave it at 1.
        /// </summary>
        public double MakeFit(TextBox textbox, double MaxFontSize = 22)
        {
            double fontSize = MaxFontSize;

            textbox.FontSize = fontSize;
            // The rectangle at index Text.Length is the caret position after the last character,
            // so its Right and Bottom measure how far the text reaches.
            Rect lastRect = textbox.GetRectFromCharacterIndex(textbox.Text.Length);

            double right = lastRect.Right;
            double bottom = lastRect.Bottom;

            double maxWidth = textbox.ActualWidth - (textbox.Padding.Right + textbox.Padding.Left);
            double maxHeight = textbox.ActualHeight - (textbox.Padding.Top + textbox.Padding.Bottom);

            // Example: ActualWidth 60 with padding 2 on each side gives maxWidth 56. If the
            // caret's Right is 70 at size 22, the size drops to 21, 20 and so on until Right falls
            // below 56.
            while (fontSize > 1 && ((right >= maxWidth) || (bottom >= maxHeight)))
            {
                fontSize--;

                textbox.FontSize = fontSize;
                lastRect = textbox.GetRectFromCharacterIndex(textbox.Text.Length);

                right = lastRect.Right;
                bottom = lastRect.Bottom;
            }

            return fontSize;
        }

        private void txtValue_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            //close tab screen
            FrameworkElement testChild = e.NewFocus as FrameworkElement;
            // Walks up the logical parents of the newly focused element until it reaches a Window,
            // giving the window that now holds focus, or null.
            while (testChild != null && (testChild is Window) == false)
                testChild = testChild.Parent as FrameworkElement;

            //If the newfocus is the same as tab screen
            if (tab != null && testChild == tab)
            {
                // Focus moved into the tab screen itself, so the typed text stays unapplied and
                // the screen stays open.
                e.Handled = true;
                return;
            }

            // Any other focus target commits the text before the tab screen is closed.
            this.ApplyText();

            if (tab != null)
            {
                tab.Close();
                tab = null;
            }
        }

        private void txtValue_GotFocus(object sender, RoutedEventArgs e)
        {
            // Reuses an existing tab screen if one is still open, so repeated focus does not
            // create a second one.
            if (tab == null)
                tab = new TabScreen(this);

            tab.Show();
        }

        private void txtValue_LostFocus(object sender, RoutedEventArgs e)
        {
            // The tab may already have been closed and cleared by the Return key or by
            // LostKeyboardFocus.
            if (tab == null)
                return;

            tab.Close();
            tab = null;
        }

        private void slider_TouchDown(object sender, TouchEventArgs e)
        {
            // Marks touches on the slider as handled so they do not bubble to ancestor elements.
            e.Handled = true;
        }

        /// <summary>
        /// Commits the text box into Value: it parses the text, snaps it to a multiple of
        /// Increment, restores the text if it does not parse, then clamps Value into the Minimum to
        /// Maximum range.
        /// </summary>
        public void ApplyText()
        {
            // A null Value with an empty box means nothing was entered, so Value stays null.
            if (Value == null && txtValue.Text == "") //if the slider thumb is hiden, return
                return;

            decimal result = -1;

            if (decimal.TryParse(txtValue.Text, out result))
            {
                // A parsed value equal to the current Value is left as typed. For example, "5.0"
                // with Value 5 is not reformatted.
                if (result != Value)
                {
                    // The cast truncates toward zero. Example: "7.5" with Increment 2 gives 3.75,
                    // then 3, then 6. "-7.5" gives -3.75, then -3, then -6.
                    result = (long)(result / this.Increment);
                    result *= this.Increment;
                    // Rounded back to the current value, no change callback runs to show it again.
                    if (result == Value)
                        SetNullableValue(Value, Value);
                    else
                        Value = result;
                }
            }
            else
            {
                // Unparseable text is replaced by the current Value, or emptied if there is none.
                if (Value != null)
                {
                    txtValue.Text = ((decimal)Value).ToString(FormatString);
                }
                else
                {
                    txtValue.Text = "";
                }
            }

            //apply only when it is set
            if (Value != null)
            {
                //if the textbox text is smaller than the min or larger than the max, set to min or max
                if (Value < Minimum)
                {
                    Value = Minimum;
                }
                if (Value > Maximum)
                {
                    Value = Maximum;
                }
            }
        }

        /// <summary>
        /// Text accessors work on the raw box contents without touching Value. ApplyText is what
        /// turns the text into a value.
        /// </summary>
        public string GetText()
        {
            return txtValue.Text;
        }

        public void SetText(string text)
        {
            txtValue.Text = text;
        }

        public void InsertText(string text)
        {
            // Replaces the selection with the inserted text and puts the caret after it. Example:
            // "123" with the selection at 1 covering one character and text "9" gives "193" with
            // the caret at 2.
            int cursor = txtValue.SelectionStart;
            txtValue.Text = string.Format("{0}{1}{2}"
                           , txtValue.Text.Substring(0, cursor)
                           , text
                           , txtValue.Text.Substring(cursor + txtValue.SelectionLength));
            txtValue.SelectionStart = cursor + text.Length;
            // if the textbox text is already the same as max Length, keep the cursor at the inserted point
            if (txtValue.Text.Length >= txtValue.MaxLength)
            {
                cursor = txtValue.SelectionStart;
                txtValue.Text = txtValue.Text.Substring(0, txtValue.MaxLength);
                if (cursor >= txtValue.MaxLength)
                {
                    txtValue.SelectionStart = txtValue.MaxLength;
                }
                else
                {
                    txtValue.SelectionStart = cursor;
                }
            }
        }

        public void DeleteText()
        {
            // Works like Backspace: with no selection it removes the character before the caret,
            // doing nothing at position 0; with a selection it removes the selected range.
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

        #region UserControl Basic

        public ImageSource DecreaseImage
        {
            get { return (ImageSource)GetValue(DecreaseImageProperty); }
            set { SetValue(DecreaseImageProperty, value); }
        }

        /// <summary>
        /// Dependency property template for decreasing image
        /// </summary>
        public static readonly DependencyProperty DecreaseImageProperty =
            DependencyProperty.Register("DecreaseImage", typeof(ImageSource), typeof(SliderNumericUpDownTab),
            new PropertyMetadata(null, OnDecreaseImageChanged));

        /// <summary>
        /// Dependency Callback for decreasing image Property
        /// </summary>
        private static void OnDecreaseImageChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            SliderNumericUpDownTab control = target as SliderNumericUpDownTab;
            if (control == null)
                return;

            // The callback is the only thing that passes the brush or image to the named template
            // elements, so a value set before it runs is not shown on them.
            control._DecreaseImage.Source = (ImageSource)e.NewValue;
        }

        public ImageSource IncreaseImage
        {
            get { return (ImageSource)GetValue(IncreaseImageProperty); }
            set { SetValue(IncreaseImageProperty, value); }
        }

        /// <summary>
        /// Dependency property template for Increasing Image
        /// </summary>
        public static readonly DependencyProperty IncreaseImageProperty =
            DependencyProperty.Register("IncreaseImage", typeof(ImageSource), typeof(SliderNumericUpDownTab),
            new PropertyMetadata(null, OnIncreaseImageChanged));

        /// <summary>
        /// Dependency Callback for Increasing Image Property
        /// </summary>
        private static void OnIncreaseImageChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            SliderNumericUpDownTab control = target as SliderNumericUpDownTab;
            if (control == null)
                return;

            control._IncreaseImage.Source = (ImageSource)e.NewValue;
        }

        public Brush SliderBorder
        {
            get { return (Brush)GetValue(SliderBorderProperty); }
            set { SetValue(SliderBorderProperty, value); }
        }

        /// <summary>
        /// Dependency property template for the slider border
        /// </summary>
        public static readonly DependencyProperty SliderBorderProperty =
            DependencyProperty.Register("SliderBorder", typeof(Brush), typeof(SliderNumericUpDownTab),
            new PropertyMetadata(null, OnSliderBorderChanged));

        /// <summary>
        /// Dependency Callback for Border Image Property
        /// </summary>
        private static void OnSliderBorderChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            SliderNumericUpDownTab control = target as SliderNumericUpDownTab;
            if (control == null)
                return;

            // One brush is applied to both the slider border and the text box border, so the two
            // always match.
            control._SliderBorder.BorderBrush = (Brush)e.NewValue;
            control.txtValue.BorderBrush = (Brush)e.NewValue;
        }

        #endregion

        #region other events

        private void sliderControl_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A disabled control is dimmed to 30% opacity rather than hidden.
            _SliderBorder.Opacity = (bool)(e.NewValue) ? 1 : 0.3;
            slider.Opacity = ((bool)(e.NewValue) ? 1 : 0.3);
        }
        #endregion
    }
}
