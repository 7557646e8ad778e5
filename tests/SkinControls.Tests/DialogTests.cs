/*
 * Runs two forms as a user sees them. A message box is closed by a real click on its Cancel button
 * while ShowDialog blocks. The trial notice's private fade timer and labels are read by reflection
 * to follow its opacity until the fade ends.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Display;
using Dialogs;
using DSkin.Controls;
using Xunit;

namespace SkinControls.Tests
{
    public class DialogTests
    {
        [Fact]
        public void MessageBoxShowsItsPartsAndClosesWithTheClickedButtonsResult()
        {
            var form = new MessageBoxForm { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
            form.MessageText = "Save the changes?";
            form.Icon = MessageBoxIcon.Question;
            var ok = new DSkinButton { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new DSkinButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            form.Buttons = new[] { ok, cancel };
            Rectangle client = Rectangle.Empty, message = Rectangle.Empty, okBounds = Rectangle.Empty, cancelBounds = Rectangle.Empty;
            // If the click never closes the dialog, this timer closes it after 20 seconds so
            // ShowDialog cannot block the run.
            var safety = new Timer { Interval = 20000 };
            safety.Tick += (sender, e) => form.Close();
            // BeginInvoke defers the work until the modal loop of ShowDialog is running, so the
            // click is handled by that loop.
            form.Shown += (sender, e) => form.BeginInvoke(new Action(() =>
            {
                safety.Start();
                Ui.Pump();
                client = form.ClientRectangle;
                message = form.MessageLabel.Bounds;
                okBounds = ok.Bounds;
                cancelBounds = cancel.Bounds;
                Ui.Click(cancel, new Point(10, 10));
            }));

            Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            safety.Dispose();
            Assert.Equal("Save the changes?", form.MessageText);
            Assert.NotNull(form.Controls.OfType<DSkinPictureBox>().Single().Image);
            Assert.True(client.Contains(message), "the message stands inside the form");
            Assert.True(client.Contains(okBounds) && client.Contains(cancelBounds), "the buttons stand inside the form");
            // The left gap is okBounds.Left and the right gap is client.Width minus
            // cancelBounds.Right, so this sum is near zero only when the buttons are centred. For
            // example, 100 + 300 - 400 = 0.
            Assert.InRange(okBounds.Left + cancelBounds.Right - client.Width, -2, 2);
        }

        [Fact]
        public void TrialNoticeFadesInAndStops()
        {
            using (var form = new MainForm())
            {
                form.Show();
                var timer = (Timer)typeof(MainForm).GetField("fadeTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var title = (Label)typeof(MainForm).GetField("titleLabel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                var message = (Label)typeof(MainForm).GetField("messageLabel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.StartsWith("DSkin", title.Text);
                Assert.Contains("trial development stage", message.Text);
                Ui.Pump(500);
                double early = form.Opacity;
                // After 500 ms the opacity must lie strictly between 0 and 1, which shows the fade
                // rises in steps.
                Assert.True(early > 0 && early < 1, "opacity rises step by step: " + early);
                // Waits at most 600 × 100 ms, about a minute, for the fade timer to stop itself.
                for (int i = 0; i < 600 && timer.Enabled; i++)
                    Ui.Pump(100);
                Assert.False(timer.Enabled);
                Assert.Equal(1.0, form.Opacity, 3);
            }
        }
    }
}
