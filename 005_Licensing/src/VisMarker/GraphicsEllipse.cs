/*
 * An ellipse inside its rectangle, filled and bordered like GraphicsRectangle. A click hits it inside
 * the ellipse (grown by half the line width), not in the corners of the rectangle.
 */
namespace VisMarker
{
    using System.Windows;
    using System.Windows.Media;

    public class GraphicsEllipse : GraphicsRectangleBase
    {
        public GraphicsEllipse(double left, double top, double right, double bottom, double lineWidth, Color objectColor)
            : base(left, top, right, bottom, lineWidth, objectColor)
        {
            // Drawn here because the base constructors do not draw.
            this.RefreshDrawing();
        }

        public override void Draw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
                throw new System.ArgumentNullException(Properties.Settings.Default.DrawingContextNull);

            Rect rectangle = this.Rectangle;
            // Rectangle sorts the corners, so width and height are never negative, even when
            // drawing dragged up or left.
            Point center = new Point(rectangle.Left + rectangle.Width / 2, rectangle.Top + rectangle.Height / 2);
            drawingContext.DrawEllipse(this.FillBrush, this.LinePen(this.graphicsLineWidth), center, rectangle.Width / 2, rectangle.Height / 2);
            // Handles are drawn after the ellipse so they stay on top of it.
            base.Draw(drawingContext);
        }

        public override bool Contains(Point point)
        {
            Rect rectangle = this.Rectangle;
            // The radii grow by half the line width so a press on the outer half of the border
            // still hits; e.g. a 100 by 40 box with width 2 gives 51 and 21.
            double radiusX = rectangle.Width / 2 + this.graphicsLineWidth / 2;
            double radiusY = rectangle.Height / 2 + this.graphicsLineWidth / 2;
            // Guards the divisions below against a zero radius, as with a flat box and line width
            // 0.
            if (radiusX <= 0 || radiusY <= 0)
                return false;

            double x = (point.X - (rectangle.Left + rectangle.Width / 2)) / radiusX;
            double y = (point.Y - (rectangle.Top + rectangle.Height / 2)) / radiusY;
            // In these scaled coordinates the ellipse is the unit circle, so the corners of the
            // box fall outside.
            return x * x + y * y <= 1.0;
        }
    }
}
