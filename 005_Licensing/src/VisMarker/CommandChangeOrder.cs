/*
 * Changes the drawing order (move to front or back); it keeps the whole order before and after.
 */
namespace VisMarker
{
    using System.Collections.Generic;

    internal class CommandChangeOrder : CommandBase
    {
        private readonly List<GraphicsBase> before;
        private readonly List<GraphicsBase> after;

        public CommandChangeOrder(List<GraphicsBase> before, List<GraphicsBase> after)
        {
            this.before = before;
            this.after = after;
        }

        public override void Undo(DrawingCanvas drawingCanvas)
        {
            SetOrder(drawingCanvas, this.before);
        }

        public override void Redo(DrawingCanvas drawingCanvas)
        {
            SetOrder(drawingCanvas, this.after);
        }

        private static void SetOrder(DrawingCanvas drawingCanvas, List<GraphicsBase> order)
        {
            drawingCanvas.GraphicsList.Clear();
            foreach (GraphicsBase graphics in order)
                drawingCanvas.GraphicsList.Add(graphics);
        }
    }
}
