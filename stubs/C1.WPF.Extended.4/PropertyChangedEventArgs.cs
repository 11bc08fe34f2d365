// Stand-in for ComponentOne's C1.WPF.PropertyChangedEventArgs<T> (commercial, not served by any registry):
// the new value of a changed property, as C1ColorPicker.SelectedColorChanged hands them on.
using System;

namespace C1.WPF
{
    public class PropertyChangedEventArgs<T> : EventArgs
    {
        public T NewValue { get; set; }
    }
}
