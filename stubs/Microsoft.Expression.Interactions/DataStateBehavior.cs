// Stand-in for Blend's Microsoft.Expression.Interactivity.Core.DataStateBehavior (Microsoft.Expression.Interactions.dll,
// not served by any registry): moves the element that holds the visual state groups to TrueState when Binding equals
// Value, else to FalseState, with VisualStateManager.
using System;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace Microsoft.Expression.Interactivity.Core
{
    public class DataStateBehavior : Behavior<FrameworkElement>
    {
        public static readonly DependencyProperty BindingProperty = DependencyProperty.Register(
            "Binding", typeof(object), typeof(DataStateBehavior), new PropertyMetadata(null, OnChanged));
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(DataStateBehavior), new PropertyMetadata(null, OnChanged));
        public static readonly DependencyProperty TrueStateProperty = DependencyProperty.Register(
            "TrueState", typeof(string), typeof(DataStateBehavior), new PropertyMetadata(null, OnChanged));
        public static readonly DependencyProperty FalseStateProperty = DependencyProperty.Register(
            "FalseState", typeof(string), typeof(DataStateBehavior), new PropertyMetadata(null, OnChanged));

        public object Binding
        {
            get { return GetValue(BindingProperty); }
            set { SetValue(BindingProperty, value); }
        }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public string TrueState
        {
            get { return (string)GetValue(TrueStateProperty); }
            set { SetValue(TrueStateProperty, value); }
        }

        public string FalseState
        {
            get { return (string)GetValue(FalseStateProperty); }
            set { SetValue(FalseStateProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += (s, e) => GoToState(false);
        }

        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataStateBehavior)d).GoToState(true);
        }

        private void GoToState(bool useTransitions)
        {
            if (AssociatedObject == null)
                return;
            // Value is often a string from XAML ("True") while Binding is typed: compare them as text too.
            var equal = Equals(Binding, Value) || (Binding != null && Value != null
                && string.Equals(Binding.ToString(), Value.ToString(), StringComparison.OrdinalIgnoreCase));
            var state = equal ? TrueState : FalseState;
            if (string.IsNullOrEmpty(state))
                return;
            // The state groups stand on the element itself or on one of its parents.
            for (DependencyObject element = AssociatedObject; element != null;
                 element = VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element))
            {
                var owner = element as FrameworkElement;
                if (owner != null && VisualStateManager.GetVisualStateGroups(owner).Count > 0)
                {
                    VisualStateManager.GoToElementState(owner, state, useTransitions);
                    return;
                }
            }
        }
    }
}
