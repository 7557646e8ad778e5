/*
 * Captures a panel from the screen to check how it paints its own lightweight elements and its
 * nine-slice background. A real click is routed to the element under the pointer. Resizing the
 * panel moves and stretches its anchored child controls by the size change.
 */
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using Xunit;

namespace SkinControls.Tests
{
    public class PanelTests
    {
        [Fact]
        public void PanelDrawsElementsOnANineSliceBackgroundAndRoutesClicks()
        {
            // The background is a 300×200 bitmap with a 5-pixel red frame around a blue centre.
            // Its frame must survive scaling to the panel's 200×150.
            var background = new Bitmap(300, 200);
            using (var g = Graphics.FromImage(background))
            {
                g.Clear(Color.Red);
                g.FillRectangle(Brushes.Blue, 5, 5, 290, 190);
            }
            // A partition of 5 on every side keeps the 5-pixel frame unscaled and stretches only
            // the middle, so edge pixels stay red.
            var panel = new DSkinNewPanel { Size = new Size(200, 150), BackgroundImage = background, SudokuPartitionWidth = new Padding(5) };
            var first = new DuiBaseControl { Location = new Point(10, 10), Size = new Size(40, 40), BackColor = Color.Lime };
            var second = new DuiBaseControl { Location = new Point(100, 60), Size = new Size(50, 50) };
            second.Paint += (sender, e) => e.Graphics.FillRectangle(Brushes.Yellow, 0, 0, 50, 50);
            panel.DUIControls.Add(first);
            panel.DUIControls.Add(second);
            object source = null;
            int firstClicks = 0, ticks = 0;
            first.MouseDown += (sender, e) => firstClicks++;
            second.MouseDown += (sender, e) => source = e.OriginalSource;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) => ticks++;

            using (var form = Ui.Show(panel))
            {
                timer.Start();
                using (var shot = Ui.Capture(panel))
                {
                    Assert.Equal(Color.Lime.ToArgb(), shot.GetPixel(20, 20).ToArgb());
                    Assert.Equal(Color.Yellow.ToArgb(), shot.GetPixel(125, 85).ToArgb());
                    Assert.Equal(Color.Blue.ToArgb(), shot.GetPixel(80, 120).ToArgb());
                    // The pixel (2, 75) lies in the left edge strip and (197, 147) in the
                    // bottom-right corner, both inside the 5-pixel frame.
                    Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(2, 75).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(197, 147).ToArgb());
                }
                // The point (125, 85) falls inside the second element, which covers 100–150 by
                // 60–110, and misses the first, which covers 10–50.
                Ui.Click(panel, new Point(125, 85));
                Assert.Same(second, source);
                Assert.Equal(0, firstClicks);
                // The 50 ms timer must keep ticking while the panel paints and handles the click,
                // so the message loop is never held up.
                Assert.True(ticks > 2, "the timer ticked " + ticks + " times");
                timer.Dispose();
            }
        }

        [Fact]
        public void PanelKeepsTheMarginsOfAnchoredChildren()
        {
            var panel = new DSkinNewPanel { Size = new Size(320, 220) };
            var right = new Button { Bounds = new Rectangle(260, 20, 50, 40), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right };
            var bottom = new Button { Bounds = new Rectangle(10, 150, 100, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            panel.Controls.Add(right);
            panel.Controls.Add(bottom);
            using (var form = Ui.Show(panel))
            {
                // The panel grows by 20 in each direction. The right button keeps its right and
                // bottom margins, so x goes 260→280 and height 40→60. The bottom button keeps its
                // bottom and right margins, so y goes 150→170 and width 100→120.
                panel.Size = new Size(340, 240);
                Ui.Pump();
                Assert.Equal(new Rectangle(280, 20, 50, 60), right.Bounds);
                Assert.Equal(new Rectangle(10, 170, 120, 30), bottom.Bounds);
            }
        }
    }
}
