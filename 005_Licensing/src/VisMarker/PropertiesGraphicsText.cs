/*
 * Snapshot of a GraphicsText: its rectangle, text and font.
 */
namespace VisMarker
{
    using System.Windows;
    using System.Windows.Media;

    public class PropertiesGraphicsText : PropertiesGraphicsBase
    {
        /// <summary>
        /// The base constructor copies line width and object colour first, and the rest are copied
        /// here once. The snapshot keeps these values if the graphic changes later, since Rect,
        /// Color and the font structs are copied by value and strings cannot change.
        /// </summary>
        public PropertiesGraphicsText(GraphicsText graphicsText)
            : base(graphicsText)
        {
            this.Rectangle = graphicsText.Rectangle;
            this.Text = graphicsText.Text;
            this.TextColor = graphicsText.TextColor;
            this.TextFontFamilyName = graphicsText.TextFontFamilyName;
            this.TextFontSize = graphicsText.TextFontSize;
            this.TextFontStyle = graphicsText.TextFontStyle;
            this.TextFontWeight = graphicsText.TextFontWeight;
            this.TextFontStretch = graphicsText.TextFontStretch;
        }

        public Rect Rectangle { get; set; }

        public string Text { get; set; }

        public Color TextColor { get; set; }

        /// <summary>
        /// Holds the same FontFamily instance the graphic uses; it is shared, not copied.
        /// </summary>
        public FontFamily TextFontFamilyName { get; set; }

        public double TextFontSize { get; set; }

        public FontStyle TextFontStyle { get; set; }

        public FontWeight TextFontWeight { get; set; }

        public FontStretch TextFontStretch { get; set; }
    }
}
