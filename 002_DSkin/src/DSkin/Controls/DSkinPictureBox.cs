/*
 * Shows an image stretched into the area inside its borders. When Images is set and not empty, its
 * frames are shown instead. A timer that runs only for two or more frames moves to the next frame
 * and repaints. The timer is disposed with the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    /// <summary>
    /// A picture drawn by the library within its border: its image, or its images in turn, each
    /// shown for Interval milliseconds.
    /// </summary>
    public class DSkinPictureBox : DSkinBaseControl
    {
        private readonly DuiBaseControl picture = new DuiBaseControl();
        private readonly Timer timer = new Timer();
        private Image image;
        private Image[] images;
        /// <summary>
        /// Index into images of the frame being shown.
        /// </summary>
        private int frame;

        public DSkinPictureBox()
        {
            Interval = 100;
            timer.Tick += (sender, e) =>
            {
                // Wraps around, so with three frames the order is 0, 1, 2, 0. The timer runs only
                // when there is more than one frame.
                frame = (frame + 1) % images.Length;
                Invalidate();
            };
        }

        protected override DuiBaseControl DuiControl
        {
            get { return picture; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(BordersPropertyOrderConverter))]
        public Borders Borders
        {
            get { return picture.Borders; }
        }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Frames shown in turn instead of the image.
        /// </summary>
        [DefaultValue(null)]
        public Image[] Images
        {
            get { return images; }
            set
            {
                images = value;
                frame = 0;
                // Frame goes back to 0 so the index fits the new array. One frame or none leaves
                // the timer stopped.
                timer.Enabled = images != null && images.Length > 1;
                Invalidate();
            }
        }

        /// <summary>
        /// How long each frame shows, in milliseconds.
        /// </summary>
        [DefaultValue(100)]
        public int Interval
        {
            get { return timer.Interval; }
            // Timer.Interval rejects values below 1, so smaller values are raised to 1.
            set { timer.Interval = Math.Max(1, value); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A non-empty frame array takes precedence over Image.
            Image shown = images != null && images.Length > 0 ? images[frame] : image;
            if (shown == null)
                return;
            Borders borders = picture.Borders;
            e.Graphics.DrawImage(shown, new Rectangle(borders.LeftWidth, borders.TopWidth,
                Width - borders.LeftWidth - borders.RightWidth, Height - borders.TopWidth - borders.BottomWidth));
        }

        protected override void Dispose(bool disposing)
        {
            // Stops and frees the frame timer along with the control.
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
