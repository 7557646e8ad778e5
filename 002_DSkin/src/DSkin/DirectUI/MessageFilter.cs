/*
 * Checks messages in the application message loop before they are dispatched. Character input and
 * the Enter, arrow and Tab key-downs are sent directly to any window whose class name is
 * wkeWebWindow, and that window then handles them itself.
 */
using System.Text;
using System.Windows.Forms;
using NativeMethods = DSkin.Common.Win32;

namespace DSkin.DirectUI
{
    internal class MessageFilter : IMessageFilter
    {
        #region IMessageFilter 成员

        public bool PreFilterMessage(ref Message m)
        {
            // 0x0102 = WM_CHAR
            if (m.Msg == 0x0102 || (m.Msg == NativeMethods.WM_KEYDOWN && (m.WParam.ToInt32() == (int)Keys.Enter || m.WParam.ToInt32() == (int)Keys.Left || m.WParam.ToInt32() == (int)Keys.Down || m.WParam.ToInt32() == (int)Keys.Up || m.WParam.ToInt32() == (int)Keys.Right || m.WParam.ToInt32() == (int)Keys.Tab)))
            {
                // Thirteen characters fit the twelve letters of the expected class name plus the
                // terminating null.
                StringBuilder sb = new StringBuilder(13);
                if (NativeMethods.GetClassName(m.HWnd, sb, 13) > 0)
                {
                    if (sb.ToString() == "wkeWebWindow")
                    {
                        NativeMethods.SendMessage(m.HWnd, m.Msg, m.WParam, m.LParam);
                        // The window has the key now, so it is not dispatched a second time.
                        return true;
                    }
                }
            }
            // Other messages dispatch normally.
            return false;
        }

        #endregion
    }
}
