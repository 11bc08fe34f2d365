/*
 * A text shape bound to a rectangle: each text or font property stores its value and then calls
 * RefreshDrawing, and Draw rebuilds the formatted text from the current fields every time it runs.
 * Before building, CreateFormattedText replaces a null font family, null text or non-positive size
 * with defaults and writes them back into the fields. Draw clips the text to the rectangle, adds a
 * border when selected, then hands over to the base class. Hit-testing counts the whole rectangle,
 * not just the glyphs.
 */
namespace VisMarker
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Media;

    [LicenseProvider(typeof(Licensing.ActivationLicenseProvider))]
    public partial class GraphicsText : GraphicsRectangleBase
    {
        private string text;
        private FontFamily textFontFamilyName;
        private Color textColor;
        private FontStyle textFontStyle;
        private FontWeight textFontWeight;
        private FontStretch textFontStretch;
        private double textFontSize;
        private Pen borderPen;
        /// <summary>
        /// Built again on every Draw, so the setters never have to keep it in step.
        /// </summary>
        private FormattedText formattedText;

        /// <summary>
        /// Runs once per application domain; a failed licence check makes the type unusable from
        /// then on.
        /// </summary>
        static GraphicsText()
        {
            LicenseManager.Validate(typeof(GraphicsText));
        }

        /// <summary>
        /// Passes the settings text and font family, black colour, size 12 and normal style, weight
        /// and stretch to the fuller constructor.
        /// </summary>
        public GraphicsText()
            : this(
                Properties.Settings.Default.UnknownText,
                0.0,
                0.0,
                0.0,
                0.0,
                Colors.Black,
                12.0,
                Properties.Settings.Default.DefaultFontFamily,
                FontStyles.Normal,
                FontWeights.Normal,
                FontStretches.Normal,
                1.0)
        {
        }

        public string Text
        {
            get
            {
                return this.text;
            }
            // The setters do no checks; a null or invalid value is corrected only when
            // CreateFormattedText next runs.
            set
            {
                this.text = value;
                this.RefreshDrawing();
            }
        }

        public FontFamily TextFontFamilyName
        {
            get
            {
                return this.textFontFamilyName;
            }
            set
            {
                this.textFontFamilyName = value;
                this.RefreshDrawing();
            }
        }

        public Color TextColor
        {
            get
            {
                return this.textColor;
            }
            set
            {
                this.textColor = value;
                this.RefreshDrawing();
            }
        }

        public FontStyle TextFontStyle
        {
            get
            {
                return this.textFontStyle;
            }
            set
            {
                this.textFontStyle = value;
                this.RefreshDrawing();
            }
        }

        public FontWeight TextFontWeight
        {
            get
            {
                return this.textFontWeight;
            }
            set
            {
                this.textFontWeight = value;
                this.RefreshDrawing();
            }
        }

        public FontStretch TextFontStretch
        {
            get
            {
                return this.textFontStretch;
            }
            set
            {
                this.textFontStretch = value;
                this.RefreshDrawing();
            }
        }

        public double TextFontSize
        {
            get
            {
                return this.textFontSize;
            }
            set
            {
                this.textFontSize = value;
                this.RefreshDrawing();
            }
        }

        public override void Draw(DrawingContext drawingContext)
        {
            if (drawingContext == null) 
                throw new ArgumentNullException(Properties.Settings.Default.DrawingContextNull);

            // Picks up any property change made since the last draw.
            this.CreateFormattedText();

            Rect rectangle = this.Rectangle;
            // The clip keeps wrapped lines that run past the rectangle's bottom from being painted
            // outside it.
            drawingContext.PushClip(new RectangleGeometry(rectangle));
            drawingContext.DrawText(this.formattedText, new Point(rectangle.Left, rectangle.Top));
            // Pop comes before the border so that the border stroke is not clipped too.
            drawingContext.Pop();
            // The null brush leaves the rectangle unfilled, so only the outline is drawn over the
            // text.
            if (this.IsSelected)
                drawingContext.DrawRectangle(null, this.borderPen, rectangle);

            base.Draw(drawingContext);
        }

        /// <summary>
        /// Gives callers a public way to trigger RefreshDrawing without changing a property.
        /// </summary>
        public void UpdateRectangle()
        {
            this.RefreshDrawing();
        }

        private void CreateFormattedText()
        {
            if(this.textFontFamilyName == null)
                this.textFontFamilyName = Properties.Settings.Default.DefaultFontFamily;

            if (this.text == null)
                this.text = "";

            // For example, after TextFontSize is set to -3, the next Draw stores 12, and the
            // getter returns 12 from then on.
            if (this.textFontSize <= 0.0)
                this.textFontSize = 12.0;

            Typeface typeface = new Typeface(this.textFontFamilyName, this.textFontStyle, this.textFontWeight, this.textFontStretch);
            this.formattedText = new FormattedText(this.text, CultureInfo.InvariantCulture, FlowDirection.LeftToRight, typeface, this.textFontSize, new SolidColorBrush(this.textColor));
            // Text wraps at the rectangle's width; the height is enforced only by the clip in
            // Draw.
            this.formattedText.MaxTextWidth = this.Rectangle.Width;
        }

        public override bool Contains(Point point)
        {
            // Rect.Contains includes the edges, so a click on the border line counts as a hit.
            return this.Rectangle.Contains(point);
        }

        /// <summary>
        /// Returns a PropertiesGraphicsText built from this shape's current state.
        /// </summary>
        public override PropertiesGraphicsBase CreateSerializedObject()
        {
            return new PropertiesGraphicsText(this);
        }
    }
}
