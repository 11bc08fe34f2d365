/*
 * A rectangle filled with the object colour (its transparency included) and bordered with the line
 * width; a width of 0 leaves no border. A click anywhere inside or on the border hits it.
 */
namespace VisMarker
{
    using System.Windows;
    using System.Windows.Media;

    public class GraphicsRectangle : GraphicsRectangleBase
    {
        public GraphicsRectangle(double left, double top, double right, double bottom, double lineWidth, Color objectColor)
            : base(left, top, right, bottom, lineWidth, objectColor)
        {
            this.RefreshDrawing();
        }

        public override void Draw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
                throw new System.ArgumentNullException(Properties.Settings.Default.DrawingContextNull);

            drawingContext.DrawRectangle(this.FillBrush, this.LinePen(this.graphicsLineWidth), this.Rectangle);
            base.Draw(drawingContext);
        }

        public override bool Contains(Point point)
        {
            Rect rectangle = this.Rectangle;
            rectangle.Inflate(this.graphicsLineWidth / 2, this.graphicsLineWidth / 2);
            return rectangle.Contains(point);
        }
    }
}
