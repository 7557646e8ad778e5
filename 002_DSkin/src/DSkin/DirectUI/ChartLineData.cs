/*
 * Draws one line series as a polyline across the chart's bounds. Paint finds this object among the
 * chart's line series by reference and places each point of the visible window in its own evenly
 * spaced slot. It keeps the screen points in DotPointList and records a hit column for each one in
 * the chart's ChartInfos. The Shape type inserts step corners between points. The Curve type with
 * a FillBrush first fills the area under the points and then strokes the line. GetMaxValue and
 * GetMinValue supply the range the chart passes back into Paint for scaling.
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
    public class ChartLineData : ChartData
    {
        private Color lineColor;
        private LineTypes lineType;
        private bool showPoint;
        private DSkinPen linePen;
        private DSkinBrush fillBrush;
        /// <summary>
        /// Screen points from the latest Paint, rebuilt on each call. The fill path delegate reads
        /// this field when the brush paints.
        /// </summary>
        private List<Point> DotPointList;
        private List<double> valueList;

        public ChartLineData()
        {
            this.valueList = new List<double>();
        }

        public override string GetTipString(int index)
        {
            double value = this.valueList[index];
            int tipDecimals = Chart.TipDecimals;
            return value.ToString(tipDecimals == 0 ? "F0" : ("F" + tipDecimals));
        }

        public bool ShowPoint
        {
            get { return this.showPoint; }
            set { this.showPoint = value; }
        }

        public override void PaintBackground(Graphics graphics, int startIndex, int length, Rectangle rectangle, double maxValue, double minValue)
        { }

        public override void Paint(Graphics g, int startIndex, int length, Rectangle rectangle, double maxValue, double minValue)
        {
            Rectangle bounds = this.Chart.Bounds;
            // If this object is not among Chart.Datas, series is null and nothing is drawn or
            // disposed.
            var series = (from c in Chart.Datas
                         where c is ChartLineData
                         select new
                         {
                             Data = c as ChartLineData,
                             Index = Chart.Datas.IndexOf(c),
                             Count = Chart.Datas.Count((x) => x is ChartLineData)
                         }).ToArray().FirstOrDefault(d => d.Data == this);
            if (series != null)
            {
                List<double> values = series.Data.Data.Skip(startIndex).Take(length).ToList();
                this.DotPointList = new List<Point>();
                // A non-empty LineColor wins over LinePen, and a new pen is created for every
                // paint and disposed at its end.
                Pen pen = (this.lineColor == Color.Empty) ? this.linePen : new DSkin.Controls.DSkinPen(lineColor);
                // With no pen, type None or an empty window, nothing is drawn or recorded, but the
                // pen is still disposed below.
                if (pen != null && this.lineType != LineTypes.None && values.Count > 0)
                {
                    // When maxValue equals minValue the scale is 0, so every point lands at
                    // bounds.Y + Height, the bottom edge.
                    double scale = (maxValue != minValue) ? ((double)bounds.Height / (maxValue - minValue)) : 0.0;
                    for (int i = 0; i < values.Count; i++)
                    {
                        double value = values[i];
                        // Points are spaced over length + 1 slots, one for each visible point.
                        // Width 102, three points, first value: 100 * 1 / 4 + 1 = 26 px from the left.
                        int pointX = bounds.X + (bounds.Width - 2) * (1 + i) / (length + 1) + 1;
                        // Example: Height 100, min 0, max 50 give a scale of 2, so value 20 sits
                        // at Y + 100 - 40 = Y + 60. When maxValue is double.MaxValue, no scale is
                        // used: the raw value offset is multiplied by Height - 4 and inset by 2
                        // px.
                        int pointY = bounds.Y + (maxValue != double.MaxValue ? ((int)(((double)bounds.Height - (value - minValue) * scale))) : (2 + (int)(((double)bounds.Height - 4.0) * (value - minValue))));
                        // The recorded column is 2 * ItemWidth wide, centred on the point's x, and
                        // spans the full chart height.
                        Chart.ChartInfos.Add(new ChartInfos
                        {
                            Data = value,
                            Rect = new Rectangle?(new Rectangle(pointX - Chart.ItemWidth, bounds.Y, Chart.ItemWidth * 2, bounds.Height))
                        });
                        // Shape makes steps: from the second point on, a corner at the new x and
                        // the previous y is added first. For example, (26,60) then (51,30) becomes
                        // (26,60), (51,60), (51,30).
                        if (this.lineType == LineTypes.Shape && this.DotPointList.Count > 0)
                        {
                            this.DotPointList.Add(new Point
                            {
                                X = pointX,
                                Y = this.DotPointList[this.DotPointList.Count - 1].Y
                            });
                        }
                        this.DotPointList.Add(new Point
                        {
                            X = pointX,
                            Y = pointY
                        });
                    }
                    bool drawOutline = true;
                    if (this.lineType == LineTypes.Curve && this.FillBrush != null)
                    {
                        drawOutline = false;
                        // The path follows the points, drops from the last point to the bottom
                        // edge, runs back along the bottom to below the first point and rises to
                        // it, enclosing the area under the line.
                        FillBrush.GetSkinPath = () =>
                        {
                            GraphicsPath graphicsPath = new GraphicsPath();
                            graphicsPath.AddLines(DotPointList.ToArray());
                            graphicsPath.AddLine(DotPointList[DotPointList.Count - 1], new Point(DotPointList[DotPointList.Count - 1].X, bounds.Y + bounds.Height));
                            graphicsPath.AddLine(new Point(DotPointList[DotPointList.Count - 1].X, bounds.Y + bounds.Height), new Point(DotPointList[0].X, bounds.Y + bounds.Height));
                            graphicsPath.AddLine(new Point(DotPointList[0].X, bounds.Y + bounds.Height), new Point(DotPointList[0].X, DotPointList[0].Y));
                            return graphicsPath;
                        };
                        FillBrush.Paint(g, this.Chart.Bounds);

                    }
                    // A line needs two points: a single point draws none.
                    if (drawOutline)
                    {
                        if (DotPointList.Count > 1)
                            g.DrawLines(pen, DotPointList.ToArray());
                    }
                    else if (DotPointList.Count > 2)
                    {
                        // When the area is filled, the stroke leaves out the final point, so the
                        // last segment is not drawn and two points or fewer draw no line at all.
                        g.DrawLines(pen, DotPointList.Take(DotPointList.Count - 1).ToArray());
                    }
                }
                if (pen != null)
                    pen.Dispose();
            }
        }

        public override double GetMaxValue(int startIndex, int length)
        {
            // Sorting in descending order and taking the first item gives the largest value; an
            // empty window yields 0, the default for double.
            return (from i in this.Data.Skip(startIndex).Take(length)
                    orderby i descending
                    select i).FirstOrDefault();
        }

        public override double GetMinValue(int startIndex, int length)
        {
            // Sorting in ascending order gives the smallest value; an empty window also yields 0
            // here.
            return (from i in this.Data.Skip(startIndex).Take(length)
                    orderby i
                    select i).FirstOrDefault();
        }

        public List<double> Data
        {
            get { return this.valueList; }
        }

        /// <summary>
        /// Color.Empty defers to LinePen when painting; this same value is what GetColor reports.
        /// </summary>
        public Color LineColor
        {
            get { return this.lineColor; }
            set { this.lineColor = value; }
        }

        public override int DataCount
        {
            get { return this.Data.Count; }
        }

        public LineTypes LineType
        {
            get { return this.lineType; }
            set { this.lineType = value; }
        }

        public override Color GetColor
        {
            get { return this.lineColor; }
        }

        public DSkinPen LinePen
        {
            get { return this.linePen; }
            set { this.linePen = value; }
        }

        public DSkinBrush FillBrush
        {
            get { return this.fillBrush; }
            set { this.fillBrush = value; }
        }
    }
}
