/*
 * Base for one chart series. The chart asks a series for its point count, its value range over a
 * window of points, its tip text and its colour, and tells it to paint a window of points scaled
 * between a minimum and a maximum.
 */
using DSkin;
using DSkin.Controls;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DSkin.DirectUI
{
    public abstract class ChartData
    {
        public string Name
        {
            get;
            set;
        }

        public IChart Chart
        {
            get;
            set;
        }

        public abstract Color GetColor
        {
            get;
        }

        /// <summary>
        /// Both subclasses here lay out from Chart.Bounds rather than the rectangle argument and
        /// append what they draw to the chart's ChartInfos.
        /// </summary>
        public abstract void Paint(Graphics graphics, int startIndex, int length, Rectangle rectangle, double maxValue, double minValue);

        public abstract void PaintBackground(Graphics graphics, int startIndex, int length, Rectangle rectangle, double maxValue, double minValue);

        public abstract string GetTipString(int index);

        public abstract double GetMaxValue(int startIndex, int length);

        public abstract double GetMinValue(int startIndex, int length);

        public abstract int DataCount { get; }
    }
}
