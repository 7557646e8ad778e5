using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;

namespace SkinControlsExample
{
    /// <summary>
    /// One form with the library's controls, filled as a user of the library would.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for clipboard,
        /// drag-and-drop and common dialogs.
        /// </summary>
        [STAThread]
        public static int Main()
        {
            // This must run before any control is created, or those controls keep the unthemed
            // look.
            Application.EnableVisualStyles();

            var panel = new DSkinNewPanel { Location = new Point(10, 10), Size = new Size(200, 120), BackColor = Color.LightSteelBlue };
            panel.DUIControls.Add(new DuiBaseControl { Location = new Point(20, 20), Size = new Size(80, 40), BackColor = Color.SeaGreen });

            var textBox = new DSkinNewTextBox { Location = new Point(10, 140), Size = new Size(200, 30), WaterText = "Type here", FocusHideWaterText = false };

            var picker = new DSkinNewDatetimePicker { Location = new Point(10, 180), DateTime = DateTime.Now };

            // The five XAxis labels pair up with the five values in each series.
            var chart = new DSkin2DChart { Location = new Point(230, 10), Size = new Size(400, 200), XAxis = new[] { "Mon", "Tue", "Wed", "Thu", "Fri" } };
            var line = new ChartLineData { LineColor = Color.Red, LineType = LineTypes.Line };
            line.Data.AddRange(new double[] { 3, 5, 2, 6, 4 });
            var bars = new ChartBarData { FillBrush = new DSkinBrush(Color.SteelBlue) };
            bars.Data.AddRange(new double[] { 1, 2, 3, 2, 1 });
            chart.Data.Add(line);
            chart.Data.Add(bars);
            // Both series are added before this call.
            chart.UpdateData();

            var browser = new DSkinMiniblink { Location = new Point(230, 220), Size = new Size(400, 150) };

            var form = new Form { Text = "Skin controls", ClientSize = new Size(640, 380) };
            form.Controls.AddRange(new Control[] { panel, textBox, picker, chart, browser });
            // Loading waits for Shown, when the form and the browser control on it have been
            // created.
            form.Shown += (sender, e) => browser.LoadHTML("<title>Example</title><p>Hello</p>");
            Application.Run(form);
            // Run returns only after the form closes.
            return 0;
        }
    }
}
