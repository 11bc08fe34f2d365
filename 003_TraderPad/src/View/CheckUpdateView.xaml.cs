/*
 * Window that shows the running assembly's version number and closes from its close button.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace TraderPad.View
{
    /// <summary>
    /// Interaction logic for CheckUpdateView.xaml
    /// </summary>
    public partial class CheckUpdateView : Window
    {
        public CheckUpdateView()
        {
            InitializeComponent();
            // The version is read from the assembly holding this window's code, formatted in
            // dotted form.
            CurrentVersiontxt.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
