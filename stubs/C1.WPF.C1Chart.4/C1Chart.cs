// Stand-in for ComponentOne's C1.WPF.C1Chart (commercial, not served by any registry). The chart engine is not
// rebuilt: C1Chart holds the data it is given and draws each series as a plain line (see Extended/PlainPlot.cs).
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using C1.WPF.C1Chart.Extended;

namespace C1.WPF.C1Chart
{
    public enum ChartType
    {
        Line
    }

    public enum AxisType
    {
        X,
        Y
    }

    public class C1Chart : FrameworkElement
    {
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
            "Data", typeof(ChartData), typeof(C1Chart), new PropertyMetadata(null, OnDataChanged));

        private int _updating;

        public C1Chart()
        {
            View = new ChartView();
            Data = new ChartData();
        }

        public ChartData Data
        {
            get { return (ChartData)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        public ChartView View { get; private set; }

        public void BeginUpdate()
        {
            _updating++;
        }

        public void EndUpdate()
        {
            if (--_updating <= 0)
            {
                _updating = 0;
                InvalidateVisual();
            }
        }

        private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var chart = (C1Chart)d;
            if (e.OldValue != null)
                ((ChartData)e.OldValue).Changed -= chart.OnDataContentChanged;
            if (e.NewValue != null)
                ((ChartData)e.NewValue).Changed += chart.OnDataContentChanged;
            chart.OnDataContentChanged(chart, null);
        }

        private void OnDataContentChanged(object sender, System.EventArgs e)
        {
            if (_updating == 0)
                InvalidateVisual();
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            PlainPlot.Draw(drawingContext, Data, RenderSize);
        }
    }

    /// <summary>The chart's data: series in Children, their items in ItemsSource (bindable), category names in ItemNames.</summary>
    [ContentProperty("Children")]
    public class ChartData : Freezable
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(ChartData));

        public ChartData()
        {
            Children = new ObservableCollection<XYDataSeries>();
            Children.CollectionChanged += (s, e) => WritePostscript();
        }

        public ObservableCollection<XYDataSeries> Children { get; private set; }

        /// <summary>
        /// Never read in this stub, so categories are placed by position without labels; C1Chart
        /// shows these names along the X axis.
        /// </summary>
        public IEnumerable ItemNames { get; set; }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new ChartData();
        }
    }

    /// <summary>A series: values given directly (ValuesSource, XValuesSource) or read from ChartData.ItemsSource through the bindings' paths.</summary>
    public class XYDataSeries
    {
        public string Label { get; set; }
        public string AxisY { get; set; }
        /// <summary>
        /// Never read in this stub: every series is drawn as a line, whereas C1Chart draws a series
        /// by its chart type.
        /// </summary>
        public ChartType ChartType { get; set; }
        public IEnumerable ValuesSource { get; set; }
        public IEnumerable XValuesSource { get; set; }
        public Binding ValueBinding { get; set; }
        public Binding XValueBinding { get; set; }
    }

    public class Axis
    {
        public string Name { get; set; }
        public object Title { get; set; }
        public AxisType AxisType { get; set; }
        public bool IsTime { get; set; }
        public Brush MajorGridStroke { get; set; }
        public Brush MinorGridStroke { get; set; }
    }

    /// <summary>
    /// The axes held here are never drawn in this stub, unlike C1Chart, which shows axes, titles
    /// and grid lines from them.
    /// </summary>
    public class ChartView
    {
        public ChartView()
        {
            AxisX = new Axis { AxisType = AxisType.X };
            AxisY = new Axis { AxisType = AxisType.Y };
            Axes = new ObservableCollection<Axis>();
        }

        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public ObservableCollection<Axis> Axes { get; private set; }
    }
}
