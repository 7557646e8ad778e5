/*
 * Declares P/Invoke entry points into a native ViKey32.dll loaded from a fixed absolute path,
 * mapping each C# method to the export named in its EntryPoint. Every call returns the native
 * function's uint result. Arguments passed by ref or as byte arrays let the native side hand
 * values back. The DLL is bound on the first call to one of these methods, not when the class
 * loads, so a missing file shows up then as DllNotFoundException.
 */
namespace ViKey32Interop
{
    internal class ViKey32Methods
    {
        /// <summary>
        /// EntryPoint strings must equal the DLL's export names exactly, case included, so the C#
        /// method names can change freely but these strings cannot. A ref uint passes the address
        /// of the caller's variable, so the native side may write into it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeyFind")]
        internal static extern uint FindDevice(ref uint p0);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeyGetHID")]
        internal static extern uint GetHid(ushort p0, ref uint p1);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeyGetType")]
        internal static extern uint GetDeviceType(ushort p0, ref uint p1);
        /// <summary>
        /// A byte array is blittable, so the marshaller pins it and passes a pointer to its first
        /// element. The native side receives no length, so the array must be large enough for
        /// whatever it reads or writes.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeyUserLogin")]
        internal static extern uint UserLogin(ushort p0, byte[] p1);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeyAdminLogin")]
        internal static extern uint AdminLogin(ushort p0, byte[] p1);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeyResetPassword")]
        internal static extern uint ResetPassword(ushort p0, byte[] p1, byte[] p2);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeyLogoff")]
        internal static extern uint Logoff(ushort p0);
        /// <summary>
        /// ReadData and WriteData take three ushort values and a byte array; pinning lets the
        /// native function read from or fill the caller's array in place.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeyReadData")]
        internal static extern uint ReadData(ushort p0, ushort p1, ushort p2, byte[] p3);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeyWriteData")]
        internal static extern uint WriteData(ushort p0, ushort p1, ushort p2, byte[] p3);
        /// <summary>
        /// The ref ushort arguments here must be initialised before the call, as C# requires for
        /// ref, and may hold new values after it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "ViKeyRandom")]
        internal static extern uint GenerateRandom(ushort p0, ref ushort p1, ref ushort p2, ref ushort p3, ref ushort p4);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeySeed")]
        internal static extern uint Seed(ushort p0, ref uint p1, ref ushort p2, ref ushort p3, ref ushort p4, ref ushort p5);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeySetSoftIDString")]
        internal static extern uint SetSoftIdString(ushort p0, byte[] p1);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeyGetSoftIDString")]
        internal static extern uint GetSoftIdString(ushort p0, byte[] p1);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "ViKeySetModule")]
        internal static extern uint SetModule(ushort p0, ushort p1, ushort p2, ushort p3);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "ViKeyCheckModule")]
        internal static extern uint CheckModule(ushort p0, ushort p1, ref ushort p2, ref ushort p3);
        /// <summary>
        /// Keep these EntryPoint strings exactly as written; any change makes the lookup fail with
        /// EntryPointNotFoundException on the first call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "ViKeyDecraseModule")]
        internal static extern uint DecreaseModule(ushort p0, ushort p1);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeySetPtroductName")]
        internal static extern uint SetProductName(ushort p0, byte[] p1);
        /// <summary>
        /// GetProductName and GetTime hand back their data through the caller's byte array, which
        /// must be allocated at a sufficient size beforehand.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeyGetPtroductName")]
        internal static extern uint GetProductName(ushort p0, byte[] p1);
        [System.Runtime.InteropServices.DllImport("C:\\Program Files\\ViKey\\ViKey32.dll", EntryPoint = "VikeyGetTime")]
        internal static extern uint GetTime(ushort p0, byte[] p1);
    }
}
