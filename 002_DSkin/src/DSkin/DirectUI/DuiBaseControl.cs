/*
 * Implements lightweight elements that form a tree under a WinForms host. Each element keeps its
 * location in its parent's coordinates, inherits its font and text colour up the chain, and asks
 * the host to redraw the area it covers. The Host methods take the host's input at the root, which
 * holds the focus, hover and capture state. They find the deepest visible element under the
 * pointer and raise the event there and then on each parent until one marks it handled.
 * DrawToBitmap paints the background, the element's own drawing, its children (each translated and
 * clipped to its own bounds) and then its borders.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    public delegate void DuiMouseEventHandler(object sender, DuiMouseEventArgs e);

    /// <summary>
    /// A DirectUI element: a lightweight control drawn by the library inside a WinForms host. Its
    /// children lie in its own coordinates; the root element is bound to the host, which hands it
    /// its painting, mouse and keys.
    /// </summary>
    [ToolboxItem(false)]
    public class DuiBaseControl
    {
        private Point location;
        /// <summary>
        /// New elements are 100 by 30 until sized.
        /// </summary>
        private Size size = new Size(100, 30);
        private bool visible = true;
        /// <summary>
        /// Transparent has alpha 0, so PaintBackground fills nothing until a back colour is set.
        /// </summary>
        private Color backColor = Color.Transparent;
        /// <summary>
        /// Empty means not set; ForeColor then inherits.
        /// </summary>
        private Color foreColor;
        private Font font;
        private string text;
        private Image backgroundImage;
        /// <summary>
        /// Created on first access through DuiControls; painting and hit testing check the field so
        /// they skip elements that never had children.
        /// </summary>
        private DuiControlCollection duiControls;
        /// <summary>
        /// Created on first access through Borders; until then PaintChildrenAndBorders draws no
        /// border.
        /// </summary>
        private Borders borders;
        /// <summary>
        /// Created on first access through BackgroundRender; until then PaintBackground draws no
        /// gradient.
        /// </summary>
        private DuiBackgroundRender backgroundRender;
        /// <summary>
        /// Read only on the root; other elements reach their root's host through Parent.
        /// </summary>
        private Control hostControl;
        /// <summary>
        /// Created lazily and kept only on the root.
        /// </summary>
        private Ime imeContext;
        /// <summary>
        /// This field and the next two are used on the element whose Host methods run; Focus and
        /// Focused expect that element to be the root.
        /// </summary>
        private DuiBaseControl focusedControl;
        private DuiBaseControl hoveredControl;
        private DuiBaseControl capturedControl;
        /// <summary>
        /// True while DrawToBitmap is inside OnPaint, so a call from the element's own Paint
        /// handler is recognised as nested.
        /// </summary>
        private bool painting;
        /// <summary>
        /// Set when a Paint handler has drawn the children and borders itself, so the outer call
        /// skips drawing them again.
        /// </summary>
        private bool paintedByHandler;

        /// <summary>
        /// Raised to the host when the size of the container it fills changes.
        /// </summary>
        public EventHandler containerSizeChangedHandler;

        public DuiBaseControl()
        {
            // Nine-part drawing keeps 5 pixels of each edge unstretched; one wheel notch scrolls
            // 20 pixels.
            SudokuPartitionWidth = new Padding(5);
            MouseWheelOffset = 20;
        }

        #region Tree

        [Browsable(false)]
        public DuiBaseControl Parent { get; internal set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DuiControlCollection DuiControls
        {
            get { return duiControls ?? (duiControls = new DuiControlCollection(this)); }
        }

        /// <summary>
        /// The WinForms control the element's tree is drawn in.
        /// </summary>
        [Browsable(false)]
        public Control HostControl
        {
            // Walks up to the root, so a host set on an element that has a parent is ignored.
            get { return Parent != null ? Parent.HostControl : hostControl; }
            internal set { hostControl = value; }
        }

        private DuiBaseControl Root
        {
            get { return Parent != null ? Parent.Root : this; }
        }

        #endregion

        #region Layout and appearance

        public string Name { get; set; }

        [Browsable(false)]
        public object Tag { get; set; }

        /// <summary>
        /// The element's text; never null.
        /// </summary>
        public virtual string Text
        {
            // Stores null as given but reads it as empty, so callers never need a null check.
            get { return text ?? string.Empty; }
            set
            {
                text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The element's font; unless set, its parent's, or for the root its host's.
        /// </summary>
        public Font Font
        {
            // Example: a child with no font of its own under a root with no font uses the host's
            // font, or Control.DefaultFont when there is no host.
            get { return font ?? (Parent != null ? Parent.Font : HostControl != null ? HostControl.Font : Control.DefaultFont); }
            set
            {
                font = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The element's text colour; unless set, its parent's, or for the root its host's.
        /// </summary>
        public Color ForeColor
        {
            get { return !foreColor.IsEmpty ? foreColor : Parent != null ? Parent.ForeColor : HostControl != null ? HostControl.ForeColor : Control.DefaultForeColor; }
            set
            {
                foreColor = value;
                Invalidate();
            }
        }

        public Point Location
        {
            get { return location; }
            set
            {
                location = value;
                // Moving changes the area taken in the parent, so the parent redraws; a root
                // redraws itself.
                InvalidateParent();
            }
        }

        public int X
        {
            get { return location.X; }
            set { Location = new Point(value, location.Y); }
        }

        public int Y
        {
            get { return location.Y; }
            set { Location = new Point(location.X, value); }
        }

        public Size Size
        {
            get { return size; }
            set
            {
                // An unchanged size returns early, so SizeChanged fires only on a real change.
                if (size == value)
                    return;
                size = value;
                OnSizeChanged(EventArgs.Empty);
                // The parent redraws its whole client rectangle, covering both the old and the new
                // area where they lie inside it.
                InvalidateParent();
            }
        }

        public int Width
        {
            get { return size.Width; }
            set { Size = new Size(value, size.Height); }
        }

        public int Height
        {
            get { return size.Height; }
            set { Size = new Size(size.Width, value); }
        }

        [Browsable(false)]
        public Rectangle ClientRectangle
        {
            get { return new Rectangle(Point.Empty, size); }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                // The parent is asked because Invalidate on a hidden element returns without doing
                // anything.
                InvalidateParent();
            }
        }

        public Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                Invalidate();
            }
        }

        public Image BackgroundImage
        {
            get { return backgroundImage; }
            set
            {
                // Assigning the same image again raises no event and causes no redraw.
                if (backgroundImage == value)
                    return;
                backgroundImage = value;
                if (BackgroundImageChanged != null)
                    BackgroundImageChanged(this, EventArgs.Empty);
                Invalidate();
            }
        }

        /// <summary>
        /// The widths of the edges of a background image that stay unstretched when it is drawn in
        /// nine parts.
        /// </summary>
        public Padding SudokuPartitionWidth { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Borders Borders
        {
            get { return borders ?? (borders = new Borders(this)); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DuiBackgroundRender BackgroundRender
        {
            get { return backgroundRender ?? (backgroundRender = new DuiBackgroundRender(this)); }
        }

        /// <summary>
        /// The pixels that one notch of the mouse wheel scrolls.
        /// </summary>
        public int MouseWheelOffset { get; set; }

        /// <summary>
        /// The input method context of the host, for the element that takes text input.
        /// </summary>
        [Browsable(false)]
        public Ime ImeContext
        {
            get
            {
                // The context is shared through the root and is made only once the root has a
                // host; until then this returns null.
                DuiBaseControl root = Root;
                if (root.imeContext == null && root.HostControl != null)
                    root.imeContext = new Ime(root.HostControl);
                return root.imeContext;
            }
        }

        public Point PointToScreen(Point point)
        {
            // Adds the location of this element and of every ancestor, the root included. For
            // example, with the root at 0,0, a child at 10,5 and a grandchild at 3,2, the
            // grandchild's point 0,0 becomes 13,7 on the host.
            for (DuiBaseControl element = this; element != null; element = element.Parent)
                point.Offset(element.location);
            Control host = HostControl;
            // Without a host, the summed coordinates come back as they are.
            return host == null ? point : host.PointToScreen(point);
        }

        /// <summary>
        /// A point of the root's coordinates in this element's.
        /// </summary>
        internal Point PointFromRoot(Point point)
        {
            // Stops before the root, so the root's location is not subtracted; input from the host
            // arrives in the root's coordinates.
            for (DuiBaseControl element = this; element.Parent != null; element = element.Parent)
                point.Offset(-element.location.X, -element.location.Y);
            return point;
        }

        #endregion

        #region Events

        public event EventHandler<PaintEventArgs> Paint;
        public event EventHandler BackgroundImageChanged;
        public event EventHandler SizeChanged;
        public event DuiMouseEventHandler MouseDown;
        public event DuiMouseEventHandler MouseUp;
        public event DuiMouseEventHandler MouseMove;
        public event DuiMouseEventHandler MouseClick;
        public event DuiMouseEventHandler MouseDoubleClick;
        public event DuiMouseEventHandler MouseWheel;
        public event EventHandler MouseEnter;
        public event EventHandler MouseLeave;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;

        protected virtual void OnPaint(PaintEventArgs e)
        {
            if (Paint != null)
                Paint(this, e);
        }

        protected virtual void OnSizeChanged(EventArgs e)
        {
            if (SizeChanged != null)
                SizeChanged(this, e);
        }

        protected virtual void OnMouseDown(DuiMouseEventArgs e)
        {
            if (MouseDown != null)
                MouseDown(this, e);
        }

        protected virtual void OnMouseUp(DuiMouseEventArgs e)
        {
            if (MouseUp != null)
                MouseUp(this, e);
        }

        protected virtual void OnMouseMove(DuiMouseEventArgs e)
        {
            if (MouseMove != null)
                MouseMove(this, e);
        }

        protected virtual void OnMouseClick(DuiMouseEventArgs e)
        {
            if (MouseClick != null)
                MouseClick(this, e);
        }

        protected virtual void OnMouseDoubleClick(DuiMouseEventArgs e)
        {
            if (MouseDoubleClick != null)
                MouseDoubleClick(this, e);
        }

        protected virtual void OnMouseWheel(DuiMouseEventArgs e)
        {
            if (MouseWheel != null)
                MouseWheel(this, e);
        }

        protected virtual void OnMouseEnter(EventArgs e)
        {
            if (MouseEnter != null)
                MouseEnter(this, e);
        }

        protected virtual void OnMouseLeave(EventArgs e)
        {
            if (MouseLeave != null)
                MouseLeave(this, e);
        }

        protected virtual void OnKeyDown(KeyEventArgs e)
        {
            if (KeyDown != null)
                KeyDown(this, e);
        }

        protected virtual void OnKeyUp(KeyEventArgs e)
        {
            if (KeyUp != null)
                KeyUp(this, e);
        }

        protected virtual void OnKeyPress(KeyPressEventArgs e)
        {
            if (KeyPress != null)
                KeyPress(this, e);
        }

        protected virtual void OnGotFocus(EventArgs e)
        {
            if (GotFocus != null)
                GotFocus(this, e);
        }

        protected virtual void OnLostFocus(EventArgs e)
        {
            if (LostFocus != null)
                LostFocus(this, e);
        }

        #endregion

        #region Focus

        [Browsable(false)]
        public bool Focused
        {
            // An element is focused when its root's focus field points at it.
            get { return Root.focusedControl == this; }
        }

        /// <summary>
        /// Gives this element the keys of its host, and the host the input focus.
        /// </summary>
        public bool Focus()
        {
            DuiBaseControl root = Root;
            // Focusing an element that already has focus raises no events, but still gives the
            // host the input focus.
            if (root.focusedControl != this)
            {
                DuiBaseControl previous = root.focusedControl;
                // The field changes before LostFocus runs, so the previous element's handler
                // already sees Focused as false.
                root.focusedControl = this;
                if (previous != null)
                    previous.OnLostFocus(EventArgs.Empty);
                OnGotFocus(EventArgs.Empty);
            }
            Control host = HostControl;
            if (host != null && !host.Focused && host.CanFocus)
                host.Focus();
            return true;
        }

        #endregion

        #region Invalidation

        /// <summary>
        /// Asks the host to draw this element again.
        /// </summary>
        public void Invalidate()
        {
            Invalidate(ClientRectangle);
        }

        public void Invalidate(Rectangle rect)
        {
            // Stops at any hidden element on the way up, since nothing of it is on screen. Each
            // non-root location is added, which turns the rectangle into the root's coordinates,
            // the ones the host uses. For example, 0,0,20,10 in a child at 30,40 of the root
            // becomes 30,40,20,10 on the host.
            for (DuiBaseControl element = this; element != null; element = element.Parent)
            {
                if (!element.visible)
                    return;
                if (element.Parent != null)
                    rect.Offset(element.location);
            }
            Control host = HostControl;
            // Nothing is invalidated when there is no host or it has been disposed.
            if (host != null && !host.IsDisposed)
                host.Invalidate(rect);
        }

        private void InvalidateParent()
        {
            if (Parent != null)
                Parent.Invalidate();
            else
                Invalidate();
        }

        #endregion

        #region Painting

        /// <summary>
        /// Draws the element: its background, its own drawing (OnPaint, which raises Paint), its
        /// children and its borders. Called from the element's own Paint handler, it draws the
        /// background again and the children and borders, which then end the element's drawing,
        /// so that a handler can draw the element itself.
        /// </summary>
        public void DrawToBitmap(Graphics g, RectangleF clip)
        {
            if (painting)
            {
                paintedByHandler = true;
                PaintBackground(g);
                PaintChildrenAndBorders(g, clip);
                return;
            }
            // Cleared before OnPaint so that only a nested call made during this paint can set it.
            painting = true;
            paintedByHandler = false;
            try
            {
                PaintBackground(g);
                // The clip is rounded to whole pixels for the PaintEventArgs given to handlers.
                OnPaint(new PaintEventArgs(g, Rectangle.Round(clip)));
                if (!paintedByHandler)
                    PaintChildrenAndBorders(g, clip);
            }
            finally
            {
                // Reset in finally, so a handler that throws does not leave later paints treated
                // as nested.
                painting = false;
            }
        }

        /// <summary>
        /// Draws an image in nine parts to the given size as the background, keeping the edges of
        /// the partition widths unstretched, then the element's children and borders.
        /// </summary>
        public void DrawToBackImageWithSudokuBack(Image image, int width, int height, Graphics g, Rectangle clip, Padding partition)
        {
            // Four cut positions on each axis give three bands. Example: an image 30 pixels wide
            // with left and right partitions of 5 gives source columns 0–5, 5–25 and 25–30; at a
            // target width of 100 they map to 0–5, 5–95 and 95–100, so only the middle column
            // stretches.
            int[] sourceX = { 0, partition.Left, image.Width - partition.Right, image.Width };
            int[] sourceY = { 0, partition.Top, image.Height - partition.Bottom, image.Height };
            int[] targetX = { 0, partition.Left, width - partition.Right, width };
            int[] targetY = { 0, partition.Top, height - partition.Bottom, height };
            for (int row = 0; row < 3; row++)
            {
                for (int column = 0; column < 3; column++)
                {
                    Rectangle target = Rectangle.FromLTRB(targetX[column], targetY[row], targetX[column + 1], targetY[row + 1]);
                    Rectangle source = Rectangle.FromLTRB(sourceX[column], sourceY[row], sourceX[column + 1], sourceY[row + 1]);
                    // Skips empty or inverted pieces, such as a zero partition or a target smaller
                    // than its two fixed edges, which FromLTRB turns into negative sizes.
                    if (target.Width > 0 && target.Height > 0 && source.Width > 0 && source.Height > 0)
                        g.DrawImage(image, target, source, GraphicsUnit.Pixel);
                }
            }
            // When called from the element's own Paint handler, this marks the drawing as done, so
            // the outer DrawToBitmap does not draw the children and borders twice.
            if (painting)
                paintedByHandler = true;
            PaintChildrenAndBorders(g, clip);
        }

        private void PaintBackground(Graphics g)
        {
            // A fully transparent back colour skips the fill.
            if (backColor.A > 0)
            {
                using (SolidBrush brush = new SolidBrush(backColor))
                    g.FillRectangle(brush, ClientRectangle);
            }
            if (backgroundRender != null)
                backgroundRender.Paint(g, ClientRectangle);
        }

        private void PaintChildrenAndBorders(Graphics g, RectangleF clip)
        {
            if (duiControls != null)
            {
                // Children are drawn in collection order, so later ones cover earlier ones, which
                // matches GetChildAtPoint searching from the last.
                foreach (DuiBaseControl child in duiControls)
                {
                    Rectangle bounds = new Rectangle(child.location, child.size);
                    // The clip is in this element's coordinates; hidden children and children
                    // entirely outside the clip are skipped.
                    if (!child.visible || !clip.IntersectsWith(bounds))
                        continue;
                    // Save and Restore undo each child's translation and clip, so every sibling
                    // starts from this element's state.
                    GraphicsState state = g.Save();
                    g.TranslateTransform(bounds.X, bounds.Y);
                    g.IntersectClip(new Rectangle(Point.Empty, bounds.Size));
                    // The child's clip is the part of the clip inside the child, moved into the
                    // child's coordinates. For example, clip 0,0,100,100 with a 50 by 50 child at
                    // 80,90 gives 0,0,20,10.
                    RectangleF childClip = RectangleF.Intersect(clip, bounds);
                    childClip.Offset(-bounds.X, -bounds.Y);
                    child.DrawToBitmap(g, childClip);
                    g.Restore(state);
                }
            }
            // Borders come after the children, so they lie on top.
            if (borders != null)
                borders.Paint(g, ClientRectangle);
        }

        #endregion

        #region Input from the host

        /// <summary>
        /// The visible element under a point of this element, this one if no child is there.
        /// </summary>
        public DuiBaseControl GetChildAtPoint(Point point)
        {
            if (duiControls != null)
            {
                // Searches from the last child, the one drawn on top, so it wins where children
                // overlap.
                for (int i = duiControls.Count - 1; i >= 0; i--)
                {
                    DuiBaseControl child = duiControls[i];
                    if (child.visible && new Rectangle(child.location, child.size).Contains(point))
                        return child.GetChildAtPoint(new Point(point.X - child.location.X, point.Y - child.location.Y));
                }
            }
            return this;
        }

        /// <summary>
        /// Raises a mouse event on the element under the pointer and, while no handler marks it
        /// handled, on each of its parents.
        /// </summary>
        private static void Raise(DuiBaseControl target, MouseEventArgs e, Action<DuiBaseControl, DuiMouseEventArgs> raise)
        {
            bool handled = false;
            // The root-based location is converted for each element in turn, and each one gets
            // fresh arguments in its own coordinates. OriginalSource stays the innermost target
            // throughout.
            for (DuiBaseControl element = target; element != null && !handled; element = element.Parent)
            {
                Point point = element.PointFromRoot(e.Location);
                DuiMouseEventArgs args = new DuiMouseEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta) { OriginalSource = target };
                raise(element, args);
                handled = args.Handled;
            }
        }

        internal void HostMouseDown(MouseEventArgs e)
        {
            DuiBaseControl target = GetChildAtPoint(e.Location);
            // Captures the pressed element, so later moves and the release go to it even after the
            // pointer leaves it.
            capturedControl = target;
            // Focus changes before MouseDown is raised, so handlers already see the new focus.
            target.Focus();
            Raise(target, e, (element, args) => element.OnMouseDown(args));
        }

        internal void HostMouseUp(MouseEventArgs e)
        {
            DuiBaseControl target = capturedControl ?? GetChildAtPoint(e.Location);
            // The capture ends with this release, whether or not a click follows.
            capturedControl = null;
            Raise(target, e, (element, args) => element.OnMouseUp(args));
            // A click is raised only when the release happens over the same deepest element that
            // was pressed.
            if (GetChildAtPoint(e.Location) == target)
                Raise(target, e, (element, args) => element.OnMouseClick(args));
        }

        internal void HostMouseMove(MouseEventArgs e)
        {
            DuiBaseControl target = capturedControl ?? GetChildAtPoint(e.Location);
            // MouseEnter and MouseLeave go to the element alone, not to its parents. While an
            // element is captured, the hover stays on it.
            if (target != hoveredControl)
            {
                if (hoveredControl != null)
                    hoveredControl.OnMouseLeave(EventArgs.Empty);
                hoveredControl = target;
                target.OnMouseEnter(EventArgs.Empty);
            }
            Raise(target, e, (element, args) => element.OnMouseMove(args));
        }

        internal void HostMouseLeave()
        {
            // The host lost the pointer, so the hovered element gets MouseLeave and the hover is
            // cleared.
            if (hoveredControl != null)
                hoveredControl.OnMouseLeave(EventArgs.Empty);
            hoveredControl = null;
        }

        internal void HostMouseDoubleClick(MouseEventArgs e)
        {
            Raise(GetChildAtPoint(e.Location), e, (element, args) => element.OnMouseDoubleClick(args));
        }

        internal void HostMouseWheel(MouseEventArgs e)
        {
            // The wheel goes to the last hovered element when there is one, rather than hit
            // testing again.
            Raise(hoveredControl ?? GetChildAtPoint(e.Location), e, (element, args) => element.OnMouseWheel(args));
        }

        /// <summary>
        /// The host lost the focus: so does the element that had it.
        /// </summary>
        internal void HostLostFocus()
        {
            // The field is cleared before LostFocus runs, so the handler already sees Focused as
            // false.
            DuiBaseControl previous = focusedControl;
            focusedControl = null;
            if (previous != null)
                previous.OnLostFocus(EventArgs.Empty);
        }

        /// <summary>
        /// This key method and the two below send keys to the focused element, or to this element
        /// when none has focus; keys are not passed on to parents.
        /// </summary>
        internal void HostKeyDown(KeyEventArgs e)
        {
            (focusedControl ?? this).OnKeyDown(e);
        }

        internal void HostKeyUp(KeyEventArgs e)
        {
            (focusedControl ?? this).OnKeyUp(e);
        }

        internal void HostKeyPress(KeyPressEventArgs e)
        {
            (focusedControl ?? this).OnKeyPress(e);
        }

        #endregion
    }
}
