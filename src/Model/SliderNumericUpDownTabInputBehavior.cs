/*
 * Gives a SliderNumericUpDownTab the same decimal-point guard: a typed point, or any input while
 * Value already shows one, is swallowed with a beep and turns the background red. Tab and Return
 * are held back while that error stands and Value still contains a point. The background captured
 * at Loaded is put back after the next valid keystroke.
 */
using System.Media;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interactivity;

namespace ControlCameraStabilization.Model
{
    public class SliderNumericUpDownTabInputBehavior : Behavior<Controls.SliderNumericUpDownTab>
    {
        bool _IsError;
        public SliderNumericUpDownTabInputBehavior()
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
                // Only the stored brush changes here; the text input handler assigns it to the
                // control.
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
            // Unhooks exactly the three handlers hooked in OnAttached.
            AssociatedObject.PreviewTextInput -= AssociatedObjectPreviewTextInput;
            AssociatedObject.PreviewKeyDown -= AssociatedObjectPreviewKeyDown;
            AssociatedObject.Loaded -= AssociatedObjectLoaded;
        }

        void AssociatedObjectPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Example: with Value 3.5, typing 7 is still rejected because Value contains a point;
            // with Value 35, typing 7 passes and clears the error.
            IsError = (e.Text == ".") || (AssociatedObject.Value.ToString().Contains("."));
            if(IsError) 
            {
                SystemSounds.Beep.Play();
                e.Handled = true;
            }
            AssociatedObject.Background = AssociatedObjectBackgound;
        }

        void AssociatedObjectPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(IsError)
            {
                if(e.Key == Key.Tab || e.Key == Key.Return)
                {
                    // Focus can leave with Tab, or the value be confirmed with Return, only after
                    // Value no longer contains a point.
                    if (AssociatedObject.Value.ToString().Contains(".")) e.Handled = true;
                }
            }   
        }

        void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            // The loaded background becomes both the default and the current brush.
            AssociatedObjectBackgound = DefaultBackgound = AssociatedObject.Background;
        }
    }
}
