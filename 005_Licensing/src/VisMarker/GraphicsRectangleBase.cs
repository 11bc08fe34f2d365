/*
 * Base of the graphics bound to a rectangle (rectangle, ellipse, text). The rectangle is kept as two
 * corners so that drawing may drag the second one past the first; Rectangle puts them in order.
 */
namespace VisMarker
{
    using System.Windows;
    using System.Windows.Media;

    public abstract class GraphicsRectangleBase : GraphicsBase
    {
        /// <summary>
        /// Left and top form the first corner, right and bottom the second; right may be less than
        /// left, and bottom less than top, until Rectangle sorts them.
        /// </summary>
        protected double rectangleLeft;
        protected double rectangleTop;
        protected double rectangleRight;
        protected double rectangleBottom;

        protected GraphicsRectangleBase(double left, double top, double right, double bottom, double lineWidth, Color objectColor)
            : base(lineWidth, objectColor)
        {
            this.rectangleLeft = left;
            this.rectangleTop = top;
            this.rectangleRight = right;
            this.rectangleBottom = bottom;
        }

        public Rect Rectangle
        {
            get
            {
                // A Rect built from two points takes the smaller and larger of each coordinate;
                // e.g. corners (50, 40) and (10, 20) give X 10, Y 20, width 40, height 20.
                return new Rect(new Point(this.rectangleLeft, this.rectangleTop), new Point(this.rectangleRight, this.rectangleBottom));
            }
        }

        protected override Rect Bounds
        {
            get
            {
                return this.Rectangle;
            }
        }

        protected Brush FillBrush
        {
            get
            {
                // A new brush with the full colour, alpha included, so an alpha of 0 leaves the
                // inside unfilled.
                return new SolidColorBrush(this.graphicsObjectColor);
            }
        }

        /// <summary>
        /// Both corners shift by the same amount, so the size stays the same.
        /// </summary>
        public override void Move(double deltaX, double deltaY)
        {
            this.rectangleLeft += deltaX;
            this.rectangleRight += deltaX;
            this.rectangleTop += deltaY;
            this.rectangleBottom += deltaY;
            this.RefreshDrawing();
        }

        /// <summary>
        /// Only the second corner follows the pointer; the press point stays as the first corner.
        /// </summary>
        public override void MoveHandleTo(Point point)
        {
            this.rectangleRight = point.X;
            this.rectangleBottom = point.Y;
            this.RefreshDrawing();
        }
    }
}
