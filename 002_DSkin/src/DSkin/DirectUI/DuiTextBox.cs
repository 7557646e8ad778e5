/*
 * A text editor whose content is a list of elements: TextElement characters and DuiPictureBox
 * images, edited around a caret index and a selection anchor. Insertions, deletions and typing go
 * through Edit, which saves a snapshot for Undo, applies the change and then calls LayoutContent.
 * LayoutContent splits the elements into lines at '\n', measures each element with a per-font,
 * per-character cache, aligns the lines, re-adds pictures as child elements and sizes the scroll
 * bar. Painting and hit-testing use the bounds from that layout, shifted up by the scroll bar's
 * value. The host form passes key events in through the vOn…FormControl methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DSkin.Common;

namespace DSkin.DirectUI
{
    /// <summary>
    /// An element of a text box's content, placed by the text box's layout.
    /// </summary>
    public interface ILayoutElement
    {
        Rectangle Bounds { get; set; }
    }

    /// <summary>
    /// One character of a text box's content, with its own font and colour when inserted with them.
    /// </summary>
    public class TextElement : ILayoutElement
    {
        public TextElement(char character, Font font, Color foreColor, object tag)
        {
            Character = character;
            Font = font;
            ForeColor = foreColor;
            Tag = tag;
        }

        public char Character { get; private set; }

        public Font Font { get; private set; }

        public Color ForeColor { get; private set; }

        public object Tag { get; private set; }

        public Rectangle Bounds { get; set; }
    }

    /// <summary>
    /// A line of a text box: the index of its first element, its element count and its bounds.
    /// </summary>
    public class TextLine
    {
        public int StartIndex { get; internal set; }

        public int Length { get; internal set; }

        public Rectangle Bounds { get; internal set; }
    }

    /// <summary>
    /// A word that a text box draws in its own colour and font.
    /// </summary>
    public class KeywordsStyle
    {
        public KeywordsStyle()
        {
        }

        public KeywordsStyle(string keyword, Color foreColor)
        {
            Keyword = keyword;
            ForeColor = foreColor;
        }

        public string Keyword { get; set; }

        public Color ForeColor { get; set; }

        public Font Font { get; set; }
    }

    public class PopupImageEventArgs : EventArgs
    {
        public PopupImageEventArgs(Image image)
        {
            Image = image;
        }

        public Image Image { get; private set; }
    }

    /// <summary>
    /// An element that shows an image; in a text box it stands in the text.
    /// </summary>
    public class DuiPictureBox : DuiBaseControl, ILayoutElement
    {
        private Image image;

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                if (image != null)
                    Size = image.Size;
                Invalidate();
            }
        }

        public Rectangle Bounds
        {
            get { return new Rectangle(Location, Size); }
            set
            {
                Location = value.Location;
                Size = value.Size;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (image != null)
                e.Graphics.DrawImage(image, ClientRectangle);
            base.OnPaint(e);
        }
    }

    /// <summary>
    /// A text editor drawn by the library: a caret, a selection, undo, the clipboard, inline images,
    /// keyword colouring, a watermark while empty, and a scroll bar when the text is taller than the
    /// box.
    /// </summary>
    public class DuiTextBox : DuiBaseControl
    {
        /// <summary>
        /// U+FFFC is the Unicode object replacement character; each image element stands as it in
        /// Text.
        /// </summary>
        private const char ImageCharacter = '\uFFFC';
        private readonly Collection<ILayoutElement> items = new Collection<ILayoutElement>();
        private readonly Collection<TextLine> lines = new Collection<TextLine>();
        private readonly Collection<KeywordsStyle> keywordsStyles = new Collection<KeywordsStyle>();
        /// <summary>
        /// Each entry holds a new list with the same element objects, plus the caret index from
        /// before an edit.
        /// </summary>
        private readonly Stack<KeyValuePair<List<ILayoutElement>, int>> undo = new Stack<KeyValuePair<List<ILayoutElement>, int>>();
        /// <summary>
        /// Measured sizes keyed by font and character, so each pair is measured only once.
        /// </summary>
        private readonly Dictionary<KeyValuePair<Font, char>, Size> charSizes = new Dictionary<KeyValuePair<Font, char>, Size>();
        private readonly DuiScrollBar scrollBar = new DuiScrollBar();
        /// <summary>
        /// Caret and anchor are positions between elements, from 0 to items.Count; the selection
        /// runs between them in either direction.
        /// </summary>
        private int caretIndex;
        private int selectionAnchor;
        /// <summary>
        /// Sum of the line heights from the last layout, in content pixels before scrolling.
        /// </summary>
        private int contentHeight;
        /// <summary>
        /// True from a left press on the box until mouse up or vTextBoxOnLeave, so that mouse moves
        /// extend the selection.
        /// </summary>
        private bool selecting;

        public DuiTextBox()
        {
            BackColor = Color.White;
            WaterText = string.Empty;
            WaterColor = Color.DarkGray;
            FocusHideWaterText = true;
            FocusedBorderColor = Color.Empty;
            SelectionForeColor = SystemColors.ControlText;
            SelectionBackColor = Color.Gray;
            SelectionColor = Color.White;
            RollSize = 12;
            MaxLength = 32767;
            vIsInsert = true;
            TextAlign = HorizontalAlignment.Left;
            scrollBar.Visible = false;
            // Painting offsets everything by the scroll bar's value, so each change of value needs
            // a repaint.
            scrollBar.ValueChanged += (sender, e) => Invalidate();
            DuiControls.Add(scrollBar);
        }

        #region Properties

        public string WaterText { get; set; }

        public Font WaterFont { get; set; }

        public Color WaterColor { get; set; }

        public Point WaterTextOffset { get; set; }

        public TextRenderingHint WaterTextRenderingMode { get; set; }

        /// <summary>
        /// Whether the watermark disappears while the box has the focus, not only once it has text.
        /// </summary>
        public bool FocusHideWaterText { get; set; }

        /// <summary>
        /// The colour of the box's edge while it has the focus; empty for none.
        /// </summary>
        public Color FocusedBorderColor { get; set; }

        public TextRenderingHint TextRenderingMode { get; set; }

        /// <summary>
        /// The colour of selected text.
        /// </summary>
        public Color SelectionColor { get; set; }

        public Color SelectionBackColor { get; set; }

        /// <summary>
        /// The colour of the caret, which stands at the end of the selection.
        /// </summary>
        public Color SelectionForeColor { get; set; }

        public char PasswordChar { get; set; }

        public bool Multiline { get; set; }

        public bool ReadOnly { get; set; }

        public int MaxLength { get; set; }

        public HorizontalAlignment TextAlign { get; set; }

        /// <summary>
        /// Lines run from the right edge.
        /// </summary>
        public bool RightToLeft { get; set; }

        public bool ShowScrollBar { get; set; }

        public int RollSize { get; set; }

        public bool AllowPasteImage { get; set; }

        public bool EnabledRenderKeywords { get; set; }

        public Collection<KeywordsStyle> KeywordsStyles
        {
            get { return keywordsStyles; }
        }

        /// <summary>
        /// Typing inserts when true, else it overwrites the element after the caret.
        /// </summary>
        public bool vIsInsert { get; set; }

        public Collection<ILayoutElement> vItems
        {
            get { return items; }
        }

        public DuiScrollBar vScrollBar
        {
            get { return scrollBar; }
        }

        public Collection<TextLine> Lines
        {
            get { return lines; }
        }

        public int RowCount
        {
            get { return lines.Count; }
        }

        public int ContentHeight
        {
            get { return contentHeight; }
        }

        /// <summary>
        /// The text of the box; an inline image stands in it as U+FFFC.
        /// </summary>
        public override string Text
        {
            // One character per element, so indices into Text match indices into the element list;
            // SelectedText and FindKeywords depend on that.
            get { return new string(items.Select(CharOf).ToArray()); }
            set
            {
                // Replacing the text clears the undo history, so Undo cannot go back past this
                // point.
                undo.Clear();
                items.Clear();
                foreach (char c in value ?? string.Empty)
                    items.Add(new TextElement(c, null, Color.Empty, null));
                caretIndex = selectionAnchor = items.Count;
                LayoutContent();
            }
        }

        public int CaretIndex
        {
            get { return caretIndex; }
            set
            {
                // Collapses any selection and clamps the index to 0..items.Count.
                caretIndex = selectionAnchor = Math.Max(0, Math.Min(value, items.Count));
                ScrollToCaret();
                Invalidate();
            }
        }

        public int SelectionStart
        {
            get { return Math.Min(caretIndex, selectionAnchor); }
            set { CaretIndex = value; }
        }

        public int SelectionLength
        {
            get { return Math.Abs(caretIndex - selectionAnchor); }
            set
            {
                int start = SelectionStart;
                selectionAnchor = start;
                // Anchors at the current start and puts the caret at the end: with caret 5, anchor
                // 2, length 10 and 8 elements, the anchor becomes 2 and the caret 8.
                caretIndex = Math.Min(items.Count, start + Math.Max(0, value));
                Invalidate();
            }
        }

        public string SelectedText
        {
            get { return Text.Substring(SelectionStart, SelectionLength); }
        }

        #endregion

        #region Events

        public event EventHandler LayoutContented;

        public event EventHandler<PopupImageEventArgs> PopupImage;

        #endregion

        #region Editing

        public void SelectAll()
        {
            selectionAnchor = 0;
            caretIndex = items.Count;
            Invalidate();
        }

        public void Copy()
        {
            if (SelectionLength > 0)
                Clipboard.SetText(SelectedText.Replace(ImageCharacter.ToString(), string.Empty));
        }

        public void Cut()
        {
            if (ReadOnly || SelectionLength == 0)
                return;
            Copy();
            // Copies first, then deletes the selection through Edit so the cut can be undone.
            Edit(() => DeleteSelection());
        }

        public void Paste()
        {
            if (ReadOnly)
                return;
            // When image pasting is allowed, a clipboard image takes precedence over clipboard
            // text.
            if (AllowPasteImage && Clipboard.ContainsImage())
                vInsertImage(caretIndex, Clipboard.GetImage());
            else if (Clipboard.ContainsText())
                vInsertText(Clipboard.GetText());
        }

        /// <summary>
        /// Takes the last edit back.
        /// </summary>
        public void Undo()
        {
            if (undo.Count == 0)
                return;
            // Each call takes back one edit, restoring the saved elements and caret with no
            // selection.
            KeyValuePair<List<ILayoutElement>, int> state = undo.Pop();
            items.Clear();
            foreach (ILayoutElement item in state.Key)
                items.Add(item);
            caretIndex = selectionAnchor = state.Value;
            LayoutContent();
        }

        /// <summary>
        /// Inserts text at the caret in place of the selection.
        /// </summary>
        public void vInsertText(string text)
        {
            vInsertText(text, null, null, Color.Empty);
        }

        /// <summary>
        /// Inserts text in its own font and colour at the caret in place of the selection; tag is
        /// kept with each inserted character.
        /// </summary>
        public void vInsertText(string text, object tag, Font font, Color color)
        {
            if (ReadOnly || string.IsNullOrEmpty(text))
                return;
            if (!Multiline)
                text = text.Replace("\r", string.Empty).Replace("\n", string.Empty);
            Edit(() =>
            {
                DeleteSelection();
                // CRLF becomes one '\n' element, so each line break is one element. Inserting
                // stops at MaxLength and drops the rest: with MaxLength 10, 8 elements and no
                // selection, "abcd" inserts only "ab".
                foreach (char c in text.Replace("\r\n", "\n"))
                {
                    if (items.Count >= MaxLength)
                        break;
                    items.Insert(caretIndex++, new TextElement(c, font, color, tag));
                }
                selectionAnchor = caretIndex;
            });
        }

        /// <summary>
        /// Inserts an image into the text at an index.
        /// </summary>
        public DuiPictureBox vInsertImage(int index, Image image)
        {
            // The picture is created and returned even when the box is read-only or full; in that
            // case it is not added to the text.
            DuiPictureBox picture = new DuiPictureBox { Image = image };
            if (ReadOnly || items.Count >= MaxLength)
                return picture;
            Edit(() =>
            {
                index = Math.Max(0, Math.Min(index, items.Count));
                items.Insert(index, picture);
                // Index is clamped within the edit, and the caret moves to just after the picture.
                caretIndex = selectionAnchor = index + 1;
            });
            return picture;
        }

        private void Edit(Action edit)
        {
            // The snapshot is taken before the change so that Undo returns to this state, and
            // layout runs afterwards so that bounds, lines and the scroll bar match the new
            // elements.
            undo.Push(new KeyValuePair<List<ILayoutElement>, int>(items.ToList(), caretIndex));
            edit();
            LayoutContent();
        }

        private void DeleteSelection()
        {
            int start = SelectionStart;
            for (int i = SelectionLength; i > 0; i--)
                items.RemoveAt(start);
            caretIndex = selectionAnchor = start;
        }

        private void MoveCaret(int index, bool extendSelection)
        {
            caretIndex = Math.Max(0, Math.Min(index, items.Count));
            if (!extendSelection)
                selectionAnchor = caretIndex;
            ScrollToCaret();
            Invalidate();
        }

        private static char CharOf(ILayoutElement item)
        {
            TextElement text = item as TextElement;
            return text != null ? text.Character : ImageCharacter;
        }

        #endregion

        #region Keys

        /// <summary>
        /// Claims the keys that move the caret, so that the host does not use them to move the focus.
        /// </summary>
        public void vOnPreviewKeyDownFormControl(PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                    // Marks these keys as input keys so that the host sends them to KeyDown rather
                    // than moving the focus.
                    e.IsInputKey = true;
                    break;
                case Keys.Enter:
                    // Enter is taken only by a multi-line box.
                    e.IsInputKey = Multiline;
                    break;
            }
        }

        public void vOnKeyDownFormControl(KeyEventArgs e)
        {
            bool shift = e.Shift;
            // The caret's line is looked up before the switch, for Home and End.
            TextLine line = LineOf(caretIndex);
            switch (e.KeyCode)
            {
                case Keys.Left:
                    MoveCaret(caretIndex - 1, shift);
                    break;
                case Keys.Right:
                    MoveCaret(caretIndex + 1, shift);
                    break;
                case Keys.Home:
                    // Ctrl+Home goes to the start of the text; Home alone goes to the start of the
                    // caret's line.
                    MoveCaret(e.Control || line == null ? 0 : line.StartIndex, shift);
                    break;
                case Keys.End:
                    // The end of a line is the position before its '\n'.
                    MoveCaret(e.Control || line == null ? items.Count : line.StartIndex + line.Length, shift);
                    break;
                case Keys.Up:
                case Keys.Down:
                    Rectangle caret = GetCaretRange();
                    // Probes one pixel above or below the caret in content coordinates.
                    int y = e.KeyCode == Keys.Up ? caret.Top - 1 : caret.Bottom + 1;
                    if (y >= 0 && y < contentHeight)
                        MoveCaret(GetCareIndex(new Point(caret.X, y - scrollBar.Value)), shift);
                    break;
                case Keys.Back:
                    if (ReadOnly)
                        break;
                    if (SelectionLength == 0 && caretIndex > 0)
                        selectionAnchor = caretIndex - 1;
                    if (SelectionLength > 0)
                        Edit(() => DeleteSelection());
                    break;
                case Keys.Delete:
                    if (ReadOnly)
                        break;
                    if (SelectionLength == 0 && caretIndex < items.Count)
                        selectionAnchor = caretIndex + 1;
                    if (SelectionLength > 0)
                        Edit(() => DeleteSelection());
                    break;
                case Keys.Insert:
                    vIsInsert = !vIsInsert;
                    break;
                case Keys.A:
                    if (!e.Control)
                        return;
                    SelectAll();
                    break;
                case Keys.C:
                    if (!e.Control)
                        return;
                    Copy();
                    break;
                case Keys.X:
                    if (!e.Control)
                        return;
                    Cut();
                    break;
                case Keys.V:
                    if (!e.Control)
                        return;
                    Paste();
                    break;
                case Keys.Z:
                    if (!e.Control)
                        return;
                    Undo();
                    break;
                default:
                    // Other keys are left unhandled.
                    return;
            }
            e.Handled = true;
        }

        public void vOnKeyUpFormControl(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                e.Handled = true;
        }

        /// <summary>
        /// Types a character at the caret: inserted, or over the next one when not in insert mode.
        /// </summary>
        public void vOnKeyPressFormControl(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (c == '\r')
                c = '\n';
            // Control characters are ignored, except a newline in a multi-line box and a tab.
            if (char.IsControl(c) && !(c == '\n' && Multiline) && c != '\t')
                return;
            // Marked handled before the read-only check, so a read-only box still consumes typed
            // characters.
            e.Handled = true;
            // The length limit applies only to a plain insert, because a selection or an overwrite
            // frees room first.
            if (ReadOnly || (SelectionLength == 0 && vIsInsert && items.Count >= MaxLength))
                return;
            Edit(() =>
            {
                if (!vIsInsert && SelectionLength == 0 && caretIndex < items.Count)
                    selectionAnchor = caretIndex + 1;
                DeleteSelection();
                items.Insert(caretIndex++, new TextElement(c, null, Color.Empty, null));
                selectionAnchor = caretIndex;
            });
        }

        /// <summary>
        /// Ends the box's selection by the mouse when its host loses the focus.
        /// </summary>
        public void vTextBoxOnLeave()
        {
            selecting = false;
            Invalidate();
        }

        #endregion

        #region Mouse

        protected override void OnGotFocus(EventArgs e)
        {
            if (ImeContext != null)
                ImeContext.CurrentInputControl = this;
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Invalidate();
            base.OnLostFocus(e);
        }

        protected override void OnMouseDown(DuiMouseEventArgs e)
        {
            // Only presses whose original source is the box itself move the caret; Shift extends
            // the selection from the anchor.
            if (e.OriginalSource == this && e.Button == MouseButtons.Left)
            {
                MoveCaret(GetCareIndex(e.Location), (Control.ModifierKeys & Keys.Shift) != 0);
                selecting = true;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(DuiMouseEventArgs e)
        {
            if (selecting)
                MoveCaret(GetCareIndex(e.Location), true);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(DuiMouseEventArgs e)
        {
            selecting = false;
            base.OnMouseUp(e);
        }

        protected override void OnMouseDoubleClick(DuiMouseEventArgs e)
        {
            DuiPictureBox picture = e.OriginalSource as DuiPictureBox;
            // Double-clicking an inline picture raises PopupImage with its image.
            if (picture != null && PopupImage != null)
                PopupImage(this, new PopupImageEventArgs(picture.Image));
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseWheel(DuiMouseEventArgs e)
        {
            if (scrollBar.Visible)
            {
                // A positive delta lowers the value and scrolls up: delta 120 with RollSize 12
                // moves the view by 12 pixels. The event is handled only while the bar is visible.
                scrollBar.Value -= Math.Sign(e.Delta) * RollSize;
                e.Handled = true;
            }
            base.OnMouseWheel(e);
        }

        #endregion

        #region Layout

        /// <summary>
        /// Places the content in lines and raises LayoutContented.
        /// </summary>
        public void LayoutContent()
        {
            lines.Clear();
            // Pictures from the previous layout are removed and then re-added from the current
            // elements.
            foreach (DuiPictureBox picture in DuiControls.OfType<DuiPictureBox>().ToList())
                DuiControls.Remove(picture);
            // The box font's 'A' sets the minimum line height, so empty lines keep a height.
            int lineHeight = SizeOf(Font, 'A').Height;
            int y = 0;
            int index = 0;
            // The loop always adds at least one line, even for empty content, and a trailing '\n'
            // adds an empty last line.
            while (true)
            {
                int start = index;
                int width = 0;
                int height = lineHeight;
                while (index < items.Count && CharOf(items[index]) != '\n')
                {
                    Size size = SizeOf(items[index]);
                    // First pass: elements are placed from x 0, and the tallest one sets the line
                    // height.
                    items[index].Bounds = new Rectangle(width, y, size.Width, size.Height);
                    width += size.Width;
                    height = Math.Max(height, size.Height);
                    index++;
                }
                int offset = LineOffset(width);
                for (int i = start; i < index; i++)
                {
                    Rectangle bounds = items[i].Bounds;
                    // Second pass: elements are shifted by the alignment offset and aligned to the
                    // line's bottom. With a 40-pixel picture, a 16-pixel character sits 24 pixels
                    // down.
                    items[i].Bounds = new Rectangle(bounds.X + offset, y + height - bounds.Height, bounds.Width, bounds.Height);
                }
                lines.Add(new TextLine { StartIndex = start, Length = index - start, Bounds = new Rectangle(offset, y, width, height) });
                y += height;
                if (index >= items.Count)
                    break;
                // The '\n' gets a zero-width rectangle at the end of its line.
                items[index].Bounds = new Rectangle(offset + width, y - height, 0, height);
                index++;
            }
            contentHeight = y;
            foreach (DuiPictureBox picture in items.OfType<DuiPictureBox>())
                DuiControls.Insert(0, picture);
            // The bar shows only when enabled and the content is taller than the box; its maximum
            // leaves one box height visible at the end.
            scrollBar.Visible = ShowScrollBar && contentHeight > Height;
            scrollBar.Location = new Point(Width - scrollBar.Width, 0);
            scrollBar.Height = Height;
            scrollBar.MaxValue = Math.Max(0, contentHeight - Height);
            scrollBar.LargeChange = Height;
            PlacePictures();
            ScrollToCaret();
            if (LayoutContented != null)
                LayoutContented(this, EventArgs.Empty);
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Alignment and the scroll bar's size depend on the box size, so the layout is redone.
            LayoutContent();
        }

        private int LineOffset(int width)
        {
            // Free width left after the scroll bar, the text and a 2-pixel margin.
            int free = Width - (scrollBar.Visible ? scrollBar.Width : 0) - width - 2;
            HorizontalAlignment align = RightToLeft ? HorizontalAlignment.Right : TextAlign;
            int offset = align == HorizontalAlignment.Right ? free : align == HorizontalAlignment.Center ? free / 2 : 0;
            // RightToLeft forces right alignment, and a negative free width is clamped so that
            // long lines start at the left. With Width 200, no bar and text 100, free is 98:
            // centred gives 51, right-aligned gives 100.
            return Math.Max(0, offset) + 2;
        }

        private void PlacePictures()
        {
            foreach (DuiPictureBox picture in items.OfType<DuiPictureBox>())
            {
                Rectangle bounds = picture.Bounds;
                // Moves the picture's displayed location up by the scroll value; its content
                // bounds stay in the element.
                picture.Location = new Point(bounds.X, bounds.Y - scrollBar.Value);
            }
        }

        private void ScrollToCaret()
        {
            if (!scrollBar.Visible)
                return;
            Rectangle caret = GetCaretRange();
            // Scrolls as little as needed: with Height 100, value 0 and a caret at 150..166, the
            // value becomes 66.
            if (caret.Top < scrollBar.Value)
                scrollBar.Value = caret.Top;
            else if (caret.Bottom > scrollBar.Value + Height)
                scrollBar.Value = caret.Bottom - Height;
        }

        private Size SizeOf(ILayoutElement item)
        {
            TextElement text = item as TextElement;
            if (text == null)
                return ((DuiPictureBox)item).Size;
            // In password mode every character except a line break is measured as the password
            // character.
            char c = PasswordChar != '\0' && text.Character != '\n' ? PasswordChar : text.Character;
            return SizeOf(text.Font ?? Font, c);
        }

        private Size SizeOf(Font font, char c)
        {
            Size size;
            KeyValuePair<Font, char> key = new KeyValuePair<Font, char>(font, c);
            if (!charSizes.TryGetValue(key, out size))
            {
                const TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;
                Size pair = TextRenderer.MeasureText("[" + c + "]", font, Size.Empty, flags);
                Size brackets = TextRenderer.MeasureText("[]", font, Size.Empty, flags);
                // The width is that of "[c]" minus that of "[]", at least 1 pixel, and the height
                // is the bracket pair's. A tab is four times the whole "[\t]" width.
                size = new Size(c == '\t' ? pair.Width * 4 : Math.Max(1, pair.Width - brackets.Width), pair.Height);
                charSizes[key] = size;
            }
            return size;
        }

        private TextLine LineOf(int index)
        {
            foreach (TextLine line in lines)
                if (index >= line.StartIndex && index <= line.StartIndex + line.Length)
                    return line;
            // Out-of-range indices fall to the last line; the result is null only when there are
            // no lines.
            return lines.Count > 0 ? lines[lines.Count - 1] : null;
        }

        /// <summary>
        /// The caret's rectangle in the content, before scrolling.
        /// </summary>
        public Rectangle GetCaretRange()
        {
            TextLine line = LineOf(caretIndex);
            if (line == null)
                return new Rectangle(LineOffset(0), 0, 1, SizeOf(Font, 'A').Height);
            // The caret's x is the left of the element after it, or the line's right edge when it
            // is at the end.
            int x = caretIndex < line.StartIndex + line.Length ? items[caretIndex].Bounds.X : line.Bounds.Right;
            return new Rectangle(x, line.Bounds.Y, 1, line.Bounds.Height);
        }

        /// <summary>
        /// The index of the caret position nearest to a point of the box.
        /// </summary>
        public int GetCareIndex(Point point)
        {
            // GetLineIndex maps the point's y, with scrolling, to a line; horizontal position is
            // not scrolled.
            TextLine line = lines.Count > 0 ? lines[Math.Max(0, GetLineIndex(point))] : null;
            if (line == null)
                return 0;
            for (int i = line.StartIndex; i < line.StartIndex + line.Length; i++)
            {
                Rectangle bounds = items[i].Bounds;
                // Returns the first element whose midpoint lies right of the point. With elements
                // at 2..10 and 10..18, x 13 gives the second element's index.
                if (point.X < bounds.X + bounds.Width / 2)
                    return i;
            }
            return line.StartIndex + line.Length;
        }

        /// <summary>
        /// The index of the line at a point of the box: the last line below the text.
        /// </summary>
        public int GetLineIndex(Point point)
        {
            int y = point.Y + scrollBar.Value;
            for (int i = 0; i < lines.Count; i++)
                if (y < lines[i].Bounds.Bottom)
                    return i;
            return lines.Count - 1;
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Pictures are placed first so that they match the current scroll value.
            PlacePictures();
            // The watermark shows only when the box is empty and has watermark text, and not while
            // focused if FocusHideWaterText is set.
            if (items.Count == 0 && !string.IsNullOrEmpty(WaterText) && !(Focused && FocusHideWaterText))
            {
                g.TextRenderingHint = WaterTextRenderingMode;
                using (SolidBrush brush = new SolidBrush(WaterColor))
                    g.DrawString(WaterText, WaterFont ?? Font, brush, LineOffset(0) + WaterTextOffset.X, WaterTextOffset.Y);
            }
            g.TextRenderingHint = TextRenderingMode;
            // Keyword styles are found by character index before the drawing loop.
            Dictionary<int, KeywordsStyle> keywords = EnabledRenderKeywords ? FindKeywords() : null;
            int start = SelectionStart, end = start + SelectionLength;
            for (int i = 0; i < items.Count; i++)
            {
                TextElement text = items[i] as TextElement;
                // Line breaks are not drawn, and pictures draw themselves as child elements.
                if (text == null || text.Character == '\n')
                    continue;
                Rectangle bounds = text.Bounds;
                bounds.Offset(0, -scrollBar.Value);
                // The selection is highlighted only while the box has the focus.
                bool selected = i >= start && i < end && Focused;
                KeywordsStyle keyword = null;
                if (keywords != null)
                    keywords.TryGetValue(i, out keyword);
                if (selected)
                {
                    using (SolidBrush brush = new SolidBrush(SelectionBackColor))
                        g.FillRectangle(brush, bounds);
                }
                // Colour precedence: selection, then keyword, then the element's own colour, then
                // the box's ForeColor.
                Color color = selected ? SelectionColor : keyword != null ? keyword.ForeColor : text.ForeColor.IsEmpty ? ForeColor : text.ForeColor;
                char c = PasswordChar != '\0' ? PasswordChar : text.Character;
                // Font precedence: the keyword's font, then the element's font, then the box font.
                TextRenderer.DrawText(g, c.ToString(), keyword != null && keyword.Font != null ? keyword.Font : text.Font ?? Font,
                    bounds.Location, color, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
            }
            if (Focused)
            {
                // The caret is drawn as a 1-pixel bar only while focused.
                Rectangle caret = GetCaretRange();
                caret.Offset(0, -scrollBar.Value);
                using (SolidBrush brush = new SolidBrush(SelectionForeColor))
                    g.FillRectangle(brush, caret);
                if (!FocusedBorderColor.IsEmpty)
                {
                    using (Pen pen = new Pen(FocusedBorderColor))
                        g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// The keyword style of each character that stands in a whole keyword.
        /// </summary>
        private Dictionary<int, KeywordsStyle> FindKeywords()
        {
            Dictionary<int, KeywordsStyle> styles = new Dictionary<int, KeywordsStyle>();
            string text = Text;
            foreach (KeywordsStyle style in keywordsStyles)
            {
                if (string.IsNullOrEmpty(style.Keyword))
                    continue;
                // Each search restarts one past the previous start, so overlapping occurrences are
                // found too.
                for (int i = text.IndexOf(style.Keyword, StringComparison.Ordinal); i >= 0; i = text.IndexOf(style.Keyword, i + 1, StringComparison.Ordinal))
                {
                    int end = i + style.Keyword.Length;
                    // Only whole words count: "if" matches in "if x" but not in "gift". An image's
                    // U+FFFC is not a letter, so it acts as a boundary.
                    if ((i > 0 && char.IsLetterOrDigit(text[i - 1])) || (end < text.Length && char.IsLetterOrDigit(text[end])))
                        continue;
                    for (int j = i; j < end; j++)
                        styles[j] = style;
                }
            }
            return styles;
        }

        #endregion

        /// <summary>
        /// The first character of the box, whose size the input method needs to place its window.
        /// </summary>
        internal string _FirstCharSize()
        {
            // Returns "A" when the box is empty, and U+FFFC when an image comes first.
            return items.Count > 0 ? CharOf(items[0]).ToString() : "A";
        }
    }
}
