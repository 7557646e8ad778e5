/*
 * Mouse event arguments for an item click, built from the standard button, click count, position
 * and wheel delta.
 */
using DSkin.DirectUI;
using System;
using System.Windows.Forms;
namespace DSkin.Controls
{
    public partial class ItemClickEventArgs : MouseEventArgs
    {
        /// <summary>
        /// Passes all five values unchanged to the MouseEventArgs constructor.
        /// </summary>
        public ItemClickEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

    }
}
