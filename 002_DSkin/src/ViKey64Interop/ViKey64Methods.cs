/*
 * Declares the same P/Invoke entry points as the 32-bit class, with identical signatures and
 * export names, but bound to ViKey64.dll at a fixed absolute path. A process can load only a DLL
 * of its own bitness, so calling into the wrong one of the two classes throws
 * BadImageFormatException. Each method returns the native uint result, and values come back
 * through ref parameters and byte arrays.
 */
namespace ViKey64Interop
{
    internal class ViKey64Methods
    {
        /// <summary>
        /// Binding happens on the first call, so a missing DLL surfaces as DllNotFoundException
        /// there and not at startup. The ref uint gives the native side the address of the caller's
        /// variable.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeyFind")]
        internal static extern uint FindDevice(ref uint p0);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeyGetHID")]
        internal static extern uint GetHid(ushort p0, ref uint p1);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeyGetType")]
        internal static extern uint GetDeviceType(ushort p0, ref uint p1);
        /// <summary>
        /// The password arrays are pinned and passed as pointers with no length, so their size and
        /// content layout must be what the native function expects.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeyUserLogin")]
        internal static extern uint UserLogin(ushort p0, byte[] p1);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeyAdminLogin")]
        internal static extern uint AdminLogin(ushort p0, byte[] p1);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeyResetPassword")]
        internal static extern uint ResetPassword(ushort p0, byte[] p1, byte[] p2);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeyLogoff")]
        internal static extern uint Logoff(ushort p0);
        /// <summary>
        /// The byte array in ReadData and WriteData is used in place: the native function reads
        /// from it or fills it directly, with no copying back afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeyReadData")]
        internal static extern uint ReadData(ushort p0, ushort p1, ushort p2, byte[] p3);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeyWriteData")]
        internal static extern uint WriteData(ushort p0, ushort p1, ushort p2, byte[] p3);
        /// <summary>
        /// All ref ushort and ref uint arguments must be assigned before the call and may be
        /// changed by it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "ViKeyRandom")]
        internal static extern uint GenerateRandom(ushort p0, ref ushort p1, ref ushort p2, ref ushort p3, ref ushort p4);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeySeed")]
        internal static extern uint Seed(ushort p0, ref uint p1, ref ushort p2, ref ushort p3, ref ushort p4, ref ushort p5);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeySetSoftIDString")]
        internal static extern uint SetSoftIdString(ushort p0, byte[] p1);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeyGetSoftIDString")]
        internal static extern uint GetSoftIdString(ushort p0, byte[] p1);
        /// <summary>
        /// SetModule takes its values by value, while CheckModule returns its results through the
        /// two ref ushort parameters.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "ViKeySetModule")]
        internal static extern uint SetModule(ushort p0, ushort p1, ushort p2, ushort p3);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "ViKeyCheckModule")]
        internal static extern uint CheckModule(ushort p0, ushort p1, ref ushort p2, ref ushort p3);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "ViKeyDecraseModule")]
        internal static extern uint DecreaseModule(ushort p0, ushort p1);
        /// <summary>
        /// Export names here must stay character for character as written; an edited string fails
        /// lookup with EntryPointNotFoundException on first use.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeySetPtroductName")]
        internal static extern uint SetProductName(ushort p0, byte[] p1);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeyGetPtroductName")]
        internal static extern uint GetProductName(ushort p0, byte[] p1);
        /// <summary>
        /// The buffer passed to GetTime is filled by the native side, so allocate it before the
        /// call at the size that function writes.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey64.dll", EntryPoint = "VikeyGetTime")]
        internal static extern uint GetTime(ushort p0, byte[] p1);
    }
}
