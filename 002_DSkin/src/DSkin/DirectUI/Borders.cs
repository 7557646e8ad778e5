/*
 * Keeps a width and a colour for each of an element's four edges and paints them as filled strips
 * just inside a rectangle. Every setter asks the owning element to redraw, so a change shows on
 * the next paint. The owner calls Paint with its client rectangle after drawing its children, so
 * the strips lie over the content. The converter makes the object expandable in the property grid
 * and lists the combined All values first, then each edge's width and colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace DSkin.DirectUI
{
    /// <summary>
    /// The width and colour of each edge of an element's border.
    /// </summary>
    [TypeConverter(typeof(BordersPropertyOrderConverter))]
    public class Borders
    {
        /// <summary>
        /// The element asked to redraw whenever a width or colour changes; Paint itself does not
        /// use it.
        /// </summary>
        private readonly DuiBaseControl owner;
        /// <summary>
        /// Widths start at 0, so a new border draws nothing until a width is set.
        /// </summary>
        private int leftWidth, topWidth, rightWidth, bottomWidth;
        private Color leftColor = Color.Black, topColor = Color.Black, rightColor = Color.Black, bottomColor = Color.Black;

        public Borders(DuiBaseControl owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// The width of every edge; -1 when the edges differ.
        /// </summary>
        [DefaultValue(0)]
        public int AllWidth
        {
            // Example: widths 2, 2, 2, 2 read as 2; widths 2, 2, 3, 2 read as -1.
            get { return leftWidth == topWidth && topWidth == rightWidth && rightWidth == bottomWidth ? leftWidth : -1; }
            set
            {
                // One value goes to all four edges, followed by a single redraw.
                leftWidth = topWidth = rightWidth = bottomWidth = value;
                owner.Invalidate();
            }
        }

        [DefaultValue(0)]
        public int LeftWidth { get { return leftWidth; } set { leftWidth = value; owner.Invalidate(); } }

        [DefaultValue(0)]
        public int TopWidth { get { return topWidth; } set { topWidth = value; owner.Invalidate(); } }

        [DefaultValue(0)]
        public int RightWidth { get { return rightWidth; } set { rightWidth = value; owner.Invalidate(); } }

        [DefaultValue(0)]
        public int BottomWidth { get { return bottomWidth; } set { bottomWidth = value; owner.Invalidate(); } }

        /// <summary>
        /// The colour of every edge; empty when the edges differ.
        /// </summary>
        public Color AllColor
        {
            // Color equality also compares whether a colour is named, so Color.Red on one edge and
            // the same ARGB built with FromArgb on another make this read Empty.
            get { return leftColor == topColor && topColor == rightColor && rightColor == bottomColor ? leftColor : Color.Empty; }
            set
            {
                leftColor = topColor = rightColor = bottomColor = value;
                owner.Invalidate();
            }
        }

        public Color LeftColor { get { return leftColor; } set { leftColor = value; owner.Invalidate(); } }

        public Color TopColor { get { return topColor; } set { topColor = value; owner.Invalidate(); } }

        public Color RightColor { get { return rightColor; } set { rightColor = value; owner.Invalidate(); } }

        public Color BottomColor { get { return bottomColor; } set { bottomColor = value; owner.Invalidate(); } }

        internal void Paint(Graphics g, Rectangle rect)
        {
            // The left and right strips span the full height and the top and bottom strips the
            // full width, so the corners are painted twice. The later edge covers the earlier one:
            // top over left, right over top, bottom over left and right. Translucent colours blend
            // at the corners.
            Fill(g, leftColor, new Rectangle(rect.Left, rect.Top, leftWidth, rect.Height));
            Fill(g, topColor, new Rectangle(rect.Left, rect.Top, rect.Width, topWidth));
            // The right and bottom strips are measured inward from the far edges; for example,
            // rect 0,0,100,30 with a right width of 3 fills x 97 to 100.
            Fill(g, rightColor, new Rectangle(rect.Right - rightWidth, rect.Top, rightWidth, rect.Height));
            Fill(g, bottomColor, new Rectangle(rect.Left, rect.Bottom - bottomWidth, rect.Width, bottomWidth));
        }

        private static void Fill(Graphics g, Color color, Rectangle rect)
        {
            // Skips strips of zero or negative width or height and fully transparent colours, so
            // no brush is made for them.
            if (rect.Width <= 0 || rect.Height <= 0 || color.A == 0)
                return;
            using (SolidBrush brush = new SolidBrush(color))
                g.FillRectangle(brush, rect);
        }

        public override string ToString()
        {
            // Shows only the widths, in left, top, right, bottom order, as the collapsed text in
            // the property grid.
            return string.Format("{0}, {1}, {2}, {3}", leftWidth, topWidth, rightWidth, bottomWidth);
        }
    }

    /// <summary>
    /// Lists the border properties in the property grid in their own order rather than by name.
    /// </summary>
    public class BordersPropertyOrderConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// The names must match the property names exactly; properties not listed here follow in
        /// alphabetical order.
        /// </summary>
        private static readonly string[] Order =
        {
            "AllWidth", "AllColor", "LeftWidth", "LeftColor", "TopWidth", "TopColor", "RightWidth", "RightColor", "BottomWidth", "BottomColor"
        };

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Sort returns a new, ordered collection and leaves the base collection as it was.
            return base.GetProperties(context, value, attributes).Sort(Order);
        }
    }
}
