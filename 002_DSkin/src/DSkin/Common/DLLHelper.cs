/*
 * Structs laid out for interop with Windows SetupAPI device enumeration; each begins with cbSize,
 * which callers set to the marshalled struct size.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DSkin.Common
{
    public struct SP_DEVICE_INTERFACE_DETAIL_DATA
    {
        public int cbSize;
        /// <summary>
        /// Marshalled inline as a fixed 255-byte buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
        public byte[] DevicePath;
    }

    public struct SP_DEVINFO_DATA
    {
        public int cbSize;
        public Guid ClassGuid;
        public int DevInst;
        public IntPtr Reserved;
    }

    public struct SP_INTERFACE_DEVICE_DATA
    {
        public int cbSize;
        public Guid InterfaceClassGuid;
        public int Flags;
        public IntPtr Reserved;
    }
}
