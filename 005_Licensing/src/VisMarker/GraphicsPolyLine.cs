/*
 * A free-hand line: every pointer move while drawing adds a point. A click hits it near any of its
 * segments.
 */
namespace VisMarker
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;

    public class GraphicsPolyLine : GraphicsBase
    {
        /// <summary>
        /// Points in drawing order; points are only ever added, so the start point is always there
        /// for Bounds and Draw.
        /// </summary>
        private readonly List<Point> points = new List<Point>();

        public GraphicsPolyLine(Point start, double lineWidth, Color objectColor)
            : base(lineWidth, objectColor)
        {
            this.points.Add(start);
            this.RefreshDrawing();
        }

        /// <summary>
        /// At least one pixel, so width 0 still shows a line and leaves something to click.
        /// </summary>
        private double StrokeWidth
        {
            get
            {
                return Math.Max(1.0, this.graphicsLineWidth);
            }
        }

        protected override Rect Bounds
        {
            get
            {
                // Starts as an empty rectangle at the first point and grows to cover every point.
                Rect bounds = new Rect(this.points[0], this.points[0]);
                foreach (Point point in this.points)
                    bounds.Union(point);
                return bounds;
            }
        }

        public override void Draw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
                throw new ArgumentNullException(Properties.Settings.Default.DrawingContextNull);

            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                // An open, unfilled figure, so the line is not closed back to its start.
                context.BeginFigure(this.points[0], false, false);
                // All points after the first; with only the start point the range has count 0,
                // which GetRange allows.
                context.PolyLineTo(this.points.GetRange(1, this.points.Count - 1), true, true);
            }

            Pen pen = this.LinePen(this.StrokeWidth);
            // Round joins keep the sharp turns of a free-hand stroke from forming long spikes.
            pen.LineJoin = PenLineJoin.Round;
            drawingContext.DrawGeometry(null, pen, geometry);
            base.Draw(drawingContext);
        }

        public override bool Contains(Point point)
        {
            double distance = this.StrokeWidth / 2 + HitTolerance;
            // A single point is checked as a zero-length segment, so a press within reach of it
            // hits.
            if (this.points.Count == 1)
                return IsNearSegment(point, this.points[0], this.points[0], distance);

            // Each neighbouring pair is one segment, and any segment in reach is a hit; e.g. width
            // 2 gives a reach of 1 + 3 = 4 pixels.
            for (int i = 1; i < this.points.Count; i++)
            {
                if (IsNearSegment(point, this.points[i - 1], this.points[i], distance))
                    return true;
            }
            return false;
        }

        public override void Move(double deltaX, double deltaY)
        {
            Vector delta = new Vector(deltaX, deltaY);
            for (int i = 0; i < this.points.Count; i++)
                this.points[i] += delta;
            this.RefreshDrawing();
        }

        public override void MoveHandleTo(Point point)
        {
            // Adds a point instead of moving one, so each mouse move while drawing extends the
            // line.
            this.points.Add(point);
            this.RefreshDrawing();
        }
    }
}
