// Stand-in for ComponentOne's C1.WPF.C1Report.C1DocumentViewer (commercial, not served by any registry):
// the report viewer of ReportView, handed on to WPF's own DocumentViewer (bind its Document).
using System.Windows.Controls;

namespace C1.WPF.C1Report
{
    public class C1DocumentViewer : DocumentViewer
    {
    }
}
