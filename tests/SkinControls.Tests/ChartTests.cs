/*
 * Draws DSkin2DChart controls on screen, captures them as bitmaps and checks pixel colors where
 * the axes, grid, lines and bars should fall. The nested Chart class exposes the inner Dui2DChart
 * so the test can read its tooltip text. Near tolerates a few pixels of drift when looking for a
 * line's color.
 */
using System;
using System.Drawing;
using System.Linq;
using DSkin.Controls;
using DSkin.DirectUI;
using Xunit;

namespace SkinControls.Tests
{
    public class ChartTests
    {
        class Chart : DSkin2DChart
        {
            public Dui2DChart Inner
            {
                get { return (Dui2DChart)DuiControl; }
            }
        }

        /// <summary>
        /// Scans the 5 by 5 square centred on x, y and returns true if any pixel matches; the
        /// centre must be at least 2 pixels from the bitmap's edge.
        /// </summary>
        static bool Near(Bitmap shot, int x, int y, Func<Color, bool> match)
        {
            for (int dx = -2; dx <= 2; dx++)
                for (int dy = -2; dy <= 2; dy++)
                    if (match(shot.GetPixel(x + dx, y + dy)))
                        return true;
            return false;
        }

        [Fact]
        public void ChartDrawsAxesGridLineAndBarsAndFollowsTheMouse()
        {
            var chart = new Chart
            {
                Location = new Point(0, 0),
                Size = new Size(400, 250),
                XAxis = new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" },
                MaxValue = 10,
                MinValue = 0,
                YAxisScaleCount = 2,
                GridShowMode = GridLineShowModes.All,
                GridColor = Color.Lime,
                SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None
            };
            var line = new ChartLineData { LineColor = Color.Red, LineType = LineTypes.Line };
            // The line holds the values 1 to 10 and the bars ten 2s, more values than the seven
            // axis slots, which leaves room to scroll.
            line.Data.AddRange(Enumerable.Range(1, 10).Select(v => (double)v));
            var bars = new ChartBarData { FillBrush = new DSkinBrush(Color.Blue) };
            bars.Data.AddRange(Enumerable.Repeat(2.0, 10));
            chart.Data.Add(line);
            chart.Data.Add(bars);
            chart.UpdateData();

            using (Ui.Show(chart))
            {
                // The plot spans x 50..390 and y 30..220; slot i of 7 is at x = 50 + 338 * (i + 1) / 8 + 1.
                using (var shot = Ui.Capture(chart))
                {
                    // The Y axis runs down x 50 and the X axis along y 220, both drawn in black.
                    Assert.Equal(Color.Black.ToArgb(), shot.GetPixel(50, 100).ToArgb());
                    Assert.Equal(Color.Black.ToArgb(), shot.GetPixel(200, 220).ToArgb());
                    // With MaxValue 10 and two scale steps, a grid line sits at value 5, y = 220 -
                    // 190 * 5 / 10 = 125; x 70 is clear of the line.
                    Assert.Equal(Color.Lime.ToArgb(), shot.GetPixel(70, 125).ToArgb());
                    // Slot 4 is at x = 50 + 338 * 5 / 8 + 1 = 262, and its value of 5 is drawn at
                    // y 125.
                    Assert.True(Near(shot, 262, 125, c => c.R > 200 && c.G < 80 && c.B < 80), "the line passes the 5th point");
                    // A bar of 2 reaches up to y = 220 - 190 * 2 / 10 = 182, so y 210 inside it is
                    // blue and y 175 above it is not.
                    Assert.Equal(Color.Blue.ToArgb(), shot.GetPixel(257, 210).ToArgb());
                    Assert.NotEqual(Color.Blue.ToArgb(), shot.GetPixel(257, 175).ToArgb());
                }

                Ui.Move(chart, new Point(262, 150));
                // Hovering over the fifth slot shows its value with two decimals.
                Assert.Equal("5.00", chart.Inner.TipText);

                using (var before = Ui.Capture(chart))
                {
                    Ui.Wheel(chart, new Point(200, 150), down: true);
                    // One wheel step down scrolls by one value, so slot 4 now shows 6, at y = 220
                    // - 190 * 6 / 10 = 106.
                    Assert.Equal(1f, chart.ScrollValue);
                    using (var after = Ui.Capture(chart))
                        Assert.True(Near(after, 262, 106, c => c.R > 200 && c.G < 80 && c.B < 80), "the 5th slot shows the 6th value");
                }
            }
        }

        [Fact]
        public void ChartDrawsTheSeriesAfterALineOfOnePoint()
        {
            var chart = new Chart { Location = new Point(0, 0), Size = new Size(400, 250), XAxis = new[] { "Mon", "Tue" }, MaxValue = 10, MinValue = 0 };
            var point = new ChartLineData { LineColor = Color.Red, LineType = LineTypes.Line };
            point.Data.Add(5);
            var curve = new ChartLineData { LineColor = Color.Red, LineType = LineTypes.Curve, FillBrush = new DSkinBrush(Color.Lime) };
            curve.Data.AddRange(new double[] { 3, 4 });
            var bars = new ChartBarData { FillBrush = new DSkinBrush(Color.Blue) };
            bars.Data.AddRange(new double[] { 2, 2 });
            chart.Data.Add(point);
            chart.Data.Add(curve);
            chart.Data.Add(bars);
            chart.UpdateData();

            using (Ui.Show(chart))
            using (var shot = Ui.Capture(chart))
            {
                // The slots are at x = 163 and 276; the bars of 2 reach from y 182 to 220.
                Assert.True(Near(shot, 163, 210, c => c.B > 150 && c.R < 50 && c.G < 50), "the bar is drawn");
                // At x 220, between the slots, y 200 lies under the curve running from 3 to 4, so
                // its lime fill shows there even though the one-point line was drawn first.
                Assert.Equal(Color.Lime.ToArgb(), shot.GetPixel(220, 200).ToArgb());
            }
        }
    }
}
