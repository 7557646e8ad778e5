using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DSkin.Controls
{
    /// <summary>
    /// A fill of a colour over a path: the path that GetSkinPath gives, else the whole rectangle
    /// painted.
    /// </summary>
    public class DSkinBrush
    {
        public DSkinBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }

        public Func<GraphicsPath> GetSkinPath { get; set; }

        public void Paint(Graphics g, Rectangle rectangle)
        {
            using (SolidBrush brush = new SolidBrush(Color))
            {
                if (GetSkinPath == null)
                {
                    g.FillRectangle(brush, rectangle);
                    return;
                }
                using (GraphicsPath path = GetSkinPath())
                    g.FillPath(brush, path);
            }
        }
    }
}
