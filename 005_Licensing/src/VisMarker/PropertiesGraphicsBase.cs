/*
 * A plain snapshot of a graphic's state, made by GraphicsBase.CreateSerializedObject; it holds values
 * only and no link back to the graphic.
 */
namespace VisMarker
{
    using System.Windows.Media;

    public class PropertiesGraphicsBase
    {
        public PropertiesGraphicsBase(GraphicsBase graphics)
        {
            this.LineWidth = graphics.LineWidth;
            this.ObjectColor = graphics.ObjectColor;
        }

        public double LineWidth { get; set; }

        public Color ObjectColor { get; set; }
    }
}
