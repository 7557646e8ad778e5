/*
 * Holds the standard ids of several Windows messages and imports two user32 calls. GetClassName
 * copies a window's class name into the buffer and returns its length, or 0 on failure.
 * SendMessage sends a message and waits until the window has handled it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DSkin.Common
{
    /// <summary>
    /// Window messages and the user32 calls of the library.
    /// </summary>
    internal static class Win32
    {
        public const int WM_PAINT = 0x000F;
        public const int WM_ERASEBKGND = 0x0014;
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_HSCROLL = 0x0114;
        public const int WM_VSCROLL = 0x0115;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_MOUSEWHEEL = 0x020A;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
