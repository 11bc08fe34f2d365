/*
 * Shows and hides the analysis settings panel by switching LayoutRoot between the "ShowPanel" and
 * "HidePanel" visual states.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using TraderPad.Model;
using C1.WPF.C1Chart;
using C1.WPF.C1Chart.Extended;

namespace TraderPad.View
{
    /// <summary>
    /// Interaction logic for AnalyzeView.xaml
    /// </summary>
    public partial class AnalyzeView : UserControl
    {
        public AnalyzeView()
        {
            InitializeComponent();
        }

        private void AnalyzeSettingBtn_Click(object sender, RoutedEventArgs e)
        {
            // GoToElementState looks up states declared on LayoutRoot itself, and true plays the
            // state transitions rather than snapping straight to the end state.
            VisualStateManager.GoToElementState(LayoutRoot, "ShowPanel", true);
        }

        private void OkBtn_Click(object sender, RoutedEventArgs e)
        {
            VisualStateManager.GoToElementState(LayoutRoot, "HidePanel", true);
        }
    }
}
