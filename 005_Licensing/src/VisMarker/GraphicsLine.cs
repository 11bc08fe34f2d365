/*
 * A straight line from a start to an end point, at least one pixel wide. A click hits it within half
 * the line width plus a small tolerance. GraphicsArrow and GraphicsDimensionLine add their marks to it.
 */
namespace VisMarker
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    public class GraphicsLine : GraphicsBase
    {
        protected Point lineStart;
        protected Point lineEnd;

        public GraphicsLine(Point start, Point end, double lineWidth, Color objectColor)
            : base(lineWidth, objectColor)
        {
            this.lineStart = start;
            this.lineEnd = end;
            this.RefreshDrawing();
        }

        protected double StrokeWidth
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
                return new Rect(this.lineStart, this.lineEnd);
            }
        }

        public override void Draw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
                throw new ArgumentNullException(Properties.Settings.Default.DrawingContextNull);

            drawingContext.DrawLine(this.LinePen(this.StrokeWidth), this.lineStart, this.lineEnd);
            base.Draw(drawingContext);
        }

        public override bool Contains(Point point)
        {
            return IsNearSegment(point, this.lineStart, this.lineEnd, this.StrokeWidth / 2 + HitTolerance);
        }

        public override void Move(double deltaX, double deltaY)
        {
            Vector delta = new Vector(deltaX, deltaY);
            this.lineStart += delta;
            this.lineEnd += delta;
            this.RefreshDrawing();
        }

        public override void MoveHandleTo(Point point)
        {
            this.lineEnd = point;
            this.RefreshDrawing();
        }
    }
}
