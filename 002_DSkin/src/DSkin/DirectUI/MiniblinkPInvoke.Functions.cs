using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
	public static partial class MiniblinkPInvoke
	{
		public static string PageNameSpace
		{
			get
			{
				return pageNameSpace;
			}
			set
			{
				pageNameSpace = value;
			}
		}

		/// <summary>
		/// EntryPoint names the export that is looked up in mb.dll when the method is first called.
		/// The string must match the exported name character for character, but the managed method
		/// name can differ. A missing mb.dll or a missing export shows up as DllNotFoundException
		/// or EntryPointNotFoundException at that first call, not at startup.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetHandleOffset", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetHandleOffset(IntPtr webView, int x, int y);

		/// <summary>
		/// wnd is a raw window handle, such as a WinForms Control.Handle. The window must still
		/// exist whenever the engine uses it.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetHandle", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetHandle(IntPtr webView, IntPtr wnd);

		/// <summary>
		/// Enable is marshaled as UnmanagedType.Bool, a four-byte Win32 BOOL, while most flags in
		/// this class go as a one-byte I1. The attribute sets the width the native side reads, so
		/// it has to stay matched to the export when edited.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetNpapiPluginsEnabled", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetNpapiPluginsEnabled(IntPtr webView, [MarshalAs(UnmanagedType.Bool)] bool Enable);

		/// <summary>
		/// Enable uses the same four-byte BOOL marshaling as wkeSetNpapiPluginsEnabled.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetHeadlessEnabled", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetHeadlessEnabled(IntPtr webView, [MarshalAs(UnmanagedType.Bool)] bool Enable);

		/// <summary>
		/// netInterface is passed through as a bare pointer; the marshaler neither copies nor
		/// inspects what it points to.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetViewNetInterface", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetViewNetInterface(IntPtr webView, IntPtr netInterface);

		/// <summary>
		/// jobPtr is the same kind of handle that wkeLoadUrlBeginCallback and
		/// wkeNetResponseCallback receive as job, and that the other wkeNet imports take.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeNetCancelRequest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeNetCancelRequest(IntPtr jobPtr);

		/// <summary>
		/// Enable crosses as a single byte (I1): true becomes 1 and false becomes 0.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetCspCheckEnable", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetCspCheckEnable(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool Enable);

		[DllImport("mb.dll", EntryPoint = "wkeSetNavigationToNewWindowEnable", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetNavigationToNewWindowEnable(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool Enable);

		[DllImport("mb.dll", EntryPoint = "wkeSetTouchEnabled", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetTouchEnabled(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool Enable);

		[DllImport("mb.dll", EntryPoint = "wkeSetMemoryCacheEnable", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetMemoryCacheEnable(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool Enable);

		/// <summary>
		/// The delegate is turned into a native function pointer for this call only. The engine
		/// keeps that pointer, not the delegate, so the caller must hold the delegate in a field
		/// for as long as the view can fire the event. If the garbage collector reclaims it, the
		/// next callback jumps into freed code. The same rule holds for every wkeOn, wkeNetOn and
		/// bind import in this class.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeOnLoadUrlBegin", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnLoadUrlBegin(IntPtr webView, MiniblinkPInvoke.wkeLoadUrlBeginCallback callback, IntPtr callbackParam);

		[DllImport("mb.dll", EntryPoint = "wkeOnLoadUrlEnd", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnLoadUrlEnd(IntPtr webView, MiniblinkPInvoke.wkeLoadUrlEndCallback callback, IntPtr callbackParam);

		/// <summary>
		/// Neither the argument nor the return is a string, so the CharSet setting converts no text
		/// here. An engine string object goes in, and a raw pointer to its UTF-16 text comes back
		/// for the caller to decode, for instance with Marshal.PtrToStringUni.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeGetStringW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetStringW(IntPtr @string);

		/// <summary>
		/// Uses the same raw-pointer return as wkeGetStringW.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeToStringW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeToStringW(IntPtr @string);

		/// <summary>
		/// Returns a raw pointer to the string object's narrow text. Nothing is copied into managed
		/// memory until the caller decodes it.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeGetString", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetString(IntPtr @string);

		/// <summary>
		/// str goes as LPStr, so the marshaler converts it to the system ANSI code page, not UTF-8,
		/// in a temporary buffer released after the call. len is a uint marshaled as SysUInt, so it
		/// is widened to pointer size, 8 bytes in a 64-bit process. For non-ASCII text the ANSI
		/// byte count can differ from str.Length.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetString", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetString(IntPtr @string, [In][MarshalAs(UnmanagedType.LPStr)] string str, [MarshalAs(UnmanagedType.SysUInt)] uint len);

		/// <summary>
		/// UTF-16 variant of wkeSetString: LPWStr passes the string's UTF-16 characters, and len is
		/// widened to pointer size in the same way.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetStringW", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetStringW(IntPtr @string, [In][MarshalAs(UnmanagedType.LPWStr)] string str, [MarshalAs(UnmanagedType.SysUInt)] uint len);

		/// <summary>
		/// The editor imports from here to wkeEditorUnSelect take only the view handle and return
		/// nothing. A caller therefore cannot learn from them whether anything was selected,
		/// copied, pasted or undone.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSelectAll", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSelectAll(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeEditorCopy", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorCopy(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeEditorCut", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorCut(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeEditorPaste", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorPaste(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeEditorDelete", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorDelete(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeEditorUndo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorUndo(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeEditorRedo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorRedo(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeEditorUnSelect", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorUnSelect(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeSetEditable", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetEditable(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool editable);

		/// <summary>
		/// debugString is converted to ANSI for the duration of the call; param is forwarded as a
		/// bare pointer.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetDebugConfig", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetDebugConfig(IntPtr webView, [In][MarshalAs(UnmanagedType.LPStr)] string debugString, IntPtr param);

		/// <summary>
		/// path is a raw pointer rather than a marshaled string, so the caller builds and frees
		/// that buffer. The callback follows the keep-alive rule described at wkeOnLoadUrlBegin.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeShowDevtools", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeShowDevtools(IntPtr webView, IntPtr path, MiniblinkPInvoke.wkeOnShowDevtoolsCallback callback, IntPtr param);

		/// <summary>
		/// wkeMediaVolume and wkeGetMediaVolume have the same signature, and both return the volume
		/// as a 32-bit float.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeMediaVolume", CallingConvention = CallingConvention.Cdecl)]
		public static extern float wkeMediaVolume(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeSetMediaVolume", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetMediaVolume(IntPtr webView, float volume);

		[DllImport("mb.dll", EntryPoint = "wkeGetMediaVolume", CallingConvention = CallingConvention.Cdecl)]
		public static extern float wkeGetMediaVolume(IntPtr webView);

		/// <summary>
		/// None of these arguments carry MarshalAs. key and value therefore take the DllImport
		/// default of ANSI strings, and response is marshaled as a four-byte BOOL rather than the
		/// one-byte I1 used by most flags here.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeNetSetHTTPHeaderField", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeNetSetHTTPHeaderField(IntPtr job, string key, string value, bool response);

		/// <summary>
		/// CharSet.Auto would mean UTF-16 on Windows, but the explicit LPStr on type takes
		/// precedence, so the MIME type is still sent as ANSI.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeNetSetMIMEType", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
		public static extern void wkeNetSetMIMEType(IntPtr job, [MarshalAs(UnmanagedType.LPStr)] string type);

		/// <summary>
		/// url is converted to ANSI, so characters outside the code page are replaced before the
		/// engine sees them.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeNetSetURL", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeNetSetURL(IntPtr job, [MarshalAs(UnmanagedType.LPStr)] string url);

		/// <summary>
		/// buf is a raw pointer to len bytes. A managed byte[] cannot be passed here directly, so
		/// the caller supplies unmanaged or pinned memory that stays valid for the call.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeNetSetData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeNetSetData(IntPtr job, IntPtr buf, int len);

		/// <summary>
		/// This registers on the view, not on a job. The delegate's job argument carries the
		/// per-request handle that wkeNetGetMIMEType and the other wkeNet imports take.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeNetOnResponse", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeNetOnResponse(IntPtr webView, MiniblinkPInvoke.wkeNetResponseCallback callback, IntPtr param);

		[DllImport("mb.dll", EntryPoint = "wkeNetGetMIMEType", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeNetGetMIMEType(IntPtr job, IntPtr mime);

		[DllImport("mb.dll", EntryPoint = "wkeNetHookRequest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeNetHookRequest(IntPtr job);

		/// <summary>
		/// Both command and args are sent as UTF-16 (LPWStr), and handle is the view.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeExecCommand", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeExecCommand(IntPtr handle, [In][MarshalAs(UnmanagedType.LPWStr)] string command, [In][MarshalAs(UnmanagedType.LPWStr)] string args);

		/// <summary>
		/// Returns a raw pointer to narrow text. The setters below come in an ANSI form
		/// (wkeSetUserAgent) and a UTF-16 form (wkeSetUserAgentW).
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeGetUserAgent", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetUserAgent(IntPtr handle);

		[DllImport("mb.dll", EntryPoint = "wkeSetUserAgent", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetUserAgent(IntPtr handle, [In][MarshalAs(UnmanagedType.LPStr)] string str);

		/// <summary>
		/// Use this W variant when the agent string contains characters outside the ANSI code page;
		/// wkeSetUserAgent would replace them during conversion.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetUserAgentW", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetUserAgentW(IntPtr handle, [In][MarshalAs(UnmanagedType.LPWStr)] string str);

		/// <summary>
		/// The bind imports take no view handle, so the function pointer is registered
		/// independently of any view. The delegate must therefore stay referenced, typically from a
		/// static field, for as long as scripts may call the name. name is sent as ANSI, and
		/// argCount as an unsigned 32-bit count.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeJsBindFunction", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeJsBindFunction([In][MarshalAs(UnmanagedType.LPStr)] string name, MiniblinkPInvoke.wkeJsNativeFunction fn, IntPtr param, uint argCount);

		/// <summary>
		/// Getter and setter bindings share the wkeJsNativeFunction signature and the same lifetime
		/// rule, but take no argument count.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeJsBindGetter", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeJsBindGetter([In][MarshalAs(UnmanagedType.LPStr)] string name, MiniblinkPInvoke.wkeJsNativeFunction fn, IntPtr param);

		[DllImport("mb.dll", EntryPoint = "wkeJsBindSetter", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeJsBindSetter([In][MarshalAs(UnmanagedType.LPStr)] string name, MiniblinkPInvoke.wkeJsNativeFunction fn, IntPtr param);

		/// <summary>
		/// str is a raw pointer. JsValue.JsString passes jsString a zero-terminated UTF-8 buffer
		/// from Utf8StringToIntptr and frees it as soon as jsString returns. The returned long is a
		/// script value handle used together with the same execution state.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "jsStringW", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsStringW(IntPtr es, IntPtr str);

		[DllImport("mb.dll", EntryPoint = "jsString", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsString(IntPtr es, IntPtr str);

		/// <summary>
		/// Returns a raw pointer. JsValue.ToString decodes it with Utf8IntptrToString, which yields
		/// null when the pointer is zero.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "jsToString", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr jsToString(IntPtr es, long v);

		[DllImport("mb.dll", EntryPoint = "jsToStringW", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr jsToStringW(IntPtr es, long v);

		[DllImport("mb.dll", EntryPoint = "wkeJSGetData", CallingConvention = CallingConvention.Cdecl)]
		public static extern MiniblinkPInvoke.tagjsData wkeJSGetData(IntPtr es, long jsValue);

		/// <summary>
		/// args is ref long, so the marshaler passes the address of that long. argCount tells the
		/// engine how many consecutive 64-bit value handles to read from there, so passing ref on
		/// element 0 of a long[] hands over the array's start. func and thisObject are themselves
		/// value handles.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "jsCall", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsCall(IntPtr es, long func, long thisObject, ref long args, int argCount);

		/// <summary>
		/// Uses the same argument layout as jsCall, without a this object.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "jsCallGlobal", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsCallGlobal(IntPtr es, long func, ref long args, int argCount);

		/// <summary>
		/// Creates an engine string object from UTF-16 text and returns its handle; len is widened
		/// to pointer size. wkeDeleteString takes the same kind of handle.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeCreateStringW", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeCreateStringW([In][MarshalAs(UnmanagedType.LPWStr)] string str, [MarshalAs(UnmanagedType.SysUInt)] uint len);

		[DllImport("mb.dll", EntryPoint = "wkeDeleteString", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeDeleteString(IntPtr str);

		[DllImport("mb.dll", EntryPoint = "wkeSetWTFString", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetWTFString(IntPtr wtfstr, [In][MarshalAs(UnmanagedType.LPWStr)] string str);

		/// <summary>
		/// jsEval sends the script as ANSI and jsEvalW sends it as UTF-16; both return the result
		/// as a value handle. jsEvalExW adds isInClosure as a single byte.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "jsEval", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsEval(IntPtr es, [In][MarshalAs(UnmanagedType.LPStr)] string str);

		[DllImport("mb.dll", EntryPoint = "jsEvalW", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsEvalW(IntPtr es, [In][MarshalAs(UnmanagedType.LPWStr)] string str);

		[DllImport("mb.dll", EntryPoint = "jsEvalExW", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsEvalExW(IntPtr es, [In][MarshalAs(UnmanagedType.LPWStr)] string str, [MarshalAs(UnmanagedType.I1)] bool isInClosure);

		/// <summary>
		/// Returns a raw pointer for the caller to decode. wkeSetWTFString writes UTF-16 text into
		/// the same kind of wtfstr handle.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeGetWTFString", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetWTFString(IntPtr wtfstr);

		/// <summary>
		/// bits points at caller-owned pixel memory, and pitch gives the distance between its rows.
		/// The memory has to be large enough for the view's current size.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkePaint", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkePaint(IntPtr webView, IntPtr bits, int pitch);

		[DllImport("mb.dll", EntryPoint = "wkeSetDragEnable", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetDragEnable(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool b);

		[DllImport("mb.dll", EntryPoint = "wkeSetDragDropEnable", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetDragDropEnable(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool b);

		/// <summary>
		/// clintPos and screenPos are System.Drawing.Point values, two 32-bit ints each, passed by
		/// reference. files is marshaled as a C array of pointers (LPArray), and filesCount tells
		/// the engine how many to read. For two files, the array holds two pointers and filesCount
		/// is 2; the buffers they point to belong to the caller.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetDragFiles", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetDragFiles(IntPtr webView, ref Point clintPos, ref Point screenPos, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] files, int filesCount);

		/// <summary>
		/// intPtr is an opaque context value. The delegate must stay referenced, as described at
		/// wkeOnLoadUrlBegin.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeOnDraggableRegionsChanged", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnDraggableRegionsChanged(IntPtr webView, wkeDraggableRegionsChangedCallback callback, IntPtr intPtr);

		[DllImport("mb.dll", EntryPoint = "wkeOnStartDragging", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnStartDragging(IntPtr webView, wkeStartDraggingCallback callback, IntPtr intPtr);

		/// <summary>
		/// webDragData, clientPoint and screenPoint are passed by reference to structs declared in
		/// MiniblinkPInvoke.cs. operationsAllowed is a flag set, for example Copy | Move = 1 | 16 =
		/// 17. The return value is a mask of the same type, and modifiers is a plain int.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeDragTargetDragEnter", CallingConvention = CallingConvention.Cdecl)]
		public static extern wkeWebDragOperationsMask wkeDragTargetDragEnter(IntPtr webView, ref wkeWebDragData webDragData, ref POINT clientPoint, ref POINT screenPoint, wkeWebDragOperationsMask operationsAllowed, int modifiers);

		/// <summary>
		/// Takes the same point and mask arguments as wkeDragTargetDragEnter, without the drag
		/// data.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeDragTargetDragOver", CallingConvention = CallingConvention.Cdecl)]
		public static extern wkeWebDragOperationsMask wkeDragTargetDragOver(IntPtr webView, ref POINT clientPoint, ref POINT screenPoint, wkeWebDragOperationsMask operationsAllowed, int modifiers);

		[DllImport("mb.dll", EntryPoint = "wkeDragTargetDrop", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeDragTargetDrop(IntPtr webView, ref POINT clientPoint, ref POINT screenPoint, int modifiers);

		/// <summary>
		/// operation takes a wkeWebDragOperationsMask value; the points are passed by reference, as
		/// in the other drag-target imports.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeDragTargetEnd", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeDragTargetEnd(IntPtr webView, ref POINT clientPoint, ref POINT screenPoint, wkeWebDragOperationsMask operation);

		[DllImport("mb.dll", EntryPoint = "wkeDragTargetDragLeave", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeDragTargetDragLeave(IntPtr webView);

		/// <summary>
		/// data and length describe length bytes at a raw pointer, and the returned value is an
		/// engine handle.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeCreateMemBuf", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeCreateMemBuf(IntPtr webView, IntPtr data, uint length);

		/// <summary>
		/// The returned int is read as WkeCursorInfo, whose members are numbered from 0 in
		/// declaration order. So 2 is WkeCursorInfoHand and 43 is WkeCursorInfoCustom.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeGetCursorInfoType", CallingConvention = CallingConvention.Cdecl)]
		public static extern MiniblinkPInvoke.WkeCursorInfo wkeGetCursorInfoType(IntPtr webView);

		/// <summary>
		/// Copies a w-by-h area of the view, starting at (xSrc, ySrc), into the caller's
		/// bufWid-by-bufHei buffer at (xDst, yDst). bCopyAlpha crosses as one byte.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkePaint2", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkePaint2(IntPtr webView, IntPtr bits, int bufWid, int bufHei, int xDst, int yDst, int w, int h, int xSrc, int ySrc, [MarshalAs(UnmanagedType.I1)] bool bCopyAlpha);

		/// <summary>
		/// hdc is a Win32 device context; the caller owns it and must keep it valid during the
		/// call.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkePaintDC", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkePaintDC(IntPtr handle, IntPtr hdc);

		/// <summary>
		/// jsArg reads argument argIdx of the current native call as a value handle.
		/// JsValue(IntPtr, int) wraps it, and JsValue.ArgCount exposes jsArgCount, so valid indexes
		/// run from 0 to ArgCount - 1.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "jsArg", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsArg(IntPtr es, int argIdx);

		[DllImport("mb.dll", EntryPoint = "jsArgCount", CallingConvention = CallingConvention.Cdecl)]
		public static extern int jsArgCount(IntPtr wkeJSState);

		/// <summary>
		/// Returns an execution-state handle, the same IntPtr that the js imports take as es and
		/// that JsValue stores as jsExecState.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeGlobalExec", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGlobalExec(IntPtr webView);

		/// <summary>
		/// Takes only the value handle and no execution state; JsValue.JsType calls it.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "jsTypeOf", CallingConvention = CallingConvention.Cdecl)]
		public static extern MiniblinkPInvoke.jsType jsTypeOf(long v);

		[DllImport("mb.dll", EntryPoint = "jsArgType", CallingConvention = CallingConvention.Cdecl)]
		public static extern MiniblinkPInvoke.jsType jsArgType(IntPtr es, int argIdx);

		/// <summary>
		/// Each wkeJSIs test from here to wkeJSIsFalse returns one byte (I1), which the marshaler
		/// turns into a bool; any nonzero byte reads as true.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeJSIsNumber", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsNumber(IntPtr es, long v);

		[DllImport("mb.dll", EntryPoint = "wkeJSIsString", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsString(IntPtr es, long v);

		[DllImport("mb.dll", EntryPoint = "wkeJSIsBool", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsBool(IntPtr es, long v);

		[DllImport("mb.dll", EntryPoint = "wkeJSIsObject", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsObject(IntPtr es, long v);

		[DllImport("mb.dll", EntryPoint = "wkeJSIsFunction", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsFunction(IntPtr es, long v);

		[DllImport("mb.dll", EntryPoint = "wkeJSIsUndefined", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsUndefined(IntPtr es, long v);

		[DllImport("mb.dll", EntryPoint = "wkeJSIsNull", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsNull(IntPtr es, long v);

		[DllImport("mb.dll", EntryPoint = "wkeJSIsArray", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsArray(IntPtr es, long v);

		[DllImport("mb.dll", EntryPoint = "wkeJSIsTrue", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsTrue(IntPtr es, long v);

		[DllImport("mb.dll", EntryPoint = "wkeJSIsFalse", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsFalse(IntPtr es, long v);

		/// <summary>
		/// wkeJSGetAt and jsGetAt share a signature: an object handle and an int index, returning
		/// the element as a value handle.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeJSGetAt", CallingConvention = CallingConvention.Cdecl)]
		public static extern long wkeJSGetAt(IntPtr es, long @object, int index);

		[DllImport("mb.dll", EntryPoint = "jsObject", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsObject(IntPtr es, IntPtr obj);

		/// <summary>
		/// obj goes by reference, so the marshaler copies tagjsData into a native block for the
		/// call. typeName goes into a fixed 100-character ANSI buffer, and each delegate becomes a
		/// function pointer. Those delegates must outlive the script object that uses them.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "jsFunction", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsFunction(IntPtr es, ref MiniblinkPInvoke.tagjsData obj);

		[DllImport("mb.dll", EntryPoint = "jsGetData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr jsGetData(IntPtr es, long jsValue);

		/// <summary>
		/// prop is converted to ANSI. JsValue.Get wraps the returned handle with the same execution
		/// state, and JsValue.Set calls jsSet.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "jsGet", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsGet(IntPtr es, long objectjsValue, [In][MarshalAs(UnmanagedType.LPStr)] string prop);

		[DllImport("mb.dll", EntryPoint = "jsSet", CallingConvention = CallingConvention.Cdecl)]
		public static extern void jsSet(IntPtr es, long objectjsValue, [In][MarshalAs(UnmanagedType.LPStr)] string prop, long v);

		[DllImport("mb.dll", EntryPoint = "jsGetAt", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsGetAt(IntPtr es, long objectjsValue, int index);

		[DllImport("mb.dll", EntryPoint = "jsSetAt", CallingConvention = CallingConvention.Cdecl)]
		public static extern void jsSetAt(IntPtr es, long objectjsValue, int index, long v);

		[DllImport("mb.dll", EntryPoint = "jsGetLength", CallingConvention = CallingConvention.Cdecl)]
		public static extern int jsGetLength(IntPtr es, long objectjsValue);

		[DllImport("mb.dll", EntryPoint = "jsSetLength", CallingConvention = CallingConvention.Cdecl)]
		public static extern void jsSetLength(IntPtr es, long objectjsValue, int length);

		/// <summary>
		/// The value constructors from jsInt to jsFalse take no execution state, and the JsValue
		/// static helpers forward to them. jsFloat receives a 32-bit float, so a double passed
		/// through it loses precision: 0.1 becomes 0.100000001.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "jsInt", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsInt(int n);

		[DllImport("mb.dll", EntryPoint = "jsFloat", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsFloat(float f);

		[DllImport("mb.dll", EntryPoint = "jsDouble", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsDouble(double d);

		[DllImport("mb.dll", EntryPoint = "jsBoolean", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsBoolean([MarshalAs(UnmanagedType.I1)] bool b);

		[DllImport("mb.dll", EntryPoint = "jsUndefined", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsUndefined();

		[DllImport("mb.dll", EntryPoint = "jsNull", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsNull();

		[DllImport("mb.dll", EntryPoint = "jsTrue", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsTrue();

		[DllImport("mb.dll", EntryPoint = "jsFalse", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsFalse();

		/// <summary>
		/// Empty objects, empty arrays and the global object need an execution state, unlike the
		/// constants above.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "jsEmptyObject", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsEmptyObject(IntPtr es);

		[DllImport("mb.dll", EntryPoint = "jsEmptyArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsEmptyArray(IntPtr es);

		[DllImport("mb.dll", EntryPoint = "jsGlobalObject", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsGlobalObject(IntPtr es);

		[DllImport("mb.dll", EntryPoint = "jsToDouble", CallingConvention = CallingConvention.Cdecl)]
		public static extern double jsToDouble(IntPtr es, long v);

		/// <summary>
		/// Maps an execution state back to a view handle.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "jsGetWebView", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr jsGetWebView(IntPtr es);

		[DllImport("mb.dll", EntryPoint = "jsToFloat", CallingConvention = CallingConvention.Cdecl)]
		public static extern float jsToFloat(IntPtr es, long v);

		[DllImport("mb.dll", EntryPoint = "jsToInt", CallingConvention = CallingConvention.Cdecl)]
		public static extern int jsToInt(IntPtr es, long v);

		[DllImport("mb.dll", EntryPoint = "jsToBoolean", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool jsToBoolean(IntPtr es, long v);

		/// <summary>
		/// script is a raw pointer the caller allocates. wkeRunJSW takes UTF-16 text instead, and
		/// wkeRunJsByFrame adds a frame handle and a one-byte isInClosure flag.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeRunJS", CallingConvention = CallingConvention.Cdecl)]
		public static extern long wkeRunJS(IntPtr webView, IntPtr script);

		[DllImport("mb.dll", EntryPoint = "wkeRunJSW", CallingConvention = CallingConvention.Cdecl)]
		public static extern long wkeRunJSW(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string script);

		[DllImport("mb.dll", EntryPoint = "wkeRunJsByFrame", CallingConvention = CallingConvention.Cdecl)]
		public static extern long wkeRunJsByFrame(IntPtr webView, IntPtr frameId, IntPtr script, [MarshalAs(UnmanagedType.I1)] bool isInClosure);

		/// <summary>
		/// Global property names are sent as ANSI, unlike wkeJSGet, which takes UTF-16.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "jsSetGlobal", CallingConvention = CallingConvention.Cdecl)]
		public static extern void jsSetGlobal(IntPtr es, [In][MarshalAs(UnmanagedType.LPStr)] string prop, long v);

		[DllImport("mb.dll", EntryPoint = "jsGetGlobal", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsGetGlobal(IntPtr es, [In][MarshalAs(UnmanagedType.LPStr)] string prop);

		/// <summary>
		/// The dialog registrations follow the delegate keep-alive rule. wkeOnConfirmBox takes no
		/// context argument, so its callback's param cannot be supplied through it.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeOnAlertBox", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnAlertBox(IntPtr webView, MiniblinkPInvoke.AlertBoxCallback callback, IntPtr callbackParam);

		/// <summary>
		/// The returned int maps onto wkeRequestType: 0 is the invalid value, then 1 GET, 2 POST
		/// and 3 PUT.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeNetGetRequestMethod", CallingConvention = CallingConvention.Cdecl)]
		public static extern MiniblinkPInvoke.wkeRequestType wkeNetGetRequestMethod(IntPtr jobPtr);

		[DllImport("mb.dll", EntryPoint = "wkeOnDownload", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnDownload(IntPtr webView, MiniblinkPInvoke.wkeDownloadCallback callback, IntPtr param);

		[DllImport("mb.dll", EntryPoint = "wkeOnConfirmBox", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnConfirmBox(IntPtr webView, MiniblinkPInvoke.ConfirmBoxCallback callback);

		[DllImport("mb.dll", EntryPoint = "wkeOnPromptBox", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnPromptBox(IntPtr webView, MiniblinkPInvoke.wkePromptBoxCallback callback, IntPtr callbackParam);

		[DllImport("mb.dll", EntryPoint = "wkeGetViewDC", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetViewDC(IntPtr webView);

		/// <summary>
		/// message takes a wkeMouseMessage value cast to uint, and flags takes a wkeMouseFlags
		/// combination. For example, a left-button press with Control held at (10, 20) is message
		/// 513 with flags 1 | 8 = 9. The bool result comes back as one byte.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeFireMouseEvent", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeFireMouseEvent(IntPtr webView, uint message, int x, int y, uint flags);

		/// <summary>
		/// delta is a signed int, and flags uses the same wkeMouseFlags bits as wkeFireMouseEvent.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeFireMouseWheelEvent", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeFireMouseWheelEvent(IntPtr webView, int x, int y, int delta, uint flags);

		/// <summary>
		/// In the key imports, virtualKeyCode and charCode are unsigned and systemKey crosses as
		/// one byte; each returns the engine's one-byte result.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeFireKeyUpEvent", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeFireKeyUpEvent(IntPtr webView, uint virtualKeyCode, uint flags, [MarshalAs(UnmanagedType.I1)] bool systemKey);

		[DllImport("mb.dll", EntryPoint = "wkeFireKeyDownEvent", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeFireKeyDownEvent(IntPtr webView, uint virtualKeyCode, uint flags, [MarshalAs(UnmanagedType.I1)] bool systemKey);

		[DllImport("mb.dll", EntryPoint = "wkeFireKeyPressEvent", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeFireKeyPressEvent(IntPtr webView, uint charCode, uint flags, [MarshalAs(UnmanagedType.I1)] bool systemKey);

		[DllImport("mb.dll", EntryPoint = "wkeSetFocus", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetFocus(IntPtr webView);

		/// <summary>
		/// Returns wkeRect by value. This marshals directly because its four int fields are
		/// blittable, and wkeRect.ToRectangle converts it.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeGetCaretRect", CallingConvention = CallingConvention.Cdecl)]
		public static extern MiniblinkPInvoke.wkeRect wkeGetCaretRect(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeKillFocus", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeKillFocus(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeResize", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeResize(IntPtr webView, int w, int h);

		/// <summary>
		/// wkeGetCookie returns a raw pointer to narrow text, and wkeGetCookieW returns one to
		/// UTF-16 text. wkeSetCookie takes url and cookie as raw pointers that the caller allocates
		/// and frees.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeClearCookie", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeClearCookie(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeGetCookie", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetCookie(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeSetCookie", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetCookie(IntPtr webView, IntPtr url, IntPtr cookie);

		[DllImport("mb.dll", EntryPoint = "wkeGetCookieW", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetCookieW(IntPtr webView);

		/// <summary>
		/// The cookie-jar and local-storage paths are sent as UTF-16, so characters outside the
		/// ANSI code page survive.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetCookieJarPath", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetCookieJarPath(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string path);

		[DllImport("mb.dll", EntryPoint = "wkeSetCookieJarFullPath", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetCookieJarFullPath(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string path);

		[DllImport("mb.dll", EntryPoint = "wkeSetLocalStorageFullPath", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetLocalStorageFullPath(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string path);

		/// <summary>
		/// The return is marshaled as LPWStr, so the runtime copies the UTF-16 result into a
		/// managed string.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "Utf8StringToWkeChar", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.LPWStr)]
		public static extern string Utf8StringToWkeChar(IntPtr param0);

		/// <summary>
		/// The callback may run after this returns, so the delegate has to stay referenced until it
		/// has run. context is passed through as a bare pointer.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeCallOnMainThread", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeCallOnMainThread(EweCallBack _callback, IntPtr context);

		[DllImport("mb.dll", EntryPoint = "wkeCallOnMainThreadAndWait", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeCallOnMainThreadAndWait(EweCallBack _callback, IntPtr context);

		[DllImport("mb.dll", EntryPoint = "wkeCanGoBack", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeCanGoBack(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeCanGoForward", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeCanGoForward(IntPtr webView);

		/// <summary>
		/// param0 is sent as UTF-16, and the result comes back as a raw pointer.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "WkeCharToUtf8String", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr WkeCharToUtf8String([In][MarshalAs(UnmanagedType.LPWStr)] string param0);

		[DllImport("mb.dll", EntryPoint = "wkeContextMenuEvent", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeContextMenuEvent(IntPtr webView, int x, int y, uint flags);

		/// <summary>
		/// wkeCreateWebView returns the handle that most imports here take as webView. After
		/// wkeDestroyWebView, that handle should not be passed again.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeCreateWebView", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeCreateWebView();

		[DllImport("mb.dll", EntryPoint = "wkeCreateWindow", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeCreateWindow(IntPtr hParent);

		/// <summary>
		/// type takes a wkeWindowType value (0 popup, 1 transparent, 2 control), and x, y, width
		/// and height are plain ints.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeCreateWebWindow", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeCreateWebWindow(MiniblinkPInvoke.wkeWindowType type, IntPtr parent, int x, int y, int width, int height);

		[DllImport("mb.dll", EntryPoint = "wkeShowWindow", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeShowWindow(IntPtr webWindow, [MarshalAs(UnmanagedType.I1)] bool show);

		[DllImport("mb.dll", EntryPoint = "wkeDestroyWebView", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeDestroyWebView(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeEnableContextMenu", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEnableContextMenu(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool enable);

		[DllImport("mb.dll", EntryPoint = "wkeEnableWindow", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEnableWindow(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool enable);

		[DllImport("mb.dll", EntryPoint = "wkeFree", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeFree(IntPtr ptr);

		[DllImport("mb.dll", EntryPoint = "wkeGetContentHeight", CallingConvention = CallingConvention.Cdecl)]
		public static extern int wkeGetContentHeight(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeGetContentWidth", CallingConvention = CallingConvention.Cdecl)]
		public static extern int wkeGetContentWidth(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeGetHeight", CallingConvention = CallingConvention.Cdecl)]
		public static extern int wkeGetHeight(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeGetWidth", CallingConvention = CallingConvention.Cdecl)]
		public static extern int wkeGetWidth(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeGetZoomFactor", CallingConvention = CallingConvention.Cdecl)]
		public static extern float wkeGetZoomFactor(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeGoBack", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeGoBack(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeEditorSelectAll", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorSelectAll(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeGoForward", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeGoForward(IntPtr webView);

		/// <summary>
		/// wkeInitialize takes no settings. wkeInitializeEx and wkeConfigure take a pointer to a
		/// wkeSettings block, which wkeInitializeExWrap and wkeConfigureWrap in MiniblinkPInvoke.cs
		/// allocate, fill and free around the call.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeInitialize", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeInitialize();

		[DllImport("mb.dll", EntryPoint = "wkeInitializeEx", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeInitializeEx(IntPtr settings);

		[DllImport("mb.dll", EntryPoint = "wkeConfigure", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeConfigure(IntPtr settings);

		/// <summary>
		/// Each state query from here to wkeIsTransparent returns one byte (I1).
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeIsCookieEnabled", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsCookieEnabled(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeIsDirty", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsDirty(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeIsLoadComplete", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsLoadComplete(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeIsLoading", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsLoading(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeIsLoadingCompleted", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsLoadingCompleted(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeIsLoadingFailed", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsLoadingFailed(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeIsLoadingSucceeded", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsLoadingSucceeded(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeIsTransparent", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsTransparent(IntPtr webView);

		/// <summary>
		/// EntryPoint keeps the export's spelling. Renaming the managed method is harmless, but the
		/// string has to stay exactly as it is.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeJSCollectGarbge", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeJSCollectGarbge();

		/// <summary>
		/// proName is sent as UTF-16, unlike jsGet and jsGetGlobal, which take ANSI names.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeJSGet", CallingConvention = CallingConvention.Cdecl)]
		public static extern long wkeJSGet(IntPtr es, long jsValue, [In][MarshalAs(UnmanagedType.LPWStr)] string proName);

		[DllImport("mb.dll", EntryPoint = "wkeLimitPlugins", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeLimitPlugins(IntPtr handle, [MarshalAs(UnmanagedType.I1)] bool b);

		[DllImport("mb.dll", EntryPoint = "wkeLoadFile", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeLoadFile(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string filename);

		/// <summary>
		/// wkeLoadHTML sends ANSI and wkeLoadHTMLW sends UTF-16, while wkeLoadURL takes a raw
		/// pointer owned by the caller.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeLoadHTML", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeLoadHTML(IntPtr webView, [In][MarshalAs(UnmanagedType.LPStr)] string html);

		[DllImport("mb.dll", EntryPoint = "wkeLoadHTMLW", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeLoadHTMLW(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string html);

		[DllImport("mb.dll", EntryPoint = "wkeLoadURL", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeLoadURL(IntPtr webView, IntPtr url);

		/// <summary>
		/// The explicit LPWStr overrides CharSet.Auto for these parameters, so the text always goes
		/// as UTF-16.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeLoadURLW", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
		public static extern void wkeLoadURLW(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string url);

		[DllImport("mb.dll", EntryPoint = "wkeLoadFileW", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
		public static extern void wkeLoadFileW(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string url);

		[DllImport("mb.dll", EntryPoint = "wkeLoadW", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
		public static extern void wkeLoadW(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string url);

		[DllImport("mb.dll", EntryPoint = "wkeMalloc", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeMalloc(int size);

		/// <summary>
		/// The wkeOn registrations from here down each take a view, a delegate and an opaque
		/// context pointer. Each delegate must stay referenced, as described at wkeOnLoadUrlBegin.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeOnConsole", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnConsole(IntPtr webView, MiniblinkPInvoke.wkeConsoleMessageCallback callback, IntPtr param);

		[DllImport("mb.dll", EntryPoint = "wkeOnCreateView", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnCreateView(IntPtr webView, MiniblinkPInvoke.wkeCreateViewCallback callback, IntPtr param);

		[DllImport("mb.dll", EntryPoint = "wkeOnDocumentReady", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnDocumentReady(IntPtr webView, MiniblinkPInvoke.wkeDocumentReadyCallback callback, IntPtr param);

		[DllImport("mb.dll", EntryPoint = "wkeOnDocumentReady2", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnDocumentReady2(IntPtr webView, MiniblinkPInvoke.wkeDocumentReady2Callback callback, IntPtr param);

		[DllImport("mb.dll", EntryPoint = "wkeOnLoadingFinish", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnLoadingFinish(IntPtr webView, MiniblinkPInvoke.wkeLoadingFinishCallback callback, IntPtr param);

		[DllImport("mb.dll", EntryPoint = "wkeOnNavigation", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnNavigation(IntPtr webView, MiniblinkPInvoke.wkeNavigationCallback callback, IntPtr param);

		/// <summary>
		/// contextOut is a caller-supplied pointer, and webFrameId is a frame handle of the same
		/// kind the callbacks receive as frameId.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeWebFrameGetMainWorldScriptContext", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeWebFrameGetMainWorldScriptContext(IntPtr webView, IntPtr webFrameId, IntPtr contextOut);

		[DllImport("mb.dll", EntryPoint = "wkeOnPaintUpdated", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnPaintUpdated(IntPtr webView, MiniblinkPInvoke.wkePaintUpdatedCallback callback, IntPtr callbackParam);

		[DllImport("mb.dll", EntryPoint = "wkeOnTitleChanged", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnTitleChanged(IntPtr webView, MiniblinkPInvoke.TitleChangedCallback callback, IntPtr callbackParam);

		[DllImport("mb.dll", EntryPoint = "wkeOnURLChanged", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnURLChanged(IntPtr webView, MiniblinkPInvoke.UrlChangedCallback callback, IntPtr callbackParam);

		/// <summary>
		/// Reuses the TitleChangedCallback delegate type, whose three-pointer shape also fits this
		/// event.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeOnMouseOverUrlChanged", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnMouseOverUrlChanged(IntPtr webView, MiniblinkPInvoke.TitleChangedCallback callback, IntPtr callbackParam);

		[DllImport("mb.dll", EntryPoint = "wkeOnURLChanged2", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnURLChanged2(IntPtr webView, MiniblinkPInvoke.wkeUrlChangedCallback2 callback, IntPtr callbackParam);

		/// <summary>
		/// postData is marshaled as ANSI text, and postLen is passed separately from it.
		/// wkePostURLW changes only url to UTF-16.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkePostURL", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkePostURL(IntPtr wkeView, [In][MarshalAs(UnmanagedType.LPStr)] string url, [In][MarshalAs(UnmanagedType.LPStr)] string postData, int postLen);

		[DllImport("mb.dll", EntryPoint = "wkePostURLW", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkePostURLW(IntPtr wkeView, [In][MarshalAs(UnmanagedType.LPWStr)] string url, [In][MarshalAs(UnmanagedType.LPStr)] string postData, int postLen);

		[DllImport("mb.dll", EntryPoint = "wkeReload", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeReload(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeSetCookieEnabled", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetCookieEnabled(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool enable);

		/// <summary>
		/// The menu item setters take no view handle, and item and text are sent as ANSI.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetMenuItemText", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetMenuItemText([In][MarshalAs(UnmanagedType.LPStr)] string item, [In][MarshalAs(UnmanagedType.LPStr)] string text);

		[DllImport("mb.dll", EntryPoint = "wkeSetMenuItemVisible", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetMenuItemVisible([In][MarshalAs(UnmanagedType.LPStr)] string item, [MarshalAs(UnmanagedType.I1)] bool enable);

		/// <summary>
		/// transparent crosses as one byte, and wkeSetZoomFactor takes a 32-bit float.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetTransparent", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetTransparent(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool transparent);

		[DllImport("mb.dll", EntryPoint = "wkeSetZoomFactor", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetZoomFactor(IntPtr webView, float factor);

		[DllImport("mb.dll", EntryPoint = "wkeStopLoading", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeStopLoading(IntPtr webView);

		/// <summary>
		/// Returns a raw pointer for the caller to decode.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeTitleW", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeTitleW(IntPtr webView);

		[DllImport("mb.dll", EntryPoint = "wkeWindowOnPaint", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeWindowOnPaint(IntPtr webView, IntPtr bits, int pitch);

		[DllImport("mb.dll", EntryPoint = "wkeFinalize", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeFinalize();

		/// <summary>
		/// Takes a UTF-16 directory and no view handle.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetStoragePath", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetStoragePath([In][MarshalAs(UnmanagedType.LPWStr)] string directory);

		[DllImport("mb.dll", EntryPoint = "wkeGetVersionString", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetVersionString();

		/// <summary>
		/// The script-context registrations report frameId and context as bare pointers, plus int
		/// group and world ids.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeOnWillReleaseScriptContext", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnWillReleaseScriptContext(IntPtr webView, MiniblinkPInvoke.wkeWillReleaseScriptContextCallback callback, IntPtr callbackParam);

		[DllImport("mb.dll", EntryPoint = "wkeOnDidCreateScriptContext", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnDidCreateScriptContext(IntPtr webView, MiniblinkPInvoke.wkeDidCreateScriptContextCallback callback, IntPtr callbackParam);

		/// <summary>
		/// frameId is a frame handle, and the answer comes back as one byte.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeIsMainFrame", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsMainFrame(IntPtr webView, IntPtr frameId);

		/// <summary>
		/// proxy goes by reference, so the marshaler copies the struct into native memory for the
		/// call. hostname is cut to 99 ANSI characters plus a terminator, and username and password
		/// to 49 each.
		/// </summary>
		[DllImport("mb.dll", EntryPoint = "wkeSetViewProxy", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetViewProxy(IntPtr webView, ref MiniblinkPInvoke.wkeProxy proxy);

		/// <summary>
		/// Returns the dictionary that the static constructor in MiniblinkPInvoke.cs creates, the
		/// same instance every time. The property has no setter, but callers can still add or
		/// remove entries. Keys compare with the default case-sensitive ordinal string comparer.
		/// </summary>
		public static Dictionary<string, Assembly> ResourceAssemblys
		{
			get
			{
				return resourceAssemblys;
			}
		}
	}
}
