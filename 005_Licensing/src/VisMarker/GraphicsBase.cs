/*
 * Base of every graphic on a DrawingCanvas: a DrawingVisual that redraws itself through Draw whenever
 * RefreshDrawing runs. A selected graphic shows small handles at the corners of its bounds.
 */
namespace VisMarker
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    public abstract class GraphicsBase : DrawingVisual
    {
        private const double HandleSize = 6.0;

        /// <summary>
        /// How far, beyond half the line width, a click may miss a line and still hit it.
        /// </summary>
        protected const double HitTolerance = 3.0;

        protected double graphicsLineWidth;
        protected Color graphicsObjectColor;
        private bool selected;

        protected GraphicsBase(double lineWidth, Color objectColor)
        {
            this.graphicsLineWidth = lineWidth;
            this.graphicsObjectColor = objectColor;
        }

        public bool IsSelected
        {
            get
            {
                return this.selected;
            }
            set
            {
                this.selected = value;
                this.RefreshDrawing();
            }
        }

        public double LineWidth
        {
            get
            {
                return this.graphicsLineWidth;
            }
        }

        public Color ObjectColor
        {
            get
            {
                return this.graphicsObjectColor;
            }
        }

        /// <summary>
        /// The box around the graphic; the selection handles sit at its corners.
        /// </summary>
        protected abstract Rect Bounds { get; }

        /// <summary>
        /// Lines and borders use the object colour without its transparency, which only fills.
        /// </summary>
        protected Pen LinePen(double width)
        {
            Color color = Color.FromRgb(this.graphicsObjectColor.R, this.graphicsObjectColor.G, this.graphicsObjectColor.B);
            return new Pen(new SolidColorBrush(color), width);
        }

        public void RefreshDrawing()
        {
            using (DrawingContext drawingContext = this.RenderOpen())
            {
                this.Draw(drawingContext);
            }
        }

        public virtual void Draw(DrawingContext drawingContext)
        {
            if (drawingContext == null)
                throw new ArgumentNullException(Properties.Settings.Default.DrawingContextNull);

            if (!this.IsSelected)
                return;

            Rect bounds = this.Bounds;
            Pen handlePen = new Pen(Brushes.Black, 1.0);
            foreach (Point corner in new[] { bounds.TopLeft, bounds.TopRight, bounds.BottomLeft, bounds.BottomRight })
                drawingContext.DrawRectangle(Brushes.White, handlePen, new Rect(corner.X - HandleSize / 2, corner.Y - HandleSize / 2, HandleSize, HandleSize));
        }

        public abstract bool Contains(Point point);

        public abstract void Move(double deltaX, double deltaY);

        /// <summary>
        /// While the graphic is drawn with the mouse, its moving end follows the pointer.
        /// </summary>
        public abstract void MoveHandleTo(Point point);

        public virtual PropertiesGraphicsBase CreateSerializedObject()
        {
            return new PropertiesGraphicsBase(this);
        }

        /// <summary>
        /// True when the point lies within the given distance of the segment from start to end.
        /// </summary>
        protected static bool IsNearSegment(Point point, Point start, Point end, double distance)
        {
            Vector segment = end - start;
            double t = segment.LengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, Vector.Multiply(point - start, segment) / segment.LengthSquared));
            return (point - (start + t * segment)).Length <= distance;
        }
    }
}
