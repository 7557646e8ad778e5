using DSkin.DirectUI;
using System;
using System.Windows.Forms;
namespace DSkin.Controls
{
    /// <summary>
    /// Mouse event data for an item click, carrying the item's position and its control.
    /// </summary>
    public class ItemClickEventArgs : MouseEventArgs
    {
        public ItemClickEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }

        /// <summary>
        /// 索引
        /// </summary>
        public int Index { set; get; }


        /// <summary>
        /// 控件对象
        /// </summary>
        public DuiBaseControl Control { set; get; }
    }
}
