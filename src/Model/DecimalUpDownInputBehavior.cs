/*
 * Attaches to a DecimalUpDown and keeps decimal points out of it. Each typed character is checked
 * on PreviewTextInput. A dot, or any character while the text already holds a dot, beeps, is
 * swallowed and paints the control red. While that error stands, Tab and Return are also swallowed
 * if the text still has a dot. The control's own background is captured on Loaded so that clearing
 * the error restores it. Handlers are wired in OnAttached and removed in OnDetaching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interactivity;
using System.Windows.Automation.Peers;
using Microsoft.Windows.Controls;

namespace ControlCameraStabilization.Model
{
    public class DecimalUpDownInputBehavior : Behavior<DecimalUpDown>
    {
        #region Private Properties
        bool _IsError;
        #endregion

        #region Constructor
        public DecimalUpDownInputBehavior()
            : base()
        {
        }
        #endregion

        #region Public Properties
        Brush DefaultBackgound
        {
            get;
            set;
        }

        Brush AssociatedObjectBackgound
        {
            get;
            set;
        }

        /// <summary>
        /// The setter only chooses a brush; a caller still has to copy AssociatedObjectBackgound
        /// onto the control.
        /// </summary>
        bool IsError
        {
            get
            {
                return _IsError;
            }
            set
            {
                _IsError = value;
                if ( !value)
                    AssociatedObjectBackgound = DefaultBackgound;
                else
                    AssociatedObjectBackgound = Brushes.Red;
            }
        }
        #endregion

        #region Pivate Daemons

        /// <summary>
        /// To handle the TextInput event
        /// </summary>
        /// <param name="e">The TextCompositionEventArgs instance containing the event data</param>
        private void AssociatedObjectPreviewTextInput(Object sender, TextCompositionEventArgs e)
        {
            // Once the text has a dot, every character is rejected, not just another dot. For
            // example, typing "2" into "1.5" is an error.
            IsError = e.Text == "." || AssociatedObject.Text.Contains(".");

            if (IsError)
            {
                System.Media.SystemSounds.Beep.Play();
                e.Handled = true;
            }
            // Runs on every keystroke, so a valid character after an error puts the default brush
            // back.
            AssociatedObject.Background = AssociatedObjectBackgound;
        }
        /// <summary>
        /// To handle the PreviewKeyDown event
        /// </summary>
        /// <param name="e">The KeyEventArgs instance containing the event data</param>
        private void AssociatedObjectPreviewKeyDown(Object sender, KeyEventArgs e)
        {
            // Keeps focus in the field, and stops Return from committing, while the error stands
            // and a dot is still present.
            if (IsError && (e.Key == Key.Tab || e.Key == Key.Return))
            {
                if (AssociatedObject.Text.Contains("."))
                {
                    e.Handled = true;
                }
            }
        }
        #endregion
 
        #region Private Queue Logic

        /// <summary>
        /// For custom initialization after the Behavior instance has been attached to the AssociatedObject
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            // Runs before Loaded, so both brushes stay null until AssociatedObjectLoaded captures
            // the real background.
            IsError = false;
            this.AssociatedObject.PreviewTextInput += new TextCompositionEventHandler(AssociatedObjectPreviewTextInput);
            this.AssociatedObject.PreviewKeyDown += new KeyEventHandler(AssociatedObjectPreviewKeyDown);
            this.AssociatedObject.Loaded += new RoutedEventHandler(AssociatedObjectLoaded);
        }
        /// <summary>
        /// For cleaning up code after the Behavior instance has detached itself from the AssociatedObject
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            // Unsubscribing with a new delegate works because delegates compare equal by target
            // and method.
            this.AssociatedObject.PreviewTextInput -= new TextCompositionEventHandler(AssociatedObjectPreviewTextInput);
            this.AssociatedObject.PreviewKeyDown -= new KeyEventHandler(AssociatedObjectPreviewKeyDown);
            this.AssociatedObject.Loaded -= new RoutedEventHandler(AssociatedObjectLoaded);
        }

        /// <summary>
        /// To remember the default background
        /// </summary>
        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            // Records the background the control was given, so the restore in IsError returns to
            // it rather than to a fixed colour.
            DefaultBackgound = AssociatedObjectBackgound = AssociatedObject.Background;
        }

        #endregion
    }
}
