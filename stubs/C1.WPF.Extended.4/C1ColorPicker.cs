// Stand-in for ComponentOne's C1.WPF.Extended.C1ColorPicker (commercial, not served by any registry):
// a drop-down of WPF's named colours that sets SelectedColor and raises SelectedColorChanged.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.Extended
{
    /// <summary>
    /// A combo box of the names of WPF's Colors, in place of C1ColorPicker's palette; setting
    /// SelectedColor from code leaves the selected name unchanged.
    /// </summary>
    public class C1ColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color), typeof(C1ColorPicker),
            new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((C1ColorPicker)d).OnSelectedColorChanged((Color)e.NewValue)));

        public C1ColorPicker()
        {
            ItemsSource = typeof(Colors).GetProperties().Select(p => p.Name).ToList();
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public event EventHandler<PropertyChangedEventArgs<Color>> SelectedColorChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem != null)
                SelectedColor = (Color)ColorConverter.ConvertFromString((string)SelectedItem);
        }

        private void OnSelectedColorChanged(Color newValue)
        {
            var handler = SelectedColorChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs<Color> { NewValue = newValue });
        }
    }
}
