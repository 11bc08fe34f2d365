/*
 * The tools of a DrawingCanvas: Pointer selects and moves graphics, the others draw one graphic each.
 */
namespace VisMarker
{
    public enum ToolType
    {
        Pointer,
        PolyLine,
        Rectangle,
        Ellipse,
        DimensionLine,
        Arrow,
        Text
    }
}
