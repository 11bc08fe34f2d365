/*
 * Code-behind that only loads the report control's XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
namespace TraderPad.View {
  public partial class ReportView : UserControl {
    public ReportView() {
      // Required to initialize variables
      InitializeComponent();
    }
  }
}
