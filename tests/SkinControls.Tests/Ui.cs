/*
 * Every action ends by pumping the message loop so that the controls handle pending input and
 * paint before the caller asserts.
 */
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SkinControls.Tests
{
    /// <summary>
    /// Shows controls on a form of the X display and works them as a user would: with the mouse and
    /// keyboard of xdotool, and a capture of the screen.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Calls DoEvents about every 10 ms until the given time has passed, so timers, paints and
        /// input keep running on the test thread.
        /// </summary>
        public static void Pump(int milliseconds = 300)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static Form Show(params Control[] controls)
        {
            // A 420×320 client area at the screen origin holds all the test controls at their
            // given locations.
            var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(420, 320) };
            form.Controls.AddRange(controls);
            form.Show();
            form.Activate();
            // The 800 ms wait lets the window appear and paint before any click or capture.
            Pump(800);
            return form;
        }

        public static Bitmap Capture(Control control)
        {
            // CopyFromScreen copies what is on screen, so pending paints are pumped first.
            Pump();
            var bitmap = new Bitmap(control.Width, control.Height);
            using (var g = Graphics.FromImage(bitmap))
                g.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, control.Size);
            return bitmap;
        }

        static void Xdotool(string arguments)
        {
            // Waits for xdotool to finish before pumping, so the events it sent are already queued
            // for the form.
            using (var process = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
                process.WaitForExit();
            Pump();
        }

        public static void Click(Control control, Point point)
        {
            var screen = control.PointToScreen(point);
            Xdotool(string.Format("mousemove {0} {1} click 1", screen.X, screen.Y));
        }

        public static void Move(Control control, Point point)
        {
            var screen = control.PointToScreen(point);
            Xdotool(string.Format("mousemove {0} {1}", screen.X, screen.Y));
        }

        public static void Wheel(Control control, Point point, bool down)
        {
            var screen = control.PointToScreen(point);
            // X reports wheel down as button 5 and wheel up as button 4.
            Xdotool(string.Format("mousemove {0} {1} click {2}", screen.X, screen.Y, down ? 5 : 4));
        }

        public static void Type(string text)
        {
            Xdotool("type --delay 60 " + text);
        }

        public static void Keys(string keys)
        {
            // Takes space-separated key names such as "End Return" or "shift+Home" and presses
            // them in order.
            Xdotool("key --delay 60 " + keys);
        }
    }
}
