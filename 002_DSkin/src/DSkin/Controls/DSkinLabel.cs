/*
 * Hosts a bordered element and draws its text, wrapping words, within the area inside the borders
 * at the chosen alignment. The label cannot take focus. While AutoSize is on, every text change
 * resizes it to the measured text plus borders and padding.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>
    /// A label drawn by the library: its text in its alignment, within its borders; with AutoSize
    /// it takes the size of its text.
    /// </summary>
    public class DSkinLabel : DSkinBaseControl
    {
        private readonly DuiBaseControl label = new DuiBaseControl();
        private ContentAlignment textAlign = ContentAlignment.TopLeft;

        public DSkinLabel()
        {
            // A label does not take focus, so CanFocus is false and the base OnMouseDown never
            // calls Focus.
            SetStyle(ControlStyles.Selectable, false);
            AutoSize = true;
        }

        protected override DuiBaseControl DuiControl
        {
            get { return label; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(BordersPropertyOrderConverter))]
        public Borders Borders
        {
            get { return label.Borders; }
        }

        [DefaultValue(ContentAlignment.TopLeft)]
        public ContentAlignment TextAlign
        {
            get { return textAlign; }
            set
            {
                textAlign = value;
                Invalidate();
            }
        }

        [DefaultValue(true)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        /// <summary>
        /// The form the label stands on.
        /// </summary>
        [Browsable(false)]
        public Form DSkinParentForm
        {
            get { return FindForm(); }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            // Measuring against Size.Empty gives unbounded, unwrapped text, so proposedSize is
            // ignored. Text 40 by 15 with one-pixel borders and no padding gives 42 by 17.
            Size text = TextRenderer.MeasureText(Text, Font, Size.Empty, TextFormatFlags.NoPrefix);
            return new Size(text.Width + label.Borders.LeftWidth + label.Borders.RightWidth + Padding.Horizontal,
                text.Height + label.Borders.TopWidth + label.Borders.BottomWidth + Padding.Vertical);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The new size is applied on each text change while AutoSize is on.
            if (AutoSize)
                Size = GetPreferredSize(Size.Empty);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // This is the client area less the four border widths. The intersection keeps the
            // drawing rectangle within the client area.
            Rectangle bounds = new Rectangle(label.Borders.LeftWidth, label.Borders.TopWidth,
                Width - label.Borders.LeftWidth - label.Borders.RightWidth, Height - label.Borders.TopWidth - label.Borders.BottomWidth);
            TextRenderer.DrawText(e.Graphics, Text, Font, Rectangle.Intersect(bounds, ClientRectangle), ForeColor, Flags(textAlign) | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix);
        }

        private static TextFormatFlags Flags(ContentAlignment align)
        {
            TextFormatFlags flags = TextFormatFlags.Default;
            // Each ContentAlignment value is a single bit, so masking a row or column tests its
            // position. Top and left are TextFormatFlags.Default, so MiddleRight gives
            // VerticalCenter and Right.
            if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
                flags |= TextFormatFlags.VerticalCenter;
            else if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                flags |= TextFormatFlags.Bottom;
            if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                flags |= TextFormatFlags.HorizontalCenter;
            else if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                flags |= TextFormatFlags.Right;
            return flags;
        }
    }
}
