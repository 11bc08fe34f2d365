/*
 * A line with an arrow head at its end point; the head grows with the line width.
 */
namespace VisMarker
{
    using System.Windows;
    using System.Windows.Media;

    public class GraphicsArrow : GraphicsLine
    {
        public GraphicsArrow(Point start, Point end, double lineWidth, Color objectColor)
            : base(start, end, lineWidth, objectColor)
        {
        }

        public override void Draw(DrawingContext drawingContext)
        {
            base.Draw(drawingContext);

            // Points from the tip back along the line; a zero-length line has no direction, so no
            // head is drawn.
            Vector back = this.lineStart - this.lineEnd;
            if (back.Length == 0)
                return;

            back.Normalize();
            // Each side of the head is 8 plus 3 times the stroke long; e.g. width 2 gives 14
            // pixels.
            back *= 8.0 + 3.0 * this.StrokeWidth;
            Pen pen = this.LinePen(this.StrokeWidth);
            // Each matrix turns the back vector by about 24 degrees, one each way, and shortens it
            // by under 2 percent; the two strokes form the head.
            drawingContext.DrawLine(pen, this.lineEnd, this.lineEnd + new Matrix(0.9, 0.4, -0.4, 0.9, 0, 0).Transform(back));
            drawingContext.DrawLine(pen, this.lineEnd, this.lineEnd + new Matrix(0.9, -0.4, 0.4, 0.9, 0, 0).Transform(back));
        }
    }
}
