using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    /// <summary>
    /// A control that draws itself as a layer that its container can compose.
    /// </summary>
    public interface ILayered
    {
        Bitmap Canvas { get; set; }

        ImageAttributes ImageAttribute { get; set; }

        bool IsLayeredMode { get; }

        bool BitmapCache { get; set; }

        bool DrawDisabled { get; set; }

        IImageEffect ImageEffect { get; set; }

        void PaintControl(Graphics g, Rectangle invalidateRect);

        void DisposeCanvas();

        void Invalidate(Rectangle rect);

        event EventHandler<PaintEventArgs> LayeredPaintEvent;

        event EventHandler<InvalidateEventArgs> LayeredInvalidated;
    }

    /// <summary>
    /// A control that holds layered controls.
    /// </summary>
    public interface ILayeredContainer
    {
    }

    /// <summary>
    /// A control that hosts DirectUI elements.
    /// </summary>
    public interface IDuiContainer
    {
    }

    /// <summary>
    /// An effect applied to the image of a layered control.
    /// </summary>
    public interface IImageEffect
    {
    }
}
