using System;
using System.Drawing;

namespace ImageMagnifier
{
    internal static class RectangleExtend
    {
        /// <summary>
        /// A rectangle of the given size at the given place, moved back inside an area of the
        /// given width and height where it would stand out of it.
        /// </summary>
        internal static Rectangle CheckUnderRect(int areaWidth, int areaHeight, int width, int height, int x, int y)
        {
            width = Math.Min(width, areaWidth);
            height = Math.Min(height, areaHeight);
            return new Rectangle(Math.Max(0, Math.Min(x, areaWidth - width)), Math.Max(0, Math.Min(y, areaHeight - height)), width, height);
        }
    }
}
