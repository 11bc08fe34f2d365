/*
 * Code-behind that only loads the settings control's XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
namespace TraderPad.View {
  public partial class SettingView : UserControl {
    public SettingView() {
      // Required to initialize variables
      InitializeComponent();
    }
  }
}
