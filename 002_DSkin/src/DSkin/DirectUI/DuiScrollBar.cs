/*
 * Keeps a value clamped to a minimum and maximum and raises ValueChanged only when the value
 * actually changes. The thumb's rectangle is worked out again from value, range, page size and
 * height each time it is painted or hit-tested. A press either pages by LargeChange or, when it
 * lands on the thumb, starts a drag. Mouse moves during a drag map the thumb's top back to a
 * value, and mouse up ends the drag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    /// <summary>
    /// A vertical scroll bar element: a track and a thumb whose size shows the page; a click on the
    /// track moves a page, dragging the thumb moves with it.
    /// </summary>
    public class DuiScrollBar : DuiBaseControl
    {
        private int minValue;
        private int maxValue = 100;
        private int value;
        private int largeChange = 10;
        /// <summary>
        /// Distance from the thumb's top to the point where the drag began; -1 means no drag is in
        /// progress.
        /// </summary>
        private int dragOffset = -1;

        public DuiScrollBar()
        {
            Size = new Size(12, 100);
            BackColor = Color.FromArgb(240, 240, 240);
            ThumbColor = Color.FromArgb(192, 192, 192);
        }

        public event EventHandler ValueChanged;

        public Color ThumbColor { get; set; }

        public int MinValue
        {
            get { return minValue; }
            set
            {
                minValue = value;
                // Setting the value again re-clamps it into the new range, and raises ValueChanged
                // if that moves it.
                Value = this.value;
            }
        }

        public int MaxValue
        {
            get { return maxValue; }
            set
            {
                maxValue = value;
                Value = this.value;
            }
        }

        /// <summary>
        /// The size of a page: what a click on the track moves, and what the thumb shows.
        /// </summary>
        public int LargeChange
        {
            get { return largeChange; }
            set
            {
                largeChange = Math.Max(1, value);
                Invalidate();
            }
        }

        public int Value
        {
            get { return value; }
            set
            {
                // The upper bound is at least minValue, so a maximum below the minimum pins the
                // value to the minimum.
                int clamped = Math.Max(minValue, Math.Min(value, Math.Max(minValue, maxValue)));
                if (clamped == this.value)
                    return;
                this.value = clamped;
                Invalidate();
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        private Rectangle ThumbBounds
        {
            get
            {
                int range = Math.Max(0, maxValue - minValue);
                // The thumb is a page's share of the track, at least 10 pixels: with Height 100,
                // range 90 and page 10, it is 100*10/100 = 10.
                int thumb = Math.Max(10, Height * largeChange / (range + largeChange));
                // With those numbers and value 45 (minimum 0), top = 90*45/90 = 45.
                int top = range == 0 ? 0 : (Height - thumb) * (value - minValue) / range;
                return new Rectangle(1, top, Width - 2, thumb);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(ThumbColor))
                e.Graphics.FillRectangle(brush, ThumbBounds);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(DuiMouseEventArgs e)
        {
            Rectangle thumb = ThumbBounds;
            if (thumb.Contains(e.Location))
                dragOffset = e.Y - thumb.Top;
            else
                Value += e.Y < thumb.Top ? -largeChange : largeChange;
            e.Handled = true;
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(DuiMouseEventArgs e)
        {
            if (dragOffset >= 0)
            {
                Rectangle thumb = ThumbBounds;
                int travel = Height - thumb.Height;
                if (travel > 0)
                    Value = minValue + (e.Y - dragOffset) * (maxValue - minValue) / travel;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(DuiMouseEventArgs e)
        {
            dragOffset = -1;
            base.OnMouseUp(e);
        }
    }
}
