/*
 * Window code-behind whose constructor only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using TraderPad.Model;
namespace TraderPad.View {
  public partial class testview : Window {
    public testview() {
      InitializeComponent();

    }
  }
}
