/*
 * Deletes the selected graphics. It keeps each one with its place in the drawing order, so undo puts
 * them back where they were.
 */
namespace VisMarker
{
    using System.Collections.Generic;

    internal class CommandDelete : CommandBase
    {
        private readonly List<KeyValuePair<int, GraphicsBase>> deleted = new List<KeyValuePair<int, GraphicsBase>>();

        public CommandDelete(DrawingCanvas drawingCanvas)
        {
            for (int i = 0; i < drawingCanvas.GraphicsList.Count; i++)
            {
                GraphicsBase graphics = (GraphicsBase)drawingCanvas.GraphicsList[i];
                if (graphics.IsSelected)
                    this.deleted.Add(new KeyValuePair<int, GraphicsBase>(i, graphics));
            }
        }

        public override void Undo(DrawingCanvas drawingCanvas)
        {
            // Ascending order: each index is right once the ones before it are back.
            foreach (KeyValuePair<int, GraphicsBase> item in this.deleted)
                drawingCanvas.GraphicsList.Insert(item.Key, item.Value);
        }

        public override void Redo(DrawingCanvas drawingCanvas)
        {
            foreach (KeyValuePair<int, GraphicsBase> item in this.deleted)
                drawingCanvas.GraphicsList.Remove(item.Value);
        }
    }
}
