/*
 * Types into the skinned text box with real key presses. It checks caret moves, selection,
 * clipboard copy and paste, one-step undo, MaxLength and ReadOnly. Screen captures compare the
 * watermark and the password mask by their pixels.
 */
using System.Drawing;
using System.Linq;
using DSkin.Controls;
using Xunit;

namespace SkinControls.Tests
{
    public class TextBoxTests
    {
        [Fact]
        public void TypingEditsWithCaretSelectionClipboardAndUndo()
        {
            var box = new DSkinNewTextBox { Location = new Point(10, 10), Size = new Size(300, 100), Multiline = true };
            using (Ui.Show(box))
            {
                Ui.Click(box, new Point(50, 20));
                Ui.Type("abc");
                // Left puts the caret before "c", so the X goes in at index 2 and the caret ends
                // at 3.
                Ui.Keys("Left");
                Ui.Type("X");
                Assert.Equal("abXc", box.Text);
                Assert.Equal(3, box.CaretIndex);

                Ui.Keys("End Return");
                Ui.Type("de");
                Assert.Equal(2, box.Lines.Count);
                Ui.Keys("shift+Home");
                Assert.Equal("de", box.SelectedText);
                box.Copy();
                // Up then End puts the caret at the end of the first line, where the copied "de"
                // is pasted; lines are joined by "\n".
                Ui.Keys("Up End");
                box.Paste();
                Assert.Equal("abXcde\nde", box.Text);
                // Undo takes back only the paste and leaves the earlier typing.
                box.Undo();
                Assert.Equal("abXc\nde", box.Text);
            }
        }

        [Fact]
        public void MaxLengthAndReadOnlyRefuseTyping()
        {
            var box = new DSkinNewTextBox { Location = new Point(10, 10), Size = new Size(200, 30), MaxLength = 3 };
            using (Ui.Show(box))
            {
                Ui.Click(box, new Point(20, 10));
                // The fourth character goes past MaxLength 3 and is dropped.
                Ui.Type("abcd");
                Assert.Equal("abc", box.Text);
                box.ReadOnly = true;
                Ui.Type("x");
                Ui.Keys("BackSpace");
                Assert.Equal("abc", box.Text);
            }
        }

        [Fact]
        public void WatermarkShowsWhileEmptyAndPasswordCharHidesTheText()
        {
            var box = new DSkinNewTextBox { Location = new Point(10, 10), Size = new Size(200, 30), WaterText = "hint", WaterColor = Color.Red };
            var other = new DSkinNewTextBox { Location = new Point(10, 60), Size = new Size(200, 30) };
            using (Ui.Show(box, other))
            {
                // Focus moves to the other box so this one is empty and unfocused, and so shows
                // its red watermark.
                other.Focus();
                using (var shot = Ui.Capture(box))
                    Assert.Contains(Pixels(shot), IsRed);

                // A capture of literal stars is the reference the masked "secret" must match pixel
                // for pixel.
                box.Text = "******";
                using (var stars = Ui.Capture(box))
                {
                    box.Text = "secret";
                    box.PasswordChar = '*';
                    box.LayoutContent();
                    using (var hidden = Ui.Capture(box))
                        Assert.Equal(Pixels(stars), Pixels(hidden));
                    Assert.DoesNotContain(Pixels(stars), IsRed);
                }
            }
        }

        static bool IsRed(int argb)
        {
            // Any pixel that is strongly red counts, so blended edge pixels of the watermark text
            // match too.
            var color = Color.FromArgb(argb);
            return color.R > 150 && color.G < 100 && color.B < 100;
        }

        static int[] Pixels(Bitmap bitmap)
        {
            // Reads pixels row by row: with width 200, index 450 is x = 50, y = 2.
            return Enumerable.Range(0, bitmap.Width * bitmap.Height).Select(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).ToArgb()).ToArray();
        }
    }
}
