/*
 * A measuring line: ticks across both ends and its length in pixels written at its middle.
 */
namespace VisMarker
{
    using System.Globalization;
    using System.Windows;
    using System.Windows.Media;

    public class GraphicsDimensionLine : GraphicsLine
    {
        /// <summary>
        /// Ticks reach this far on each side of the line, so each tick is 12 pixels long.
        /// </summary>
        private const double TickLength = 6.0;

        public GraphicsDimensionLine(Point start, Point end, double lineWidth, Color objectColor)
            : base(start, end, lineWidth, objectColor)
        {
        }

        public override void Draw(DrawingContext drawingContext)
        {
            base.Draw(drawingContext);

            Vector along = this.lineEnd - this.lineStart;
            double length = along.Length;
            // A zero-length line has no direction for ticks, so only the line and handles are
            // drawn.
            if (length == 0)
                return;

            // Turned 90 degrees and scaled to TickLength; e.g. a line along (10, 0) gives (0, 6).
            Vector across = new Vector(-along.Y, along.X) / length * TickLength;
            Pen pen = this.LinePen(this.StrokeWidth);
            drawingContext.DrawLine(pen, this.lineStart - across, this.lineStart + across);
            drawingContext.DrawLine(pen, this.lineEnd - across, this.lineEnd + across);

            // Rounded to whole pixels with the invariant culture, e.g. 99.6 shows as 100.
            FormattedText label = new FormattedText(
                length.ToString("0", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
                new Typeface(Properties.Settings.Default.DefaultFontFamily.Source), 12.0, pen.Brush);
            // The label's top-left corner sits at the midpoint, pushed off the line by one tick
            // length.
            drawingContext.DrawText(label, this.lineStart + along / 2 + across);
        }
    }
}
