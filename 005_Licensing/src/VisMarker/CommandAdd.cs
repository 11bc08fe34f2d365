/*
 * Undoes the drawing of one graphic by taking it off the canvas; redo puts it back on top.
 */
namespace VisMarker
{
    internal class CommandAdd : CommandBase
    {
        private readonly GraphicsBase graphics;

        public CommandAdd(GraphicsBase graphics)
        {
            this.graphics = graphics;
        }

        public override void Undo(DrawingCanvas drawingCanvas)
        {
            drawingCanvas.GraphicsList.Remove(this.graphics);
        }

        public override void Redo(DrawingCanvas drawingCanvas)
        {
            drawingCanvas.GraphicsList.Add(this.graphics);
        }
    }
}
