using DSkin;
using DSkin.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace DSkin.DirectUI
{
    /// <summary>
    /// Bar series: one column per value, laid out beside the other bar series in the same chart.
    /// </summary>
    public class ChartBarData : ChartData
    {
        private List<double> data;
        private DSkinBrush fillBrush;

        public ChartBarData()
        {
            this.data = new List<double>();
        }

        public List<double> Data
        {
            get { return this.data; }
        }

        public Color Color
        {
            get;
            set;
        }

        public override Color GetColor
        {
            get { return Color; }
        }

        public DSkinBrush FillBrush
        {
            get { return this.fillBrush; }
            set { this.fillBrush = value; }
        }

        public bool StackStyle
        {
            get;
            set;
        }

        public override int DataCount
        {
            get { return Data.Count; }
        }


        /// <summary>
        /// The line series switches to its alternative vertical formula when the chart's maxValue
        /// equals double.MaxValue.
        /// </summary>
        public override double GetMaxValue(int startIndex, int length)
        {
            return double.MaxValue;
        }

        public override double GetMinValue(int startIndex, int length)
        {
            return double.MinValue;
        }

        public override string GetTipString(int index)
        {
            return "";
        }


        public override void Paint(Graphics graphics, int startIndex, int length, Rectangle rectangle, double maxValue, double minValue)
        {
            Rectangle bounds = this.Chart.Bounds;
            // Index and Count are counted among bar series only, so Index is this series' position
            // among the bars, not in Chart.Datas.
            var array = (from a in this.Chart.Datas
                         where a is ChartBarData
                         select a).Select((a, b) => new
                         {
                             Data = a as ChartBarData,
                             Index = b,
                             Count = Chart.Datas.Count((x) => x is ChartBarData)
                         }).ToArray().FirstOrDefault(c => c.Data == this);
            // Null when this series is not in Chart.Datas; then nothing is painted or registered.
            if (array != null)
            {
                // Only the visible window of values, from startIndex for length items, is laid
                // out.
                var array2 = (from x in array.Data.Data.Skip(startIndex).Take(length)
                              select new
                              {
                                  Value = x,
                                  Rect = new Rectangle(bounds.X + (bounds.Width - 2) * (startIndex + 1) / (this.Chart.Datas.Count + 1) + 1, bounds.Y, 1, bounds.Height)
                              }).Select((p, values) => new
                              {
                                  Data = p.Value,
                                  Rect = new Rectangle(p.Rect.X + p.Rect.Width * array.Index - p.Rect.Width * (array.Count - 1) / 2, bounds.Y - (int)(p.Value * bounds.Height) / (int)(maxValue - minValue), p.Rect.Width - 1, p.Rect.Height)
                              }).ToArray();
                var array3 = (from u in array2
                              select new ChartInfos
                              {
                                  Data = u.Data,
                                  Rect = (Rectangle?)u.Rect
                              }).ToArray();
                // Hit areas are appended on every paint, one per visible value, in value order.
                this.Chart.ChartInfos.AddRange(array3);
                if (this.FillBrush != null)
                {
                    // The path delegate captures the rectangles of this paint, so the fill matches
                    // the current window.
                    this.FillBrush.GetSkinPath = delegate
                    {
                        GraphicsPath graphicsPath = new GraphicsPath();
                        graphicsPath.AddRectangles((from k in array2
                                                    select k.Rect).ToArray());
                        return graphicsPath;
                    };
                    this.FillBrush.Paint(graphics, this.Chart.Bounds);
                }
            }
        }

        public override void PaintBackground(Graphics graphics, int startIndex, int length, Rectangle rectangle, double maxValue, double minValue)
        {
        }
    }
}
