/*
 * Shows the about window, which closes as soon as the left mouse button is pressed anywhere on it.
 */
using System.Windows;
using System.Windows.Input;

namespace TraderPad.View
{
    /// <summary>
    /// About.xaml 的互動邏輯
    /// </summary>
    public partial class AboutView : Window
    {
        #region Window Event
        public AboutView()
        {
            InitializeComponent();
        }
      
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        } 
        #endregion
    }
}
