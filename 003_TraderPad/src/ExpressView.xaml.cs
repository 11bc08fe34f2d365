/*
 * Runs the app's small main window. It sets the UI language from settings, restores the window's
 * saved screen position, starts an update check, and opens the larger windows and web pages from
 * its buttons and menu. The constructor wires up dragging, closing and update handling.
 * ExitBtn_Click saves the position before shutting the application down, and closing this window
 * clears every shared view model through ViewModelLocator.Cleanup. The main and check-update
 * windows are kept in fields and reused while open, but rebuilt once closed. Dispose releases the
 * updater and the JournalEntities opened on the current notebook connection string.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using TraderPad.Model;
using TraderPad.Library;
using VisCapture;
using System.Data.SqlServerCe;
using TraderPad.View;
using TraderPad.ViewModel;
using System.Diagnostics;
using AutoUpdate;
using C1.WPF;


namespace TraderPad
{
    /// <summary>
    /// Express.xaml 的互動邏輯
    /// </summary>
    public partial class ExpressView : Window, IDisposable
    {
        #region Global Variables

        /// <summary>
        /// These values match the integers stored in the DefaultLanguage setting: En is 0 and Zh is
        /// 1.
        /// </summary>
        enum Languages
        {
            En,
            Zh
        }

        Geilivable geilivable;
        private Sparkle autoUpdate;

        #endregion

        public ExpressView()
        {
            // The language file is loaded before InitializeComponent, so it is already in place
            // when the window's XAML is built.
            loadDefaultLanguage();
            InitializeComponent();
            var location = Properties.Settings.Default.ExpressLocation;
            // Only the saved position is restored, and width and height keep their XAML values. An
            // empty Rect, as when nothing has been saved yet, leaves the default placement.
            if (!location.IsEmpty)
            {
                Left = location.Left;
                Top = location.Top;
            }
            MouseMove += Window_MouseMove;
            Closing += ExpressView_Closing;
            journalEntities = new JournalEntities(App.CurrentNotebookConnString);
            autoUpdate = new Sparkle(Properties.Settings.Default.AppcastUrl);
            autoUpdate.updateDetected += autoUpdate_updateDetected;
            // The updater is always created and subscribed, but a check starts only when an
            // appcast address is configured.
            if (Properties.Settings.Default.AppcastUrl.Length > 0)
                autoUpdate.CheckForUpdateAsync();
        }
        #region Auto Update
        /// <summary>
        /// autoUpdate_updateDetected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void autoUpdate_updateDetected(object sender, UpdateDetectedEventArgs e)
        {
            // Every detected update gets the same NextAction, so this handler makes no decision
            // based on the event data.
            e.NextAction = AutoUpdate.nNextUpdateAction.wait_for_close_event;
        }
        #endregion
        #region Language
        /// <summary>
        /// Auto load the language file by user config
        /// </summary>
        private static void loadDefaultLanguage()
        {
            // For example, a stored 1 equals (int)Languages.Zh and loads the Traditional Chinese
            // file. Any value other than 0 or 1 loads no file at all.
            switch (Properties.Settings.Default.DefaultLanguage)
            {
                case (int)Languages.En:
                    LanguageHelper.LoadLanguageFile("language/English.xaml");
                    break;
                case (int)Languages.Zh:
                    LanguageHelper.LoadLanguageFile("language/Traditional Chinese.xaml");
                    break;
                default:
                    break;
            }
        }

        #endregion
        #region Menu Event
        private void Window_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Events whose original source is not a FrameworkElement are ignored before the button
            // check.
            var item = e.OriginalSource as FrameworkElement;
            if (item == null) return;

            // Moving the mouse with the left button held drags the whole window, so it can be
            // moved from any element that passes the check above.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                DragMove();
        }

        private void FirstBtn_Click(object sender, RoutedEventArgs e)
        {
            ExpressFirstMenu.PlacementTarget = this;
            ExpressFirstMenu.IsOpen = true;
        }

        private void OpenTPBtn_Click(object sender, RoutedEventArgs e)
        {
            // A null PresentationSource means the stored window was closed or never shown. A
            // closed WPF window cannot be shown again, so a new one is built instead of reusing
            // it.
            if (mainWindow == null || PresentationSource.FromVisual(mainWindow) == null)
            {

                mainWindow = new MainWindow();
                try
                {
                    mainWindow.Show(); //show the Main Window
                }
                catch (Exception err)
                {
                    // Shows the inner exception's text when one exists, otherwise the exception
                    // itself.
                    MessageBox.Show((err.InnerException ?? err).ToString());
                }
            }
            else
            {
                mainWindow.Show(); //show the Main Window
                mainWindow.Activate(); //activate the (already open) second window
            }
        }

        private void EngBtn_Click(object sender, RoutedEventArgs e)
        {
            // Switches the language for this session only. The DefaultLanguage setting is not
            // written, so the next start uses the stored value again.
            LanguageHelper.LoadLanguageFile("language/English.xaml");
        }

        private void zhBtn_Click(object sender, RoutedEventArgs e)
        {
            LanguageHelper.LoadLanguageFile("language/Traditional Chinese.xaml");
        }


        #endregion
        #region TradeAdd Event
        private void TradeNote_GotFocus(object sender, RoutedEventArgs e)
        {
            EmptyTxt.Visibility = Visibility.Collapsed;
        }
        private void TradeNote_LostFocus(object sender, RoutedEventArgs e)
        {
            // The placeholder text returns only when the note is left empty; any typed text keeps
            // it hidden.
            if (TradeNote.Text == String.Empty)
            {
                EmptyTxt.Visibility = Visibility.Visible;

            }
        }
        #endregion
        #region Other Event
        private void OpenHelpBtn_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://fenvalor.com/traderpad/release/TraderPad%20Release%20Note.pdf");
        }

        private void OpenWebsiteBtn_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://fenvalor.com/traderpad/");
        }


        private void BuyBtn_Click(object sender, RoutedEventArgs e)
        {
            // The hardware identifier string is appended directly to the page address, so the
            // opened page receives it as part of its path.
            System.Diagnostics.Process.Start("http://fenvalor.com/traderpad/" + HardwareIdentifier.Get(false, false, true, false, false, false));
        }
        #endregion
        #region Check Update
        private void CheckUpdateBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same reuse-or-rebuild rule as the main window, but without the error catch around
            // Show.
            if (checkUpdateView == null || PresentationSource.FromVisual(checkUpdateView) == null)
            {
                checkUpdateView = new CheckUpdateView();
                checkUpdateView.Show();
            }
            else
            {
                checkUpdateView.Show(); //show the Secnod Window
                checkUpdateView.Activate(); //activate the (already open) second window
            }
        }
        #endregion
        #region About
        private void AboutBtn_Click(object sender, RoutedEventArgs e)
        {
            // A new window is created on every click, so several about windows can be open at
            // once.
            AboutView aboutView = new AboutView();
            aboutView.Show();
        }
        #endregion
        #region Exit App
        private void ExitBtn_Click(object sender, RoutedEventArgs e)
        {
            //save location state
            Properties.Settings.Default.ExpressLocation = this.RestoreBounds;
            Properties.Settings.Default.Save();
            Application.Current.Shutdown();
        }


        #endregion
        #region IDispose
        // Trivial implementation of IDisposable
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Both fields are assigned in the constructor, so both are set for any fully built
                // instance.
                autoUpdate.Dispose();
                journalEntities.Dispose();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Global Valiables
        readonly VisCapture.ScreenCaputre _screenCaputre;
        private Size? _lastSize;
        private MainWindow mainWindow;
        private CheckUpdateView checkUpdateView;
        private JournalEntities journalEntities;
        #endregion

        /// <summary>
        /// This handler is static because it touches no window state. It only cleans up and drops
        /// the shared view models when this window closes.
        /// </summary>
        private static void ExpressView_Closing(object s, System.ComponentModel.CancelEventArgs e)
        {
            ViewModelLocator.Cleanup();
        }



        private void PlanListBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The type test is exact, so only clicks whose original source is a Button itself skip
            // the popup. Clicks on a button's inner content, or on a Button subclass, still count
            // as item clicks.
            if ((e.OriginalSource.GetType() != typeof(System.Windows.Controls.Button)) && PlanListBox.SelectedItem != null)
            {
                if (PlanDetailPop.IsOpen)
                {
                    // Closing and then reopening makes every qualifying click end with the popup
                    // open, even when it was already showing.
                    PlanDetailPop.IsOpen = false;
                }
                PlanDetailPop.IsOpen = true;
            }
            else
            {
                //不然有時打開有時關閉, 很怪
                PlanDetailPop.IsOpen = false;
            }
        }

        private void PlanListBox_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Any mouse movement over the list hides the detail popup, so it stays up only until
            // the pointer moves.
            if(PlanDetailPop.IsOpen)
            {
                PlanDetailPop.IsOpen = false;
            }
            

            
        }



    }
}
