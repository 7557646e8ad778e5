/*
 * Holds the managed side of the mb.dll binding: a static constructor, marshaling helpers for
 * engine settings and UTF-8 text, the JsValue wrapper over script value handles, and the enums,
 * structs and callback delegates that the imports take or return. wkeInitializeExWrap and
 * wkeConfigureWrap copy a wkeSettings into unmanaged memory for the length of one native call.
 * Utf8StringToIntptr and Utf8IntptrToString convert between .NET strings and zero-terminated UTF-8
 * buffers, and JsValue uses both to move strings into and out of the script engine. Struct field
 * order and MarshalAs sizes define the native layout, so they have to match what the engine reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
	public static partial class MiniblinkPInvoke
	{
		/// <summary>
		/// Runs once, before any member of MiniblinkPInvoke is first used.
		/// Application.AddMessageFilter attaches the filter to the calling thread's message loop,
		/// so it only sees messages pumped on the thread that first touches this class.
		/// </summary>
		static MiniblinkPInvoke()
		{
			resourceAssemblys = new Dictionary<string, global::System.Reflection.Assembly>();
			Application.AddMessageFilter(new MessageFilter());
		}

		/// <summary>
		/// Marshal.SizeOf gives the native size of wkeSettings, including the fixed ByValTStr
		/// buffers inside wkeProxy. StructureToPtr gets fDeleteOld false because the fresh block
		/// holds nothing to release. The block is freed right after wkeInitializeEx returns, so the
		/// settings are readable only during the call.
		/// </summary>
		public static void wkeInitializeExWrap(MiniblinkPInvoke.wkeSettings settings)
		{
			IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(settings));
			Marshal.StructureToPtr(settings, ptr, false);
			wkeInitializeEx(ptr);
			Marshal.FreeHGlobal(ptr);
		}

		/// <summary>
		/// Follows the same allocate, copy, call and free sequence as wkeInitializeExWrap, but
		/// calls wkeConfigure.
		/// </summary>
		public static void wkeConfigureWrap(MiniblinkPInvoke.wkeSettings settings)
		{
			IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(settings));
			Marshal.StructureToPtr(settings, ptr, false);
			wkeConfigure(ptr);
			Marshal.FreeHGlobal(ptr);
		}

		public static string Utf8IntptrToString(this IntPtr ptr, int length = 0)
		{
			// This is an extension method on IntPtr, so callers write ptr.Utf8IntptrToString().
			// The length parameter defaults to 0 when left out: the string then ends at the first
			// zero byte.
			if (ptr == IntPtr.Zero)
			{
				return null;
			}
			// With no length given, the loop counts bytes up to the first zero: for 'h', 'i', 0 it
			// stops at 2 and the result is "hi". With a given length, exactly that many bytes are
			// copied, zero bytes included.
			if (length == 0)
			{
				while (Marshal.ReadByte(ptr, length) != 0)
				{
					length++;
				}
			}
			// A negative length makes this array allocation throw OverflowException.
			byte[] bytes = new byte[length];
			Marshal.Copy(ptr, bytes, 0, length);
			return Encoding.UTF8.GetString(bytes);
		}

		public static IntPtr Utf8StringToIntptr(this string str)
		{
			// This is an extension method on string, the reverse direction of Utf8IntptrToString.
			// The returned IntPtr crosses into native code as a raw pointer; the caller frees it
			// with Marshal.FreeHGlobal.
			byte[] bytes = Encoding.UTF8.GetBytes(str ?? "");
			// One extra byte holds the zero terminator that native readers scan for. For example,
			// "é" encodes to two UTF-8 bytes, so three are allocated and the last is set to 0.
			IntPtr ptr = Marshal.AllocHGlobal(bytes.Length + 1);
			Marshal.Copy(bytes, 0, ptr, bytes.Length);
			Marshal.WriteByte(ptr, bytes.Length, 0);
			return ptr;
		}

		/// <summary>
		/// DebuggerBrowsableState.Never hides the field from the debugger's variable windows;
		/// PageNameSpace is the way to reach it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static string pageNameSpace;

		/// <summary>
		/// Created once in the static constructor and exposed through ResourceAssemblys.
		/// </summary>
		private static Dictionary<string, global::System.Reflection.Assembly> resourceAssemblys;

		/// <summary>
		/// The field order x, y, w, h fixes the sequential native layout that wkeGetCaretRect
		/// returns by value, so reordering the fields would scramble the caret rectangle.
		/// </summary>
		public struct wkeRect
		{
			/// <summary>
			/// w and h become Width and Height. So x 5, y 8, w 2, h 16 gives a rectangle spanning x
			/// 5 to 7 and y 8 to 24.
			/// </summary>
			public global::System.Drawing.Rectangle ToRectangle()
			{
				return new global::System.Drawing.Rectangle(x, y, w, h);
			}

			public int x;

			public int y;

			public int w;

			public int h;
		}

		/// <summary>
		/// Pairs a 64-bit script value handle with the execution state it belongs to. Most members
		/// pass both to the native call, and the class releases nothing when it is dropped.
		/// </summary>
		public class JsValue
		{
			public JsValue(long value, IntPtr jsExecState)
			{
				this.value = value;
				this.jsExecState = jsExecState;
			}

			/// <summary>
			/// Reads argument argIndex of the native call in progress through jsArg. Indexes from 0
			/// to ArgCount(jsExecState) - 1 address the supplied arguments.
			/// </summary>
			public JsValue(IntPtr jsExecState, int argIndex)
			{
				this.value = jsArg(jsExecState, argIndex);
				this.jsExecState = jsExecState;
			}

			public static int ArgCount(IntPtr jsExecState)
			{
				return jsArgCount(jsExecState);
			}

			public static long JsDouble(double d)
			{
				return jsDouble(d);
			}

			public static long JsFalse()
			{
				return jsFalse();
			}

			public static long JsFloat(float f)
			{
				return jsFloat(f);
			}

			public static long JsInt(int n)
			{
				return jsInt(n);
			}

			public static long JsNull()
			{
				return jsNull();
			}

			/// <summary>
			/// Converts str to a zero-terminated UTF-8 buffer, lets jsString build the script
			/// string from it, then frees the buffer before returning the handle.
			/// </summary>
			public static long JsString(IntPtr jsExecState, string str)
			{
				IntPtr ptr = str.Utf8StringToIntptr();
				long result = jsString(jsExecState, ptr);
				Marshal.FreeHGlobal(ptr);
				return result;
			}

			public static long JsTrue()
			{
				return jsTrue();
			}

			public static long JsUndefined()
			{
				return jsUndefined();
			}

			public bool ToBool()
			{
				return jsToBoolean(jsExecState, value);
			}

			public double ToDouble()
			{
				return jsToDouble(jsExecState, value);
			}

			public float ToFloat()
			{
				return jsToFloat(jsExecState, value);
			}

			public int ToInt()
			{
				return jsToInt(jsExecState, value);
			}

			/// <summary>
			/// jsToString returns a pointer whose bytes are decoded as UTF-8 up to the first zero
			/// byte; a zero pointer gives null.
			/// </summary>
			public override string ToString()
			{
				return jsToString(jsExecState, value).Utf8IntptrToString();
			}

			/// <summary>
			/// jsTypeOf needs only the value handle, so the execution state is not consulted here.
			/// </summary>
			public MiniblinkPInvoke.jsType JsType
			{
				get
				{
					return jsTypeOf(value);
				}
			}

			public long Value
			{
				get
				{
					return value;
				}
			}

			public IntPtr JsExecState
			{
				get
				{
					return jsExecState;
				}
			}

			/// <summary>
			/// jsGet converts prop to ANSI, and the returned handle is wrapped with the same
			/// execution state as this value.
			/// </summary>
			public MiniblinkPInvoke.JsValue Get(string prop)
			{
				return new MiniblinkPInvoke.JsValue(jsGet(jsExecState, value, prop), jsExecState);
			}

			/// <summary>
			/// Only v.Value is passed on, so v must be non-null, and its own execution state is not
			/// compared with this one.
			/// </summary>
			public void Set(string prop, MiniblinkPInvoke.JsValue v)
			{
				jsSet(jsExecState, value, prop, v.Value);
			}

			private IntPtr jsExecState;

			private long value;
		}

		public enum WkeCursorInfo
		{
			WkeCursorInfoPointer,
			WkeCursorInfoCross,
			WkeCursorInfoHand,
			WkeCursorInfoIBeam,
			WkeCursorInfoWait,
			WkeCursorInfoHelp,
			WkeCursorInfoEastResize,
			WkeCursorInfoNorthResize,
			WkeCursorInfoNorthEastResize,
			WkeCursorInfoNorthWestResize,
			WkeCursorInfoSouthResize,
			WkeCursorInfoSouthEastResize,
			WkeCursorInfoSouthWestResize,
			WkeCursorInfoWestResize,
			WkeCursorInfoNorthSouthResize,
			WkeCursorInfoEastWestResize,
			WkeCursorInfoNorthEastSouthWestResize,
			WkeCursorInfoNorthWestSouthEastResize,
			WkeCursorInfoColumnResize,
			WkeCursorInfoRowResize,
			WkeCursorInfoMiddlePanning,
			WkeCursorInfoEastPanning,
			WkeCursorInfoNorthPanning,
			WkeCursorInfoNorthEastPanning,
			WkeCursorInfoNorthWestPanning,
			WkeCursorInfoSouthPanning,
			WkeCursorInfoSouthEastPanning,
			WkeCursorInfoSouthWestPanning,
			WkeCursorInfoWestPanning,
			WkeCursorInfoMove,
			WkeCursorInfoVerticalText,
			WkeCursorInfoCell,
			WkeCursorInfoContextMenu,
			WkeCursorInfoAlias,
			WkeCursorInfoProgress,
			WkeCursorInfoNoDrop,
			WkeCursorInfoCopy,
			WkeCursorInfoNone,
			WkeCursorInfoNotAllowed,
			WkeCursorInfoZoomIn,
			WkeCursorInfoZoomOut,
			WkeCursorInfoGrab,
			WkeCursorInfoGrabbing,
			WkeCursorInfoCustom
		}

		/// <summary>
		/// jsTypeOf and jsArgType return these values, numbered from 0 for JSTYPE_NUMBER to 6 for
		/// JSTYPE_ARRAY.
		/// </summary>
		public enum jsType
		{
			JSTYPE_NUMBER,
			JSTYPE_STRING,
			JSTYPE_BOOLEAN,
			JSTYPE_OBJECT,
			JSTYPE_FUNCTION,
			JSTYPE_UNDEFINED,
			JSTYPE_ARRAY
		}

		/// <summary>
		/// Passed by reference to jsFunction. The struct has no StructLayout or CharSet, so it lays
		/// out sequentially with ANSI text: typeName occupies a fixed 100-byte buffer, and longer
		/// names are cut to 99 characters. The four delegate fields become function pointers and
		/// must stay referenced while the script object exists.
		/// </summary>
		public struct tagjsData
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
			public string typeName;

			public MiniblinkPInvoke.jsGetPropertyCallback propertyGet;

			public MiniblinkPInvoke.jsSetPropertyCallback propertySet;

			public MiniblinkPInvoke.jsFinalizeCallback finalize;

			public MiniblinkPInvoke.jsCallAsFunctionCallback callAsFunction;
		}

		/// <summary>
		/// A member without a value follows the previous one, so wkeLevelError is 3. wkeLevelLast
		/// and wkeLevelInfo share 5, so converting 5 back to text can yield either name.
		/// </summary>
		public enum wkeConsoleLevel
		{
			wkeLevelDebug = 4,
			wkeLevelLog = 1,
			wkeLevelInfo = 5,
			wkeLevelWarning = 2,
			wkeLevelError,
			wkeLevelRevokedError = 6,
			wkeLevelLast = 5
		}

		/// <summary>
		/// Received by reference in wkeDocumentReadyCallback; url and the two execution states are
		/// bare pointers.
		/// </summary>
		public struct wkeDocumentReadyInfo
		{
			public IntPtr url;

			public IntPtr frameJSState;

			public IntPtr mainFrameJSState;
		}

		public enum wkeLoadingResult
		{
			WKE_LOADING_SUCCEEDED,
			WKE_LOADING_FAILED,
			WKE_LOADING_CANCELED
		}

		public enum wkeMessageLevel
		{
			WKE_MESSAGE_LEVEL_TIP,
			WKE_MESSAGE_LEVEL_LOG,
			WKE_MESSAGE_LEVEL_WARNING,
			WKE_MESSAGE_LEVEL_ERROR,
			WKE_MESSAGE_LEVEL_DEBUG
		}

		public enum wkeMessageSource
		{
			WKE_MESSAGE_SOURCE_HTML,
			WKE_MESSAGE_SOURCE_XML,
			WKE_MESSAGE_SOURCE_JS,
			WKE_MESSAGE_SOURCE_NETWORK,
			WKE_MESSAGE_SOURCE_CONSOLE_API,
			WKE_MESSAGE_SOURCE_OTHER
		}

		public enum wkeMessageType
		{
			WKE_MESSAGE_TYPE_LOG,
			WKE_MESSAGE_TYPE_DIR,
			WKE_MESSAGE_TYPE_DIR_XML,
			WKE_MESSAGE_TYPE_TRACE,
			WKE_MESSAGE_TYPE_START_GROUP,
			WKE_MESSAGE_TYPE_START_GROUP_COLLAPSED,
			WKE_MESSAGE_TYPE_END_GROUP,
			WKE_MESSAGE_TYPE_ASSERT
		}

		/// <summary>
		/// Bits combine with |: left button with Control is 1 | 8 = 9. WKE_RBUTTON gets 2 by
		/// following WKE_LBUTTON.
		/// </summary>
		public enum wkeMouseFlags
		{
			WKE_LBUTTON = 1,
			WKE_RBUTTON,
			WKE_SHIFT = 4,
			WKE_CONTROL = 8,
			WKE_MBUTTON = 16
		}

		/// <summary>
		/// Numbered upward from 512, the Win32 WM_MOUSEMOVE value, each member one higher.
		/// WKE_MSG_LBUTTONDOWN is 513 and WKE_MSG_MOUSEWHEEL is 522, matching the Win32 WM_ mouse
		/// message values, so a WinForms Message.Msg in that range can be cast to this type for
		/// wkeFireMouseEvent.
		/// </summary>
		public enum wkeMouseMessage : uint
		{
			WKE_MSG_MOUSEMOVE = 512u,
			WKE_MSG_LBUTTONDOWN,
			WKE_MSG_LBUTTONUP,
			WKE_MSG_LBUTTONDBLCLK,
			WKE_MSG_RBUTTONDOWN,
			WKE_MSG_RBUTTONUP,
			WKE_MSG_RBUTTONDBLCLK,
			WKE_MSG_MBUTTONDOWN,
			WKE_MSG_MBUTTONUP,
			WKE_MSG_MBUTTONDBLCLK,
			WKE_MSG_MOUSEWHEEL
		}

		public enum wkeNavigationAction
		{
			WKE_NAVIGATION_CONTINUE,
			WKE_NAVIGATION_ABORT,
			WKE_NAVIGATION_DOWNLOAD
		}

		public enum wkeNavigationType
		{
			WKE_NAVIGATION_TYPE_LINKCLICK,
			WKE_NAVIGATION_TYPE_FORMSUBMITTE,
			WKE_NAVIGATION_TYPE_BACKFORWARD,
			WKE_NAVIGATION_TYPE_RELOAD,
			WKE_NAVIGATION_TYPE_FORMRESUBMITT,
			WKE_NAVIGATION_TYPE_OTHER
		}

		/// <summary>
		/// elementSize is widened to pointer size (SysUInt). isDirty has no MarshalAs, so it is
		/// laid out as a four-byte BOOL.
		/// </summary>
		public struct wkePostBodyElements
		{
			public int size;

			public IntPtr element;

			[MarshalAs(UnmanagedType.SysUInt)]
			public uint elementSize;

			public bool isDirty;
		}

		/// <summary>
		/// Uses sequential ANSI layout: hostname is a fixed 100-byte field and username and
		/// password are 50 bytes each. Text is cut to one less than the size to leave room for the
		/// terminator, and port holds 0 to 65535.
		/// </summary>
		public struct wkeProxy
		{
			public MiniblinkPInvoke.wkeProxyType type;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
			public string hostname;

			public ushort port;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
			public string username;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
			public string password;
		}

		public enum wkeProxyType
		{
			WKE_PROXY_NONE,
			WKE_PROXY_HTTP,
			WKE_PROXY_SOCKS4,
			WKE_PROXY_SOCKS4A,
			WKE_PROXY_SOCKS5,
			WKE_PROXY_SOCKS5HOSTNAME
		}

		public enum wkeRequestType
		{
			kWkeRequestTypeInvalidation,
			kWkeRequestTypeGet,
			kWkeRequestTypePost,
			kWkeRequestTypePut
		}

		/// <summary>
		/// Bit values to OR together: proxy plus paint callbacks on another thread is 1 | 4 = 5.
		/// </summary>
		public enum wkeSettingMask
		{
			WKE_SETTING_PROXY = 1,
			WKE_SETTING_PAINTCALLBACK_IN_OTHER_THREAD = 4
		}

		/// <summary>
		/// Copied into unmanaged memory by wkeInitializeExWrap and wkeConfigureWrap, with the proxy
		/// laid out first and the mask after it.
		/// </summary>
		public struct wkeSettings
		{
			public MiniblinkPInvoke.wkeProxy proxy;

			public MiniblinkPInvoke.wkeSettingMask mask;
		}

		/// <summary>
		/// Four ints followed by seven one-byte flags (I1), so the native struct sees single-byte
		/// bools right after height.
		/// </summary>
		public struct wkeWindowFeatures
		{
			public int x;

			public int y;

			public int width;

			public int height;

			[MarshalAs(UnmanagedType.I1)]
			public bool menuBarVisible;

			[MarshalAs(UnmanagedType.I1)]
			public bool statusBarVisible;

			[MarshalAs(UnmanagedType.I1)]
			public bool toolBarVisible;

			[MarshalAs(UnmanagedType.I1)]
			public bool locationBarVisible;

			[MarshalAs(UnmanagedType.I1)]
			public bool scrollbarsVisible;

			[MarshalAs(UnmanagedType.I1)]
			public bool resizable;

			[MarshalAs(UnmanagedType.I1)]
			public bool fullscreen;
		}

		/// <summary>
		/// Passed as type to wkeCreateWebWindow, with values 0 to 2 in declaration order.
		/// </summary>
		public enum wkeWindowType
		{
			WKE_WINDOW_TYPE_POPUP,
			WKE_WINDOW_TYPE_TRANSPARENT,
			WKE_WINDOW_TYPE_CONTROL
		}

		// The engine's callbacks and the structs that its imports take. The engine calls them
		// with the C calling convention; each string argument is one of the engine's own string
		// handles (read it with wkeGetString), unless it is named otherwise.
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void AlertBoxCallback(IntPtr webView, IntPtr param, IntPtr msg);

		/// <summary>
		/// Returns its answer to the engine as one byte (I1).
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public delegate bool ConfirmBoxCallback(IntPtr webView, IntPtr param, IntPtr msg);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void TitleChangedCallback(IntPtr webView, IntPtr param, IntPtr title);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void UrlChangedCallback(IntPtr webView, IntPtr param, IntPtr url);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkeUrlChangedCallback2(IntPtr webView, IntPtr param, IntPtr frameId, IntPtr url);

		/// <summary>
		/// propertyName arrives as ANSI text that the marshaler copies into a managed string, and
		/// the return is a value handle.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate long jsGetPropertyCallback(IntPtr es, long obj, [MarshalAs(UnmanagedType.LPStr)] string propertyName);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public delegate bool jsSetPropertyCallback(IntPtr es, long obj, [MarshalAs(UnmanagedType.LPStr)] string propertyName, long value);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void jsFinalizeCallback(IntPtr data);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate long jsCallAsFunctionCallback(IntPtr es, long obj, IntPtr args, int argCount);

		/// <summary>
		/// Bound through wkeJsBindFunction, wkeJsBindGetter and wkeJsBindSetter. Read arguments
		/// with jsArg or JsValue(es, index), and return a value handle such as
		/// JsValue.JsUndefined().
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate long wkeJsNativeFunction(IntPtr es, IntPtr param);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkeConsoleMessageCallback(IntPtr webView, IntPtr param, MiniblinkPInvoke.wkeConsoleLevel level, IntPtr message, IntPtr sourceName, uint sourceLine, IntPtr stackTrace);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate IntPtr wkeCreateViewCallback(IntPtr webView, IntPtr param, MiniblinkPInvoke.wkeNavigationType navigationType, IntPtr url, IntPtr windowFeatures);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkeDidCreateScriptContextCallback(IntPtr webView, IntPtr param, IntPtr frameId, IntPtr context, int extensionGroup, int worldId);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkeWillReleaseScriptContextCallback(IntPtr webView, IntPtr param, IntPtr frameId, IntPtr context, int worldId);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkeDocumentReadyCallback(IntPtr webView, IntPtr param, ref MiniblinkPInvoke.wkeDocumentReadyInfo info);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkeDocumentReady2Callback(IntPtr webView, IntPtr param, IntPtr frameId);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public delegate bool wkeDownloadCallback(IntPtr webView, IntPtr param, IntPtr url);

		/// <summary>
		/// job is the request handle that wkeNetSetData, wkeNetSetMIMEType, wkeNetHookRequest and
		/// wkeNetCancelRequest take. The one-byte return is the callback's answer to the engine.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public delegate bool wkeLoadUrlBeginCallback(IntPtr webView, IntPtr param, IntPtr url, IntPtr job);

		/// <summary>
		/// buf is a raw pointer to len bytes; Marshal.Copy moves them into a managed array during
		/// the callback.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkeLoadUrlEndCallback(IntPtr webView, IntPtr param, IntPtr url, IntPtr job, IntPtr buf, int len);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkeLoadingFinishCallback(IntPtr webView, IntPtr param, IntPtr url, MiniblinkPInvoke.wkeLoadingResult result, IntPtr failedReason);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public delegate bool wkeNavigationCallback(IntPtr webView, IntPtr param, MiniblinkPInvoke.wkeNavigationType navigationType, IntPtr url);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public delegate bool wkeNetResponseCallback(IntPtr webView, IntPtr param, IntPtr url, IntPtr job);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkeOnShowDevtoolsCallback(IntPtr webView, IntPtr param);

		/// <summary>
		/// hdc is a device context and x, y, cx, cy describe the updated area; the delegate follows
		/// the keep-alive rule of every registration.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkePaintUpdatedCallback(IntPtr webView, IntPtr param, IntPtr hdc, int x, int y, int cx, int cy);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public delegate bool wkePromptBoxCallback(IntPtr webView, IntPtr param, IntPtr msg, IntPtr defaultResult, IntPtr result);

		/// <summary>
		/// Taken by wkeCallOnMainThread and wkeCallOnMainThreadAndWait.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void EweCallBack(IntPtr context);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkeDraggableRegionsChangedCallback(IntPtr webView, IntPtr param, IntPtr rects, int rectCount);

		/// <summary>
		/// data and dragImageOffset arrive by reference, and mask is a wkeWebDragOperationsMask
		/// flag set.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkeStartDraggingCallback(IntPtr webView, IntPtr param, IntPtr frame, ref MiniblinkPInvoke.wkeWebDragData data, MiniblinkPInvoke.wkeWebDragOperationsMask mask, IntPtr image, ref MiniblinkPInvoke.POINT dragImageOffset);

		/// <summary>
		/// Two sequential ints, the same layout as System.Drawing.Point, passed by reference in the
		/// drag-target imports.
		/// </summary>
		public struct POINT
		{
			public int x;

			public int y;
		}

		/// <summary>
		/// [Flags] lets values combine and print as lists: Copy | Move is 17 and prints
		/// "wkeWebDragOperationCopy, wkeWebDragOperationMove". wkeWebDragOperationEvery is -1, with
		/// all bits set.
		/// </summary>
		[Flags]
		public enum wkeWebDragOperationsMask
		{
			wkeWebDragOperationNone = 0,
			wkeWebDragOperationCopy = 1,
			wkeWebDragOperationLink = 2,
			wkeWebDragOperationGeneric = 4,
			wkeWebDragOperationPrivate = 8,
			wkeWebDragOperationMove = 16,
			wkeWebDragOperationDelete = 32,
			wkeWebDragOperationEvery = -1
		}

		/// <summary>
		/// The two IntPtr fields are bare pointers and the two int fields are 32-bit, in this
		/// sequential order.
		/// </summary>
		public struct wkeWebDragData
		{
			public IntPtr m_itemList;

			public int m_itemListLength;

			public int m_modifierKeyState;

			public IntPtr m_filesystemId;
		}
	}
}
