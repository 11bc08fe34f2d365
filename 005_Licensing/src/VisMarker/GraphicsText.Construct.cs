/*
 * The rest of GraphicsText: the constructor that takes the rectangle, text colour, font and the width
 * of the border shown while the text is selected.
 */
namespace VisMarker
{
    using System.Windows;
    using System.Windows.Media;

    public partial class GraphicsText
    {
        public GraphicsText(
            string text,
            double left,
            double top,
            double right,
            double bottom,
            Color textColor,
            double textFontSize,
            FontFamily textFontFamilyName,
            FontStyle textFontStyle,
            FontWeight textFontWeight,
            FontStretch textFontStretch,
            double lineWidth)
            : base(left, top, right, bottom, lineWidth, textColor)
        {
            this.text = text;
            this.textColor = textColor;
            this.textFontSize = textFontSize;
            this.textFontFamilyName = textFontFamilyName;
            this.textFontStyle = textFontStyle;
            this.textFontWeight = textFontWeight;
            this.textFontStretch = textFontStretch;
            this.borderPen = new Pen(new SolidColorBrush(textColor), lineWidth) { DashStyle = DashStyles.Dash };
            this.RefreshDrawing();
        }
    }
}
