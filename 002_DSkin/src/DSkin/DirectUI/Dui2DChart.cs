/*
 * Draws a chart of data series over a Y range inside the padded bounds. OnPaint works out the
 * range from MaxValue and MinValue, or from the visible points of the series, then draws the scale
 * labels, grid, X labels and axes, and asks each series to paint its background and then itself.
 * ChartInfos is cleared just before the series paint; PaintHover then looks up the rectangle under
 * the recorded pointer x to draw the hover line and tip. ScrollValue and HorizontalScaling
 * together choose which points are visible. Both clamp, and any data change clamps the scroll
 * value again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.Controls;

namespace DSkin.DirectUI
{
    /// <summary>
    /// A 2-D chart element: X axis labels, one slot for each visible point; series drawn over a Y
    /// range with its scale and grid; a hover line with the value's tip; the mouse wheel scrolls
    /// through the points, or with Ctrl zooms.
    /// </summary>
    public class Dui2DChart : DuiBaseControl, IChart
    {
        /// <summary>
        /// Adding a series sets its Chart to this chart and raises DataChanged. Removing a series
        /// raises DataRemoved and redraws.
        /// </summary>
        private readonly Collection<ChartData> data = new Collection<ChartData>();
        /// <summary>
        /// Cleared at the start of the series pass in OnPaint and read by PaintHover in the same
        /// paint, so its contents reflect only the last paint.
        /// </summary>
        private readonly List<ChartInfos> chartInfos = new List<ChartInfos>();
        /// <summary>
        /// Kept at 1 or more; VisibleCount divides the label count by it.
        /// </summary>
        private float horizontalScaling = 1;
        /// <summary>
        /// Stored as a float, but OnPaint truncates it to the index of the first visible point.
        /// </summary>
        private float scrollValue;
        /// <summary>
        /// The pointer's x in element coordinates, or -1 when the pointer is outside the plot
        /// bounds or has left the element.
        /// </summary>
        private int hoverX = -1;

        public Dui2DChart()
        {
            // The 50-pixel left padding leaves room for the Y labels, which are drawn
            // right-aligned in the strip left of the plot. The 30-pixel bottom padding holds the X
            // labels drawn 4 pixels under it.
            Padding = new Padding(50, 30, 10, 30);
            XAxisColor = Color.Black;
            YAxisColor = Color.Black;
            SmoothingMode = SmoothingMode.AntiAlias;
            CanScroll = true;
            // One step gives only two Y labels, the minimum at the bottom and the maximum at the
            // top.
            YAxisScaleCount = 1;
            HoverSelectLineColor = Color.FromArgb(50, 0, 0, 0);
            HoverSelectTipBackColor = Color.FromArgb(100, 0, 0, 0);
            HoverSelectTipColor = Color.White;
            GridShowMode = GridLineShowModes.None;
            GridColor = Color.Silver;
            ScrollLineColor = Color.Red;
            MouseHoverShowTip = true;
            TipDecimals = 2;
            data.ItemAdded += (sender, e) =>
            {
                e.Item.Chart = this;
                OnDataChanged(e);
            };
            data.ItemRemoved += (sender, e) =>
            {
                if (DataRemoved != null)
                    DataRemoved(this, e);
                Invalidate();
            };
        }

        /// <summary>
        /// Raised when a series is added, and when the data is updated.
        /// </summary>
        public event EventHandler<CollectionEventArgs<ChartData>> DataChanged;

        public event EventHandler<CollectionEventArgs<ChartData>> DataRemoved;

        public Collection<ChartData> Data
        {
            get { return data; }
        }

        public string[] XAxis { get; set; }

        public double? MaxValue { get; set; }

        public double? MinValue { get; set; }

        public int YAxisScaleCount { get; set; }

        public Padding Padding { get; set; }

        public Color XAxisColor { get; set; }

        public Color YAxisColor { get; set; }

        /// <summary>
        /// The fill of the plot area.
        /// </summary>
        public DSkinBrush FillBrush { get; set; }

        public SmoothingMode SmoothingMode { get; set; }

        public TextRenderingHint TextRenderMode { get; set; }

        public GridLineShowModes GridShowMode { get; set; }

        public Color GridColor { get; set; }

        public Color HoverSelectLineColor { get; set; }

        public Color HoverSelectTipBackColor { get; set; }

        public Color HoverSelectTipColor { get; set; }

        public bool MouseHoverShowTip { get; set; }

        public Color ScrollLineColor { get; set; }

        public bool CanScroll { get; set; }

        /// <summary>
        /// How many times the points are spread: 2 shows half of the labels' count of points.
        /// </summary>
        public float HorizontalScaling
        {
            get { return horizontalScaling; }
            set
            {
                // Values below 1 become 1, so zooming out never shows more slots than there are
                // labels. Assigning ScrollValue again clamps the scroll position to the new
                // visible count; for example, 10 labels at scaling 2 give 5 visible points.
                horizontalScaling = Math.Max(1, value);
                ScrollValue = scrollValue;
                Invalidate();
            }
        }

        /// <summary>
        /// The index of the first visible point.
        /// </summary>
        public float ScrollValue
        {
            get { return scrollValue; }
            set
            {
                // Max is applied after Min, so when there are fewer points than slots the negative
                // upper bound yields 0. Example: 20 points and 10 visible allow values from 0 to
                // 10.
                scrollValue = Math.Max(0, Math.Min(value, TotalCount - VisibleCount));
                Invalidate();
            }
        }

        /// <summary>
        /// The number of points of the longest series.
        /// </summary>
        public int TotalCount
        {
            // Series may differ in length; the longest one sets the scroll range.
            get { return data.Count == 0 ? 0 : data.Max(series => series.DataCount); }
        }

        public int TipDecimals { get; set; }

        /// <summary>
        /// The text of the tip under the pointer; null when none shows.
        /// </summary>
        public string TipText { get; private set; }

        private int VisibleCount
        {
            // Example: 10 labels at scaling 3 give 3, since 10 / 3 is truncated. The result is at
            // least 1 whenever an array is set, even an empty one, and 0 when XAxis is null.
            get { return XAxis == null ? 0 : Math.Max(1, (int)(XAxis.Length / horizontalScaling)); }
        }

        #region IChart

        public Rectangle Bounds
        {
            get
            {
                Padding padding = Padding;
                // The width and height drop to 0 rather than going negative when the element is
                // smaller than its padding.
                return new Rectangle(padding.Left, padding.Top, Math.Max(0, Width - padding.Horizontal), Math.Max(0, Height - padding.Vertical));
            }
        }

        IList<ChartData> IChart.Datas
        {
            get { return data; }
        }

        public List<ChartInfos> ChartInfos
        {
            get { return chartInfos; }
        }

        public int ItemWidth
        {
            // Half of one of VisibleCount + 1 equal gaps, and at least 1. For example, a width of
            // 400 with 7 visible points gives 400 / 8 / 2 = 25.
            get { return Math.Max(1, Bounds.Width / (VisibleCount + 1) / 2); }
        }

        #endregion

        public void UpdateData()
        {
            // Passes null, so DataChanged handlers must allow for null event data.
            OnDataChanged(null);
        }

        private void OnDataChanged(CollectionEventArgs<ChartData> e)
        {
            // Clamps the scroll position to the new point count before any handler runs.
            ScrollValue = scrollValue;
            if (DataChanged != null)
                DataChanged(this, e);
            Invalidate();
        }

        /// <summary>
        /// The x of the centre of a slot of the plot.
        /// </summary>
        private int SlotX(int slot, int count)
        {
            Rectangle bounds = Bounds;
            // Splits the width, less 2 pixels, into count + 1 gaps, so slots sit between the edges
            // and never on them. Example: bounds at x 50 with width 402 and 3 slots put slot 0 at
            // 50 + 400 * 1 / 4 + 1 = 151, and slot 2 at 351.
            return bounds.X + (bounds.Width - 2) * (slot + 1) / (count + 1) + 1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode;
            g.TextRenderingHint = TextRenderMode;
            Rectangle bounds = Bounds;
            int start = (int)scrollValue;
            int length = VisibleCount;
            // Without MaxValue, the top is the largest value among the visible points of all
            // series, or 1 when there are none.
            double max = MaxValue ?? (data.Count == 0 ? 1 : data.Max(series => series.GetMaxValue(start, length)));
            // Without MinValue, the bottom is never above 0, so positive data is plotted up from a
            // zero baseline.
            double min = MinValue ?? Math.Min(0, data.Count == 0 ? 0 : data.Min(series => series.GetMinValue(start, length)));
            // Keeps the range positive, which the scaling and label steps rely on. For example,
            // all values 0 with no bounds set give min 0 and max 1.
            if (max <= min)
                max = min + 1;
            if (FillBrush != null)
                FillBrush.Paint(g, bounds);

            int scales = Math.Max(1, YAxisScaleCount);
            using (Pen grid = new Pen(GridColor))
            using (SolidBrush yText = new SolidBrush(YAxisColor))
            using (SolidBrush xText = new SolidBrush(XAxisColor))
            using (StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center })
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center })
            {
                for (int k = 0; k <= scales; k++)
                {
                    int y = bounds.Bottom - bounds.Height * k / scales;
                    // No grid line is drawn at k = 0 because the X axis is drawn there.
                    if (k > 0 && (GridShowMode == GridLineShowModes.All || GridShowMode == GridLineShowModes.Horizontal))
                        g.DrawLine(grid, bounds.Left, y, bounds.Right, y);
                    // TipDecimals formats these labels as well as the hover tip.
                    string label = (min + (max - min) * k / scales).ToString("F" + TipDecimals);
                    // Each label is right-aligned in the strip from 0 to 4 pixels left of the
                    // plot, 20 pixels tall and centred on its line.
                    g.DrawString(label, Font, yText, new RectangleF(0, y - 10, bounds.Left - 4, 20), right);
                }
                for (int i = 0; XAxis != null && i < length; i++)
                {
                    int x = SlotX(i, length);
                    if (GridShowMode == GridLineShowModes.All || GridShowMode == GridLineShowModes.Vertical)
                        g.DrawLine(grid, x, bounds.Top, x, bounds.Bottom);
                    // With an empty label array VisibleCount is still 1, so this guard leaves that
                    // single slot unlabelled.
                    if (i < XAxis.Length)
                        g.DrawString(XAxis[i], Font, xText, new RectangleF(x - 40, bounds.Bottom + 4, 80, 20), center);
                }
            }
            // The axes are drawn after the grid, so they lie over the grid lines.
            using (Pen xAxis = new Pen(XAxisColor))
                g.DrawLine(xAxis, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
            using (Pen yAxis = new Pen(YAxisColor))
                g.DrawLine(yAxis, bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);

            // Cleared before the series paint, so the hover lookup sees only this paint's
            // rectangles.
            chartInfos.Clear();
            // All backgrounds are painted before any series itself, so no series' background
            // covers another series.
            foreach (ChartData series in data)
                series.PaintBackground(g, start, length, bounds, max, min);
            foreach (ChartData series in data)
                series.Paint(g, start, length, bounds, max, min);

            // The scroll line and hover are drawn after the series so they appear on top.
            // base.OnPaint comes last, so Paint handlers draw over the whole chart.
            PaintScrollLine(g, bounds, start, length);
            PaintHover(g, bounds);
            base.OnPaint(e);
        }

        /// <summary>
        /// When not all points are visible, a line under the plot shows which part is.
        /// </summary>
        private void PaintScrollLine(Graphics g, Rectangle bounds, int start, int length)
        {
            int total = TotalCount;
            // Nothing is drawn when scrolling is off, or when all the points fit in the visible
            // slots.
            if (!CanScroll || total <= length || total == 0)
                return;
            using (Pen pen = new Pen(ScrollLineColor, 2))
            {
                // Example: 40 points with 10 visible from index 15 on a 400-pixel plot draw the
                // line from 150 to 250 pixels right of the plot's left edge.
                int left = bounds.Left + bounds.Width * start / total;
                int right = bounds.Left + bounds.Width * Math.Min(total, start + length) / total;
                g.DrawLine(pen, left, bounds.Bottom - 1, right, bounds.Bottom - 1);
            }
        }

        private void PaintHover(Graphics g, Rectangle bounds)
        {
            // Reset on every paint so TipText describes only what the last paint showed.
            TipText = null;
            if (hoverX < 0 || !MouseHoverShowTip)
                return;
            // Takes the first rectangle that spans the pointer's x; the pointer's y is not
            // checked.
            ChartInfos info = chartInfos.FirstOrDefault(c => c.Rect.HasValue && c.Rect.Value.Left <= hoverX && hoverX < c.Rect.Value.Right);
            if (info == null)
                return;
            Rectangle rect = info.Rect.Value;
            // The line goes through the centre of the hit rectangle, not through the pointer.
            int x = rect.Left + rect.Width / 2;
            using (Pen line = new Pen(HoverSelectLineColor))
                g.DrawLine(line, x, bounds.Top, x, bounds.Bottom);
            TipText = info.Data.ToString("F" + TipDecimals);
            SizeF size = g.MeasureString(TipText, Font);
            // The tip sits 4 pixels right of the line, moved left when needed so it ends 4 pixels
            // inside the plot's right edge.
            RectangleF tip = new RectangleF(Math.Min(x + 4, bounds.Right - size.Width - 4), bounds.Top + 4, size.Width + 4, size.Height + 4);
            using (SolidBrush back = new SolidBrush(HoverSelectTipBackColor))
                g.FillRectangle(back, tip);
            using (SolidBrush text = new SolidBrush(HoverSelectTipColor))
                g.DrawString(TipText, Font, text, tip.X + 2, tip.Y + 2);
        }

        protected override void OnMouseMove(DuiMouseEventArgs e)
        {
            // Outside the plot bounds the hover is cleared; every move redraws so the line follows
            // the pointer.
            hoverX = Bounds.Contains(e.Location) ? e.X : -1;
            Invalidate();
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hoverX = -1;
            Invalidate();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// The wheel scrolls by a point, or with Ctrl zooms in and out.
        /// </summary>
        protected override void OnMouseWheel(DuiMouseEventArgs e)
        {
            if (CanScroll)
            {
                // ModifierKeys reads the keyboard when the wheel event arrives. Ctrl with the
                // wheel turned up multiplies the scaling by 1.25, showing fewer points; turned
                // down it divides. For example, 1 becomes 1.25, then 1.5625, and the setter stops
                // at 1 going down.
                if ((Control.ModifierKeys & Keys.Control) != 0)
                    HorizontalScaling = e.Delta > 0 ? horizontalScaling * 1.25f : horizontalScaling / 1.25f;
                else
                    ScrollValue = scrollValue - Math.Sign(e.Delta);
                // Marking the event handled stops it from going on to parent elements.
                e.Handled = true;
            }
            base.OnMouseWheel(e);
        }
    }
}
