/*
 * Opens the skinned date-time picker with a real click and commits a choice with Return. It checks
 * that DateTime, Text, the drop-down and DateTimeChanged stay in step. Text is DateTime rendered
 * through Format.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using Xunit;

namespace SkinControls.Tests
{
    public class DatePickerTests
    {
        [Fact]
        public void PickerOpensOnClickAndTakesTheChoiceOnEnter()
        {
            // DateTime set before the picker is shown already fills Text, here with a
            // date-and-seconds layout.
            var picker = new DSkinNewDatetimePicker { Location = new Point(10, 10), DateTime = new DateTime(2024, 1, 2, 3, 4, 5) };
            Assert.Equal("2024-01-02 03:04:05", picker.Text);
            int changes = 0;
            picker.DateTimeChanged += (sender, e) => changes++;
            using (Ui.Show(picker))
            {
                Ui.Click(picker, new Point(5, 5));
                Assert.True(picker.ToolStripDropDown.Visible);
                var content = (DateTimeContent)((ToolStripControlHost)picker.ToolStripDropDown.Items[0]).Control;
                // The default ShowType shows two pickers in the drop-down content; Date mode, set
                // further down, leaves one.
                Assert.Equal(2, content.Controls.OfType<DateTimePicker>().Count(p => p.Visible));
                content.DateTime = new DateTime(2024, 3, 15, 10, 20, 30);
                // Return copies the content's value to the picker, raises DateTimeChanged once and
                // closes the drop-down.
                Ui.Keys("Return");
                Assert.Equal(1, changes);
                Assert.False(picker.ToolStripDropDown.Visible);
                Assert.Equal(new DateTime(2024, 3, 15, 10, 20, 30), picker.DateTime);
                Assert.Equal("2024-03-15 10:20:30", picker.Text);

                picker.ShowType = NewDatetimePickerShowType.Date;
                picker.Format = "yyyy-MM-dd";
                Ui.Click(picker, new Point(5, 5));
                Assert.Equal(1, content.Controls.OfType<DateTimePicker>().Count(p => p.Visible));
                Assert.Equal("2024-03-15", picker.Text);

                // Format only changes Text: under "HH:mm" DateTime still keeps its date and
                // seconds.
                picker.Format = "HH:mm";
                Assert.Equal(new DateTime(2024, 3, 15, 10, 20, 30), picker.DateTime);
                picker.Format = "yyyy-MM-dd";
                picker.DateTime = new DateTime(2025, 6, 7, 8, 9, 0);
                Assert.Equal("2025-06-07", picker.Text);
            }
        }
    }
}
