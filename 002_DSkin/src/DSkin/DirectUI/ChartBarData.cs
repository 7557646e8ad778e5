/*
 * Draws one bar series of a chart as vertical bars and records each drawn bar with the chart.
 * Paint finds this object among the chart's bar series by reference, so Chart, its Datas list and
 * its Bounds must be set before painting. The series' position among the bar series and the number
 * of bar series decide which part of each point's slot its bars fill. Each bar's value and
 * rectangle go into the chart's ChartInfos. When a FillBrush is set, its path is rebuilt from the
 * bar rectangles and it is painted. GetMaxValue and GetMinValue give the value range of a window
 * for scaling.
 */
using DSkin;
using DSkin.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace DSkin.DirectUI
{
    public class ChartBarData : ChartData
    {
        /// <summary>
        /// Raw values, one per point, handed out through Data so callers fill the list in place.
        /// </summary>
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
        /// The range of the visible window; 0..0 for an empty one.
        /// </summary>
        public override double GetMaxValue(int startIndex, int length)
        {
            // Skip and Take stop at the end of the list, so a window past the end comes out empty
            // instead of throwing.
            return this.Data.Skip(startIndex).Take(length).DefaultIfEmpty().Max();
        }

        public override double GetMinValue(int startIndex, int length)
        {
            return this.Data.Skip(startIndex).Take(length).DefaultIfEmpty().Min();
        }

        public override string GetTipString(int index)
        {
            // index addresses the whole Data list, not the visible window, and an index outside it
            // throws from the List indexer.
            return this.data[index].ToString("F" + Chart.TipDecimals);
        }


        public override void Paint(Graphics graphics, int startIndex, int length, Rectangle rectangle, double maxValue, double minValue)
        {
            Rectangle bounds = this.Chart.Bounds;
            // Index is the position among bar series only, and Count is how many bar series the
            // chart holds. If this object is not in Chart.Datas, series is null and nothing is
            // drawn or recorded.
            var series = (from a in this.Chart.Datas
                         where a is ChartBarData
                         select a).Select((a, b) => new
                         {
                             Data = a as ChartBarData,
                             Index = b,
                             Count = Chart.Datas.Count((x) => x is ChartBarData)
                         }).ToArray().FirstOrDefault(c => c.Data == this);
            if (series != null)
            {
                // Only the visible window of values, from startIndex for length items, is laid
                // out.
                // Each value stands in its point's slot: the slot's width is shared by the bar
                // series side by side, and a bar rises from the bottom to its value.
                int slotWidth = Math.Max(series.Count + 1, (bounds.Width - 2) / (length + 1));
                // Example: Width 102, length 3 and two bar series give slotWidth max(3, 100 / 4) =
                // 25 and barWidth 25 / 3 = 8.
                int barWidth = slotWidth / (series.Count + 1);
                // Each point's group of bars is centred on the point's x: with the numbers above,
                // the first point's centre is X + 26 and its group starts at X + 26 - 8 = X + 18,
                // so series 0 spans X + 18 to X + 25 and series 1 spans X + 26 to X + 33. The top
                // is Bottom minus (value - minValue) * Height / (maxValue - minValue). With Height
                // 100, min 0, max 50 and value 20, the top is 40 px above the bottom.
                var bars = series.Data.Data.Skip(startIndex).Take(length).Select((x, i) => new
                              {
                                  Value = x,
                                  Rect = new Rectangle(bounds.X + (bounds.Width - 2) * (i + 1) / (length + 1) + 1 - barWidth * series.Count / 2, bounds.Y, barWidth, bounds.Height)
                              }).Select((p, index) => new
                              {
                                  Data = p.Value,
                                  Rect = Rectangle.FromLTRB(p.Rect.X + p.Rect.Width * series.Index, bounds.Bottom - (int)((p.Value - minValue) * bounds.Height / (maxValue - minValue)), p.Rect.X + p.Rect.Width * (series.Index + 1) - 1, bounds.Bottom)
                              }).ToArray();
                var infos = (from u in bars
                              select new ChartInfos
                              {
                                  Data = u.Data,
                                  Rect = (Rectangle?)u.Rect
                              }).ToArray();
                // These entries are appended, not replacing what is already in ChartInfos, so
                // other series' entries from the same paint stay alongside them.
                this.Chart.ChartInfos.AddRange(infos);
                if (this.FillBrush != null)
                {
                    // The delegate captures this paint's bars, so the brush fills exactly the
                    // rectangles computed just above.
                    this.FillBrush.GetSkinPath = delegate
                    {
                        GraphicsPath graphicsPath = new GraphicsPath();
                        graphicsPath.AddRectangles((from k in bars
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
