/*
 * A canvas that marks up its background image. Its graphics are visual children drawn above the
 * background and below any element in Children (the text box used to type a text graphic).
 * With a drawing tool, a press starts a graphic of that tool and dragging shapes it; on release the
 * tool goes back to Pointer, which selects the graphic under the pointer (the topmost) and drags the
 * selected ones. A right press selects the graphic under it for the context menu. Every change is
 * recorded as a CommandBase: Ctrl+Z undoes it and Ctrl+Y redoes it.
 */
namespace VisMarker
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    public class DrawingCanvas : Canvas
    {
        /// <summary>
        /// Index order is drawing order, so the last graphic is on top and is the one GraphicsAt
        /// finds.
        /// </summary>
        private readonly VisualCollection graphicsList;
        /// <summary>
        /// Commands in the order they were made; entries from nextUndo on are undone ones, which
        /// AddCommand drops.
        /// </summary>
        private readonly List<CommandBase> history = new List<CommandBase>();
        /// <summary>
        /// Commands before this index can be undone, the ones from it on redone.
        /// </summary>
        private int nextUndo;
        /// <summary>
        /// The graphic being created by the current press, null otherwise; while it is set, mouse
        /// moves reshape it.
        /// </summary>
        private GraphicsBase drawing;
        /// <summary>
        /// True while a pointer drag moves the selected graphics.
        /// </summary>
        private bool moving;
        /// <summary>
        /// pressPoint gives the whole distance of a drag at release; lastPoint is the previous
        /// move's position, so each move shifts only by the step since then.
        /// </summary>
        private Point pressPoint;
        private Point lastPoint;
        /// <summary>
        /// The open text box and the graphic it edits; both are null when no edit is open.
        /// </summary>
        private TextBox textBox;
        private GraphicsText editedText;

        public DrawingCanvas()
        {
            // Creating the collection with this canvas as parent makes the graphics its visual
            // children.
            this.graphicsList = new VisualCollection(this);
            // Focusable so that a press can take keyboard focus and Ctrl+Z or Ctrl+Y reach
            // OnKeyDown.
            this.Focusable = true;
            this.Tool = ToolType.Pointer;
            this.LineWidth = 2.0;
            // Alpha 0 with red: new rectangles and ellipses are unfilled by default, while lines,
            // borders and text still show red.
            this.ObjectFillColor = Color.FromArgb(0, 255, 0, 0);
            this.TextFontFamilyName = Properties.Settings.Default.DefaultFontFamily;
            this.TextFontSize = 12.0;
        }

        public ToolType Tool { get; set; }

        public double LineWidth { get; set; }

        /// <summary>
        /// Fills new rectangles and ellipses, alpha included; lines, borders and text take its
        /// colour without the alpha.
        /// </summary>
        public Color ObjectFillColor { get; set; }

        public FontFamily TextFontFamilyName { get; set; }

        public double TextFontSize { get; set; }

        /// <summary>
        /// True while there is a change that can be undone.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                // After every command has been undone this turns false again, even if commands
                // remain to redo.
                return this.nextUndo > 0;
            }
        }

        internal VisualCollection GraphicsList
        {
            get
            {
                return this.graphicsList;
            }
        }

        private IEnumerable<GraphicsBase> Graphics
        {
            get
            {
                // Cast throws if any visual in the collection is not a GraphicsBase.
                return this.graphicsList.Cast<GraphicsBase>();
            }
        }

        protected override int VisualChildrenCount
        {
            get
            {
                // Graphics come first, then the ordinary Children such as the text box, so the
                // text box is drawn above every graphic.
                return this.graphicsList.Count + base.VisualChildrenCount;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            // Indexes past the graphics are shifted down; e.g. with 3 graphics, index 3 is the
            // panel's child 0.
            return index < this.graphicsList.Count ? this.graphicsList[index] : base.GetVisualChild(index - this.graphicsList.Count);
        }

        /// <summary>
        /// Removes every graphic and forgets the undo history.
        /// </summary>
        public void Clear()
        {
            // An open text box is dropped here without FinishTextEdit, so its text makes no
            // command.
            this.Children.Clear();
            this.textBox = null;
            this.editedText = null;
            this.drawing = null;
            this.moving = false;
            this.graphicsList.Clear();
            this.history.Clear();
            this.nextUndo = 0;
        }

        public void UnselectAll()
        {
            // An open text edit is closed first, which turns its text into a command or drops an
            // empty graphic.
            this.FinishTextEdit();
            foreach (GraphicsBase graphics in this.Graphics.Where(g => g.IsSelected))
                graphics.IsSelected = false;
        }

        public void MoveToFront()
        {
            this.ChangeOrder(true);
        }

        public void MoveToBack()
        {
            this.ChangeOrder(false);
        }

        /// <summary>
        /// Deletes the selected graphics.
        /// </summary>
        public void Delete()
        {
            // An empty selection makes no command, so the history stays as it was.
            if (!this.Graphics.Any(g => g.IsSelected))
                return;

            // The command records the selected graphics and their indexes now, before Redo removes
            // them.
            CommandDelete command = new CommandDelete(this);
            command.Redo(this);
            this.AddCommand(command);
        }

        internal void Undo()
        {
            // Finishing an open text edit first records its command, which then becomes the one
            // undone here.
            this.UnselectAll();
            if (this.nextUndo == 0)
                return;

            // Decrement first: the latest done command sits just before nextUndo. E.g. with 3
            // commands and nextUndo 3, history[2] is undone and nextUndo becomes 2.
            this.nextUndo--;
            this.history[this.nextUndo].Undo(this);
        }

        internal void Redo()
        {
            this.UnselectAll();
            // nextUndo equal to the count means nothing is undone, so there is nothing to redo.
            if (this.nextUndo == this.history.Count)
                return;

            this.history[this.nextUndo].Redo(this);
            this.nextUndo++;
        }

        /// <summary>
        /// A new command drops the ones that were undone after the last one kept.
        /// </summary>
        private void AddCommand(CommandBase command)
        {
            // E.g. with 5 commands and nextUndo 3, history[3] and history[4] are removed and the
            // new one goes in at index 3.
            this.history.RemoveRange(this.nextUndo, this.history.Count - this.nextUndo);
            this.history.Add(command);
            this.nextUndo++;
        }

        private void ChangeOrder(bool toFront)
        {
            // The full order before the change, kept so the command can restore it.
            List<GraphicsBase> before = this.Graphics.ToList();
            List<GraphicsBase> selected = before.Where(g => g.IsSelected).ToList();
            if (selected.Count == 0)
                return;

            List<GraphicsBase> others = before.Where(g => !g.IsSelected).ToList();
            // Selected graphics go to the end (drawn last, in front) or the start (behind), each
            // group keeping its order; e.g. A, B*, C, D* to front gives A, C, B, D.
            CommandChangeOrder command = new CommandChangeOrder(before, toFront ? others.Concat(selected).ToList() : selected.Concat(others).ToList());
            command.Redo(this);
            this.AddCommand(command);
        }

        private GraphicsBase GraphicsAt(Point point)
        {
            // The last match is the topmost graphic under the point; null when nothing is hit.
            return this.Graphics.LastOrDefault(g => g.Contains(point));
        }

        private GraphicsBase CreateGraphics(Point point)
        {
            // Every graphic starts at the press point with zero size; mouse moves then grow it
            // through MoveHandleTo.
            Color color = this.ObjectFillColor;
            switch (this.Tool)
            {
                case ToolType.PolyLine:
                    return new GraphicsPolyLine(point, this.LineWidth, color);
                case ToolType.Rectangle:
                    return new GraphicsRectangle(point.X, point.Y, point.X, point.Y, this.LineWidth, color);
                case ToolType.Ellipse:
                    return new GraphicsEllipse(point.X, point.Y, point.X, point.Y, this.LineWidth, color);
                case ToolType.DimensionLine:
                    return new GraphicsDimensionLine(point, point, this.LineWidth, color);
                case ToolType.Arrow:
                    return new GraphicsArrow(point, point, this.LineWidth, color);
                // Any tool not listed makes a text graphic; its colour drops the alpha, so text
                // shows even when the fill is transparent.
                default:
                    return new GraphicsText(
                        Properties.Settings.Default.UnknownText, point.X, point.Y, point.X, point.Y, Color.FromRgb(color.R, color.G, color.B),
                        this.TextFontSize, this.TextFontFamilyName, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal, 1.0);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // A press closes an open text edit before it changes the selection or starts another
            // graphic.
            this.FinishTextEdit();
            this.Focus();
            Point point = e.GetPosition(this);
            this.pressPoint = point;
            this.lastPoint = point;

            if (this.Tool == ToolType.Pointer)
            {
                GraphicsBase hit = this.GraphicsAt(point);
                // A press on a selected graphic keeps the whole selection so it all drags
                // together; a press on empty space or an unselected graphic clears it first.
                if (hit == null || !hit.IsSelected)
                    this.UnselectAll();
                // An empty-space press only deselects; without capture, later moves and the
                // release do nothing.
                if (hit == null)
                    return;

                hit.IsSelected = true;
                this.moving = true;
            }
            else
            {
                this.UnselectAll();
                this.drawing = this.CreateGraphics(point);
                // Added at once so it shows while being drawn, but recorded only at release.
                this.graphicsList.Add(this.drawing);
            }

            // Capture keeps moves and the release coming here outside the canvas; both handlers
            // ignore events without it.
            this.CaptureMouse();
            e.Handled = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!this.IsMouseCaptured)
                return;

            Point point = e.GetPosition(this);
            if (this.drawing != null)
            {
                // A shape's moving end follows the pointer; a polyline gains a point on each move.
                this.drawing.MoveHandleTo(point);
            }
            else if (this.moving)
            {
                // Each move shifts by the step since the last event, so the steps add up to the
                // whole drag.
                foreach (GraphicsBase graphics in this.Graphics.Where(g => g.IsSelected))
                    graphics.Move(point.X - this.lastPoint.X, point.Y - this.lastPoint.Y);
            }
            this.lastPoint = point;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (!this.IsMouseCaptured)
                return;

            this.ReleaseMouseCapture();
            // The whole drag from press to last move; e.g. press at (10, 10) and last move at (25,
            // 6) give (15, -4).
            Vector delta = this.lastPoint - this.pressPoint;
            if (this.drawing != null)
            {
                GraphicsBase graphics = this.drawing;
                this.drawing = null;
                // The tool goes back to Pointer after a single graphic.
                this.Tool = ToolType.Pointer;
                // Text is recorded only when its edit closes, in FinishTextEdit; a shape released
                // without moving has no size and is dropped without a command.
                if (graphics is GraphicsText)
                    this.StartTextEdit((GraphicsText)graphics);
                else if (delta.Length == 0)
                    this.graphicsList.Remove(graphics);
                else
                    this.AddCommand(new CommandAdd(graphics));
            }
            else if (this.moving)
            {
                this.moving = false;
                // A drag ending where it began records nothing; the graphics already moved, so the
                // command is added without Redo.
                if (delta.Length > 0)
                    this.AddCommand(new CommandMove(this.Graphics.Where(g => g.IsSelected).ToList(), delta.X, delta.Y));
            }
        }

        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonDown(e);
            // A right press on a selected graphic keeps the selection so the menu acts on all of
            // it; a press on empty space changes nothing.
            GraphicsBase hit = this.GraphicsAt(e.GetPosition(this));
            if (hit != null && !hit.IsSelected)
            {
                this.UnselectAll();
                hit.IsSelected = true;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Only Ctrl alone counts; Ctrl+Shift+Z and other combinations are ignored.
            if (Keyboard.Modifiers != ModifierKeys.Control)
                return;

            if (e.Key == Key.Z)
                this.Undo();
            else if (e.Key == Key.Y)
                this.Redo();
            else
                return;
            // Set only when Z or Y acted, so other keys stay unhandled.
            e.Handled = true;
        }

        /// <summary>
        /// Opens a text box over the new text graphic (a plain click gets a one-line box); the text
        /// is kept when the box loses focus, and an empty text drops the graphic.
        /// </summary>
        private void StartTextEdit(GraphicsText graphicsText)
        {
            Rect rectangle = graphicsText.Rectangle;
            // A box under 10 on either side is grown to 200 wide and two lines of the font plus 4
            // high; e.g. font size 12 gives 28.
            if (rectangle.Width < 10 || rectangle.Height < 10)
                graphicsText.MoveHandleTo(new Point(rectangle.Left + 200, rectangle.Top + this.TextFontSize * 2 + 4));
            // Read again because MoveHandleTo changed the corners and Rect is a copy.
            rectangle = graphicsText.Rectangle;

            this.editedText = graphicsText;
            this.textBox = new TextBox
            {
                Text = graphicsText.Text,
                Width = rectangle.Width,
                Height = rectangle.Height,
                FontFamily = graphicsText.TextFontFamilyName,
                FontSize = graphicsText.TextFontSize,
                AcceptsReturn = true,
                TextWrapping = TextWrapping.Wrap
            };
            SetLeft(this.textBox, rectangle.Left);
            SetTop(this.textBox, rectangle.Top);
            // SelectAll makes typing replace the starting text at once.
            this.textBox.Loaded += (sender, e) =>
            {
                ((TextBox)sender).Focus();
                ((TextBox)sender).SelectAll();
            };
            // Losing focus, e.g. through a press on the canvas, closes the edit.
            this.textBox.LostKeyboardFocus += (sender, e) => this.FinishTextEdit();
            this.Children.Add(this.textBox);
        }

        private void FinishTextEdit()
        {
            if (this.textBox == null)
                return;

            // Fields are cleared before the box is removed, so a second call, such as from the
            // box's LostKeyboardFocus, returns at once.
            TextBox box = this.textBox;
            GraphicsText graphicsText = this.editedText;
            this.textBox = null;
            this.editedText = null;
            this.Children.Remove(box);
            // The graphic was never recorded, so dropping it needs no command.
            if (string.IsNullOrEmpty(box.Text))
            {
                this.graphicsList.Remove(graphicsText);
                return;
            }

            // One CommandAdd for the finished text, so a single undo removes the whole text
            // graphic.
            graphicsText.Text = box.Text;
            this.AddCommand(new CommandAdd(graphicsText));
        }
    }
}
