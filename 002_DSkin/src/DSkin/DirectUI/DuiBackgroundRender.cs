/*
 * Keeps an optional linear gradient that its owning element paints over its back colour. Each
 * setter asks the owner to redraw. Paint does nothing while the gradient is disabled or the
 * rectangle is empty.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DSkin.DirectUI
{
    /// <summary>
    /// A gradient drawn as an element's background, over its back colour, when enabled.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DuiBackgroundRender
    {
        private readonly DuiBaseControl owner;
        private bool enabled;
        private Color startColor = Color.White;
        private Color endColor = Color.Gainsboro;
        /// <summary>
        /// In degrees clockwise from the x axis, as LinearGradientBrush takes it; 90 runs from the
        /// start colour at the top to the end colour at the bottom.
        /// </summary>
        private float angle = 90;

        public DuiBackgroundRender(DuiBaseControl owner)
        {
            this.owner = owner;
        }

        [DefaultValue(false)]
        public bool Enabled { get { return enabled; } set { enabled = value; owner.Invalidate(); } }

        public Color StartColor { get { return startColor; } set { startColor = value; owner.Invalidate(); } }

        public Color EndColor { get { return endColor; } set { endColor = value; owner.Invalidate(); } }

        [DefaultValue(90f)]
        public float Angle { get { return angle; } set { angle = value; owner.Invalidate(); } }

        internal void Paint(Graphics g, Rectangle rect)
        {
            // Keeps zero-width and zero-height rectangles from the brush, whose constructor
            // rejects them.
            if (!enabled || rect.Width <= 0 || rect.Height <= 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, startColor, endColor, angle))
                g.FillRectangle(brush, rect);
        }

        public override string ToString()
        {
            // A disabled gradient shows as empty text in the property grid.
            return enabled ? startColor.Name + " - " + endColor.Name : string.Empty;
        }
    }
}
