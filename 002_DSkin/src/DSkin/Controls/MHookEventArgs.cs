/*
 * Carries a button status and an x/y position as event data. The constructor stores all three
 * values, and the read-only properties return them unchanged, so they are fixed once the object
 * exists.
 */
using System;
using System.Windows.Forms;
using DSkin.DirectUI;
using DSkin.Win32;

namespace DSkin.Controls
{
    /// <summary>
    /// 本地鼠标事件参数类
    /// </summary>
    public class MHookEventArgs : EventArgs
    {
        ButtonStatus button;
        int x;
        int y;

        public ButtonStatus MButton
        {
            get
            {
                return button;
            }
        }
        public int X
        {
            get
            {
                return x;
            }
        }
        public int Y
        {
            get
            {
                return y;
            }
        }

        public MHookEventArgs(ButtonStatus btn, int cx, int cy)
        {
            this.button = btn;
            this.x = cx;
            this.y = cy;
        }
    }
}
