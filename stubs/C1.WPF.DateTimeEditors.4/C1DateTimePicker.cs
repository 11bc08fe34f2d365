// Stand-in for ComponentOne's C1.WPF.DateTimeEditors.C1DateTimePicker (commercial, not served by any registry):
// the date picker of the views, handed on to WPF's own DatePicker (bind its SelectedDate).
using System.Windows.Controls;

namespace C1.WPF.DateTimeEditors
{
    public class C1DateTimePicker : DatePicker
    {
    }
}
