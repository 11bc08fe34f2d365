// Stand-in for ComponentOne's C1.WPF.C1Chart.Extended (commercial, not served by any registry): in place of the chart
// engine's rendering, draws each series of a ChartData as a plain line across the chart's area.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace C1.WPF.C1Chart.Extended
{
    internal static class PlainPlot
    {
        private static readonly Brush[] Palette = { Brushes.SteelBlue, Brushes.IndianRed, Brushes.SeaGreen, Brushes.DarkOrange, Brushes.MediumPurple };

        /// <summary>
        /// Scales all series together to fill the area inside a 10-pixel margin and draws plain
        /// lines, one palette colour per series, with no axes, labels or legend as C1Chart draws
        /// them; a series of one point becomes a small dot.
        /// </summary>
        public static void Draw(DrawingContext dc, ChartData data, Size size)
        {
            if (data == null || size.Width <= 0 || size.Height <= 0)
                return;
            var items = data.ItemsSource == null ? new List<object>() : data.ItemsSource.Cast<object>().ToList();
            var lines = data.Children.Select(s => Points(s, items)).Where(p => p.Count > 0).ToList();
            if (lines.Count == 0)
                return;
            var all = lines.SelectMany(p => p).ToList();
            double minX = all.Min(p => p.X), maxX = all.Max(p => p.X), minY = all.Min(p => p.Y), maxY = all.Max(p => p.Y);
            var area = new Rect(10, 10, Math.Max(1, size.Width - 20), Math.Max(1, size.Height - 20));
            Func<Point, Point> map = p => new Point(
                area.Left + (maxX > minX ? (p.X - minX) / (maxX - minX) : 0.5) * area.Width,
                area.Bottom - (maxY > minY ? (p.Y - minY) / (maxY - minY) : 0.5) * area.Height);
            for (var i = 0; i < lines.Count; i++)
            {
                var pen = new Pen(Palette[i % Palette.Length], 1.5);
                var points = lines[i].Select(map).ToList();
                for (var j = 1; j < points.Count; j++)
                    dc.DrawLine(pen, points[j - 1], points[j]);
                if (points.Count == 1)
                    dc.DrawEllipse(pen.Brush, null, points[0], 2, 2);
            }
        }

        private static List<Point> Points(XYDataSeries series, List<object> items)
        {
            var ys = series.ValuesSource != null ? series.ValuesSource.Cast<object>().ToList() : Read(items, series.ValueBinding);
            var xs = series.XValuesSource != null ? series.XValuesSource.Cast<object>().ToList() : Read(items, series.XValueBinding);
            return ys.Select((y, i) => new Point(i < xs.Count ? Number(xs[i], i) : i, Number(y, i))).ToList();
        }

        private static List<object> Read(List<object> items, Binding binding)
        {
            if (binding == null || binding.Path == null)
                return new List<object>();
            return items.Select(item => binding.Path.Path.Split('.').Aggregate(item,
                (o, name) => o == null ? null : o.GetType().GetProperty(name).GetValue(o, null))).ToList();
        }

        // Numbers as they are, dates and times on a continuous scale, anything else (category names) by position.
        private static double Number(object value, int index)
        {
            if (value is DateTime)
                return ((DateTime)value).ToOADate();
            if (value is TimeSpan)
                return ((TimeSpan)value).TotalHours;
            if (value is IConvertible && !(value is string))
                return Convert.ToDouble(value);
            return index;
        }
    }
}
