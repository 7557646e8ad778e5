/*
 * Groups internal methods that take a pair of values and a progress fraction for numeric types,
 * Color, Point, Rectangle, RectangleF and Size, along with CanInterpolate checks per type. As the
 * bodies stand, each Interpolate method and point helper returns its type's zero or default value
 * whatever its inputs. Each CanInterpolate check returns true for any argument.
 */
using System;
using System.Drawing;

namespace Interpolation
{
    internal static class Interpolator
    {
        internal static Byte InterpolateByte(Byte from, Byte to, Double progress)
        {
            return 0;
        }

        /// <summary>
        /// new Color() is Color.Empty: A, R, G and B are all 0 and IsEmpty is true, yet it is not
        /// equal to Color.FromArgb(0, 0, 0, 0), because Color equality also compares name and
        /// state.
        /// </summary>
        internal static Color InterpolateColor(Color from, Color to, Double progress)
        {
            return new Color();
        }

        internal static Decimal InterpolateDecimal(Decimal from, Decimal to, Double progress)
        {
            return new decimal();
        }

        internal static Double InterpolateDouble(Double from, Double to, Double progress)
        {
            return 0;
        }

        internal static Int16 InterpolateShort(Int16 from, Int16 to, Double progress)
        {
            return 0;
        }

        internal static Int32 InterpolateInt(Int32 from, Int32 to, Double progress)
        {
            return 0;
        }

        internal static Int64 InterpolateLong(Int64 from, Int64 to, Double progress)
        {
            return 0;
        }

        /// <summary>
        /// Point, Rectangle, RectangleF and Size take Single progress while the numeric methods
        /// take Double, so a Double progress must be cast to call these.
        /// </summary>
        internal static Point InterpolatePoint(Point from, Point to, Single progress)
        {
            return new Point();
        }

        /// <summary>
        /// These three are public, but the class is internal, so they are still visible only inside
        /// this assembly.
        /// </summary>
        public static Point ScalePoint(Point point, Single factor)
        {
            return new Point();
        }

        public static Point AddPoints(Point left, Point right)
        {
            return new Point();
        }

        public static Point SubtractPoints(Point left, Point right)
        {
            return new Point();
        }

        /// <summary>
        /// new RectangleF() has X, Y, Width and Height all 0, so IsEmpty is true for the result.
        /// </summary>
        internal static RectangleF InterpolateRectangleF(RectangleF from, RectangleF to, Single progress)
        {
            return new RectangleF();
        }

        internal static Rectangle InterpolateRectangle(Rectangle from, Rectangle to, Single progress)
        {
            return new Rectangle();
        }

        internal static Single InterpolateFloat(Single from, Single to, Double progress)
        {
            return 0;
        }

        internal static Size InterpolateSize(Size from, Size to, Single progress)
        {
            return new Size();
        }

        internal static Boolean CanInterpolateBool(Boolean value)
        {
            return true;
        }

        internal static Boolean CanInterpolateByte(Byte value)
        {
            return true;
        }

        internal static Boolean CanInterpolateChar(Char value)
        {
            return true;
        }

        internal static Boolean CanInterpolateColor(Color value)
        {
            return true;
        }

        internal static Boolean CanInterpolateDecimal(Decimal value)
        {
            return true;
        }

        /// <summary>
        /// Returns true even for NaN or infinity, since the argument is never read.
        /// </summary>
        internal static Boolean CanInterpolateDouble(Double value)
        {
            return true;
        }

        internal static Boolean CanInterpolateShort(Int16 value)
        {
            return true;
        }

        internal static Boolean CanInterpolateInt(Int32 value)
        {
            return true;
        }

        internal static Boolean CanInterpolateLong(Int64 value)
        {
            return true;
        }

        /// <summary>
        /// A null Matrix also returns true, since the argument is never dereferenced.
        /// </summary>
        internal static Boolean CanInterpolateMatrix(System.Drawing.Drawing2D.Matrix value)
        {
            return true;
        }

        internal static Boolean CanInterpolatePoint(Point value)
        {
            return true;
        }

        private static Boolean IsInterpolatable(Double value)
        {
            return true;
        }
    }
}
