/*
 * Code-behind for a user control whose only logic opens and closes the DeletePlanPop popup. The
 * delete button opens it, and the cancel and OK buttons close it. The OK handler only closes the
 * popup and deletes nothing here.
 */
namespace TraderPad.View {
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media.Animation;
  using GalaSoft.MvvmLight.Messaging;
  using TraderPad.Model;
  using TraderPad.Library;
  using TraderPad.Resources;
  public partial class PlanView : UserControl {
    public PlanView() {
      // Required to initialize variables
      InitializeComponent();
    }
    #region EventHandlers
    private void CancelBtn_Click(object sender, RoutedEventArgs e) {
      DeletePlanPop.IsOpen = false;
    }
    private void DeletePlanBtn_Click(object sender, RoutedEventArgs e) {
      DeletePlanPop.IsOpen = true;
    }

    private void okbtn_Click(object sender, RoutedEventArgs e) {
      DeletePlanPop.IsOpen = false;
    }
    #endregion
  }
}
