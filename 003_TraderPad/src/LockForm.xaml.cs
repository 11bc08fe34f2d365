/*
 * Shows a given message in a modal window with two actions: opening a purchase URL in the browser,
 * or copying a chosen licence file into the app's data folder. The single file dialog is created
 * with the window, and its FileOk handler is wired in the constructor, so every import click
 * reuses that one dialog and handler.
 */
using System;
using TraderPad.Model;
using System.Windows.Controls;
using System.IO;
using System.Diagnostics;
using System.Windows;

namespace TraderPad
{
    public partial class LockForm 
    {
        System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();

        public LockForm(string message)
        {
            InitializeComponent();
            InfoText.Text = message;
            ofd.FileOk += new System.ComponentModel.CancelEventHandler(ofd_FileOk);
        }

        void ofd_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // File.Copy is called without the overwrite flag, so it throws if the target
                // folder already holds a file with this name, and the catch below passes that
                // exception on.
                File.Copy(ofd.FileName, Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + DBHelper.LOCAL_DB_FOLDER + Path.GetFileName(ofd.FileName));
                System.Windows.Forms.MessageBox.Show(Properties.Resources.ReloadSessionLicence, Properties.Resources.Note);            
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void ShowMessage(string message)
        {
            LockForm f = new LockForm(message);
            f.ShowDialog();
        }

        private void buyBtn_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(DBHelper.BASE_URL + DBHelper.GetCustomerMac(false, false, true, false, false, false));
        }

        private void importBtn_Click(object sender, RoutedEventArgs e)
        {
            ofd.ShowDialog();
        }
    }
}
