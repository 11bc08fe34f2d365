/*
 * Journal view code-behind that builds an entity context from the current notebook's connection
 * string when the view is created, and manages a placeholder over the trade note box.
 */
using System.Windows;
using System.Windows.Controls;
using TraderPad.Model;
using System.Windows.Controls.Primitives;

namespace TraderPad.View
{
    /// <summary>
    /// Interaction logic for JournalView.xaml
    /// </summary>
    public partial class JournalView : UserControl
    {
        private JournalEntities journalEntities;

        public JournalView()
        {
            InitializeComponent();
            journalEntities = new JournalEntities(App.CurrentNotebookConnString);
        }

        private void TradeNote_GotFocus(object sender, RoutedEventArgs e)
        {
            EmptyTxt.Visibility = Visibility.Collapsed;
        }

        private void TradeNote_LostFocus(object sender, RoutedEventArgs e)
        {
            // The placeholder returns only when the note is left empty; any typed text keeps it
            // hidden.
            if (TradeNote.Text == string.Empty)
                EmptyTxt.Visibility = Visibility.Visible;
        }
    }
}
