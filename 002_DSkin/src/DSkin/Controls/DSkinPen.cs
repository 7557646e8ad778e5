using System.Drawing;

namespace DSkin.Controls
{
    /// <summary>
    /// A pen of a colour and width, which stands where a System.Drawing.Pen is taken.
    /// </summary>
    public class DSkinPen
    {
        public DSkinPen(Color color)
            : this(color, 1)
        {
        }

        public DSkinPen(Color color, float width)
        {
            Color = color;
            Width = width;
        }

        public Color Color { get; set; }

        public float Width { get; set; }

        public static implicit operator Pen(DSkinPen pen)
        {
            return pen == null ? null : new Pen(pen.Color, pen.Width);
        }
    }
}
