/*
 * Counts the exception-based validation errors raised within the attached element. Each time that
 * count changes, it reports the new total to the element's data context, provided the context
 * implements IValidationExceptionHandler.
 */
using System;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace TraderPad.Library
{
    /// <summary>
    /// Help support to Validate on Exception
    /// </summary>
    class ValidationExceptionBehavior : Behavior<System.Windows.FrameworkElement>
    {
        /// <summary>
        /// One running total covers every binding under AssociatedObject. It goes up on Added and
        /// down on any other action.
        /// </summary>
        private int validationExceptionCount;

        protected override void OnAttached()
        {
            AssociatedObject.AddHandler(
                Validation.ErrorEvent,
                new EventHandler<ValidationErrorEventArgs>(
                    OnValidationError));
        }

        private void OnValidationError(object sender, ValidationErrorEventArgs e)
        {
            // Errors raised by validation rules carry no exception and are skipped here, so the
            // count includes only exceptions.
            if (e.Error.Exception == null)
                return;

            if (e.Action == ValidationErrorEventAction.Added)
                validationExceptionCount++;
            else
                validationExceptionCount--;

            if (AssociatedObject.DataContext is IValidationExceptionHandler)
            {
                IValidationExceptionHandler handler =
                    (IValidationExceptionHandler)AssociatedObject.DataContext;
                handler.ValidationExceptionsChanged(
                    validationExceptionCount);
            }
        }
    }
}
