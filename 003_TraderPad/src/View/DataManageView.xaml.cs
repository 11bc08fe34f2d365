/*
 * Code-behind for the data-management view and its notebook, tag, symbol, strategy and emotion
 * list boxes. Each list box has a double-click handler that, when an item is selected, assigns
 * that item back to the same list box's SelectedItem. The handlers share no state and run
 * independently.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TraderPad.View
{
    /// <summary>
    /// Interaction logic for DataManageView.xaml
    /// </summary>
    public partial class DataManageView : UserControl
    {
        public DataManageView()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The null check makes a double-click with no selected notebook do nothing; the tag,
        /// symbol, strategy and emotion handlers below follow the same pattern.
        /// </summary>
        private void NotebookListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (NotebookListBox.SelectedItem != null)
                NotebookListBox.SelectedItem = NotebookListBox.SelectedItem;
        }


        private void TagListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (TagListBox.SelectedItem != null)
                TagListBox.SelectedItem = TagListBox.SelectedItem;
        }


        private void SymbolListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SymbolListBox.SelectedItem != null)
                SymbolListBox.SelectedItem = SymbolListBox.SelectedItem;
        }

        private void StrategyListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (StrategyListBox.SelectedItem != null)
                StrategyListBox.SelectedItem = StrategyListBox.SelectedItem;
        }

        private void EmotionListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (EmotionListBox.SelectedItem != null)
                EmotionListBox.SelectedItem = EmotionListBox.SelectedItem;
        }


    }
}
