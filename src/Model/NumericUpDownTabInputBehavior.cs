/*
 * Attaches to a NumericUpDownTab and rejects a decimal point. Typing one, or typing anything while
 * Value already contains one, beeps, swallows the character and turns the control red. In that
 * state Tab and Return are also swallowed while Value still holds a point.
 */
using ControlCameraStabilization.Controls;
using System.Media;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interactivity;

namespace ControlCameraStabilization.Model
{
    public class NumericUpDownTabInputBehavior : Behavior<NumericUpDownTab>
    {
        bool _IsError;
        public NumericUpDownTabInputBehavior()
        {
        }

        Brush DefaultBackgound { get; set; }
        Brush AssociatedObjectBackgound { get; set; }

        bool IsError
        {
            get { return _IsError; }
            set
            {
                _IsError = value;
                // Setting IsError only picks the brush; the text input handler then applies it.
                if (!value) AssociatedObjectBackgound = DefaultBackgound;
                else AssociatedObjectBackgound = Brushes.Red;
            }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            
            IsError = false;
            
            AssociatedObject.PreviewTextInput += AssociatedObjectPreviewTextInput;
            AssociatedObject.PreviewKeyDown += AssociatedObjectPreviewKeyDown;
            AssociatedObject.Loaded += AssociatedObjectLoaded;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Removes the same three handlers that OnAttached added, so a detached behaviour no
            // longer reacts to the control.
            AssociatedObject.PreviewTextInput -= AssociatedObjectPreviewTextInput;
            AssociatedObject.PreviewKeyDown -= AssociatedObjectPreviewKeyDown;
            AssociatedObject.Loaded -= AssociatedObjectLoaded;
        }

        void AssociatedObjectPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Example: with Value 12, typing . sets IsError and the character is dropped; typing 5
            // leaves IsError false and restores the default brush.
            IsError = (e.Text == ".") || (AssociatedObject.Value.ToString().Contains("."));
            if (IsError)
            {
                SystemSounds.Beep.Play();
                e.Handled = true;
            }
            AssociatedObject.Background = AssociatedObjectBackgound;
        }

        void AssociatedObjectPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (IsError)
            {
                if (e.Key == Key.Tab || e.Key == Key.Return)
                {
                    // Tab or Return is swallowed only when the last text input left an error and
                    // Value still contains a point.
                    if (AssociatedObject.Value.ToString().Contains(".")) e.Handled = true;
                }
            }
        }

        void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            // Stores the control's background at load time as the brush to restore once input is
            // valid again.
            AssociatedObjectBackgound = DefaultBackgound = AssociatedObject.Background;
        }
    }
}
