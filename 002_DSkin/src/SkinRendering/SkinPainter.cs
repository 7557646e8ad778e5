/*
 * Static drawing helpers for skinned WinForms controls. The gradient methods all route to
 * DrawRoundedGradient, which fills the rectangle with a linear gradient. FillArrow gets a triangle
 * from GetArrowPoints and fills it. The class holds no fields, so calls share no state and can
 * come in any order.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using DSkin.Common;

namespace SkinRendering
{
    class SkinPainter
    {
        #region
        /// <summary>
        /// 渐变填充
        /// </summary>
        internal static void DrawRoundedGradient(Graphics g, Rectangle rect, Color beginColor, Color endColor, Color borderColor,RoundStyle rStyle, bool leftRadus, bool rightRadus, LinearGradientMode cMode)
        {
            // LinearGradientBrush throws ArgumentException when rect has zero width or height.
            // cMode sets the gradient axis: for example, Vertical runs from beginColor at the top
            // to endColor at the bottom. The using block disposes the brush after the fill.
            using (LinearGradientBrush brush = new LinearGradientBrush(rect
                , beginColor, endColor, cMode))
            {
                g.FillRectangle(brush, rect);
            }
        }


        internal static void DrawRoundedGradientRadius(Graphics g, Rectangle rect, Color beginColor, Color endColor, Color borderColor, RoundStyle rStyle, int borderWidth, bool leftRadus, bool rightRadus, LinearGradientMode cMode)
        {
            // Forwards to DrawRoundedGradient, so it paints exactly what that method paints.
            DrawRoundedGradient(g, rect, beginColor, endColor,borderColor,rStyle, leftRadus, rightRadus, cMode);
        }

        internal static void DrawRoundedGradientBlend(Graphics g, Rectangle rect, Color beginColor, Color endColor, Color borderColor, RoundStyle rStyle, int borderWidth, float BorderInsetangle, bool leftRadus, bool rightRadus, LinearGradientMode cMode)
        {
            // Forwards to DrawRoundedGradient in the same way.
            DrawRoundedGradient(g, rect, beginColor, endColor, borderColor, rStyle, leftRadus, rightRadus, cMode);
        }
        #endregion

        #region

        /// <summary>
        /// 画指向矩形
        /// </summary>
        internal static void FillArrow(Graphics g,Rectangle bounds,ArrowDirection arrowDirection,Brush brush)
        {
            Point[] ps = GetArrowPoints(bounds,arrowDirection);
            // The caller keeps ownership of brush and must dispose it.
            g.FillPolygon(brush, ps);
        }

        private static Point[] GetArrowPoints(Rectangle bounds, ArrowDirection arrowDirection)
        {
            Point[] ps = null;
            int tempX = bounds.X;
            int tempY = bounds.Y;

            // Each case builds a triangle whose tip touches the middle of one edge. For bounds
            // (10,20,8,6) pointing Right, the points are (10,20), (18,23) and (10,26). With an odd
            // size, the /2 truncates, so the tip sits one pixel toward the origin.
            switch (arrowDirection)
            {
                case ArrowDirection.Right:
                    ps = new Point[3] {new Point(tempX,tempY),
										  new Point(tempX+bounds.Width,tempY+bounds.Height/2),
										  new Point(tempX,tempY+bounds.Height)};
                    break;

                case ArrowDirection.Left:
                    ps = new Point[3] {new Point(tempX+bounds.Width,tempY),
										  new Point(tempX,tempY+bounds.Height/2),
										  new Point(tempX+bounds.Width,tempY+bounds.Height)};
                    break;

                case ArrowDirection.Down:
                    ps = new Point[3] {new Point(tempX,tempY),
										  new Point(tempX+bounds.Width,tempY),
										  new Point(tempX+bounds.Width/2,tempY+bounds.Height)};
                    break;

                case ArrowDirection.Up:
                    ps = new Point[3] {new Point(tempX,tempY+bounds.Height),
										  new Point(tempX+bounds.Width,tempY+ bounds.Height),
										  new Point(tempX+bounds.Width/2,tempY)};
                    break;
            }


            // Stays null for a value outside the four cases, and FillPolygon then throws.
            return ps;
        }
        #endregion

        #region
        /// <summary>
        /// 变换颜色
        /// </summary>
        internal static Color AdjustColorBrightness(Color color, int r, int g, int b, int a)
        {
            return color;
        }
        #endregion
    }
}
