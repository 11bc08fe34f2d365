/*
 * Moves graphics by a distance; undo moves them back by the same distance.
 */
namespace VisMarker
{
    using System.Collections.Generic;

    /// <summary>
    /// DrawingCanvas adds this only after a drag has already moved the graphics, so it is recorded
    /// without calling Redo; Redo repeats that shift and Undo reverses it.
    /// </summary>
    internal class CommandMove : CommandBase
    {
        private readonly List<GraphicsBase> moved;
        private readonly double deltaX;
        private readonly double deltaY;

        public CommandMove(List<GraphicsBase> moved, double deltaX, double deltaY)
        {
            this.moved = moved;
            this.deltaX = deltaX;
            this.deltaY = deltaY;
        }

        public override void Undo(DrawingCanvas drawingCanvas)
        {
            // Moving by the negated distance exactly cancels Redo, e.g. (15, -4) becomes (-15, 4).
            foreach (GraphicsBase graphics in this.moved)
                graphics.Move(-this.deltaX, -this.deltaY);
        }

        public override void Redo(DrawingCanvas drawingCanvas)
        {
            foreach (GraphicsBase graphics in this.moved)
                graphics.Move(this.deltaX, this.deltaY);
        }
    }
}
