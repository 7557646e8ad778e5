using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
	// Token: 0x02000010 RID: 16
	public static partial class MiniblinkPInvoke
	{
		// Token: 0x17000038 RID: 56
		// (get) Token: 0x06000024 RID: 36 RVA: 0x00002F00 File Offset: 0x00001100
		// (set) Token: 0x06000025 RID: 37 RVA: 0x00002177 File Offset: 0x00000377
		public static string PageNameSpace
		{
			// The backing field pageNameSpace is hidden from the debugger through
			// DebuggerBrowsable(Never). Inspect it through this property instead.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pageNameSpace;
			}
			// The setter is a static member, so one value is shared by every web view in the
			// process.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pageNameSpace = value;
			}
		}

		// Token: 0x0600002C RID: 44
		[DllImport("mb.dll", EntryPoint = "wkeSetHandleOffset", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetHandleOffset(IntPtr webView, int x, int y);

		// Token: 0x0600002D RID: 45
		[DllImport("mb.dll", EntryPoint = "wkeSetHandle", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetHandle(IntPtr webView, IntPtr wnd);

		// Token: 0x0600002E RID: 46
		[DllImport("mb.dll", EntryPoint = "wkeSetNpapiPluginsEnabled", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetNpapiPluginsEnabled(IntPtr webView, [MarshalAs(UnmanagedType.Bool)] bool Enable);

		// Token: 0x0600002F RID: 47
		[DllImport("mb.dll", EntryPoint = "wkeSetHeadlessEnabled", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetHeadlessEnabled(IntPtr webView, [MarshalAs(UnmanagedType.Bool)] bool Enable);

		// Token: 0x06000030 RID: 48
		[DllImport("mb.dll", EntryPoint = "wkeSetViewNetInterface", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetViewNetInterface(IntPtr webView, IntPtr netInterface);

		// Token: 0x06000031 RID: 49
		[DllImport("mb.dll", EntryPoint = "wkeNetCancelRequest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeNetCancelRequest(IntPtr jobPtr);

		// Token: 0x06000032 RID: 50
		[DllImport("mb.dll", EntryPoint = "wkeSetCspCheckEnable", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetCspCheckEnable(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool Enable);

		// Token: 0x06000033 RID: 51
		[DllImport("mb.dll", EntryPoint = "wkeSetNavigationToNewWindowEnable", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetNavigationToNewWindowEnable(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool Enable);

		// Token: 0x06000034 RID: 52
		[DllImport("mb.dll", EntryPoint = "wkeSetTouchEnabled", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetTouchEnabled(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool Enable);

		// Token: 0x06000035 RID: 53
		[DllImport("mb.dll", EntryPoint = "wkeSetMemoryCacheEnable", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetMemoryCacheEnable(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool Enable);

		// Token: 0x06000036 RID: 54
		[DllImport("mb.dll", EntryPoint = "wkeOnLoadUrlBegin", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnLoadUrlBegin(IntPtr webView, MiniblinkPInvoke.wkeLoadUrlBeginCallback callback, IntPtr callbackParam);

		// Token: 0x06000037 RID: 55
		[DllImport("mb.dll", EntryPoint = "wkeOnLoadUrlEnd", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnLoadUrlEnd(IntPtr webView, MiniblinkPInvoke.wkeLoadUrlEndCallback callback, IntPtr callbackParam);

		// Token: 0x06000038 RID: 56
		[DllImport("mb.dll", EntryPoint = "wkeGetStringW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetStringW(IntPtr @string);

		// Token: 0x06000039 RID: 57
		[DllImport("mb.dll", EntryPoint = "wkeToStringW", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeToStringW(IntPtr @string);

		// Token: 0x0600003A RID: 58
		[DllImport("mb.dll", EntryPoint = "wkeGetString", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetString(IntPtr @string);

		// Token: 0x0600003B RID: 59
		[DllImport("mb.dll", EntryPoint = "wkeSetString", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetString(IntPtr @string, [In][MarshalAs(UnmanagedType.LPStr)] string str, [MarshalAs(UnmanagedType.SysUInt)] uint len);

		// Token: 0x0600003C RID: 60
		[DllImport("mb.dll", EntryPoint = "wkeSetStringW", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetStringW(IntPtr @string, [In][MarshalAs(UnmanagedType.LPWStr)] string str, [MarshalAs(UnmanagedType.SysUInt)] uint len);

		// Token: 0x0600003D RID: 61
		[DllImport("mb.dll", EntryPoint = "wkeSelectAll", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSelectAll(IntPtr webView);

		// Token: 0x0600003E RID: 62
		[DllImport("mb.dll", EntryPoint = "wkeEditorCopy", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorCopy(IntPtr webView);

		// Token: 0x0600003F RID: 63
		[DllImport("mb.dll", EntryPoint = "wkeEditorCut", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorCut(IntPtr webView);

		// Token: 0x06000040 RID: 64
		[DllImport("mb.dll", EntryPoint = "wkeEditorPaste", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorPaste(IntPtr webView);

		// Token: 0x06000041 RID: 65
		[DllImport("mb.dll", EntryPoint = "wkeEditorDelete", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorDelete(IntPtr webView);

		// Token: 0x06000042 RID: 66
		[DllImport("mb.dll", EntryPoint = "wkeEditorUndo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorUndo(IntPtr webView);

		// Token: 0x06000043 RID: 67
		[DllImport("mb.dll", EntryPoint = "wkeEditorRedo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorRedo(IntPtr webView);

		// Token: 0x06000044 RID: 68
		[DllImport("mb.dll", EntryPoint = "wkeEditorUnSelect", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorUnSelect(IntPtr webView);

		// Token: 0x06000045 RID: 69
		[DllImport("mb.dll", EntryPoint = "wkeSetEditable", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetEditable(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool editable);

		// Token: 0x06000046 RID: 70
		[DllImport("mb.dll", EntryPoint = "wkeSetDebugConfig", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetDebugConfig(IntPtr webView, [In][MarshalAs(UnmanagedType.LPStr)] string debugString, IntPtr param);

		// Token: 0x06000047 RID: 71
		[DllImport("mb.dll", EntryPoint = "wkeShowDevtools", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeShowDevtools(IntPtr webView, IntPtr path, MiniblinkPInvoke.wkeOnShowDevtoolsCallback callback, IntPtr param);

		// Token: 0x06000048 RID: 72
		[DllImport("mb.dll", EntryPoint = "wkeMediaVolume", CallingConvention = CallingConvention.Cdecl)]
		public static extern float wkeMediaVolume(IntPtr webView);

		// Token: 0x06000049 RID: 73
		[DllImport("mb.dll", EntryPoint = "wkeSetMediaVolume", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetMediaVolume(IntPtr webView, float volume);

		// Token: 0x0600004A RID: 74
		[DllImport("mb.dll", EntryPoint = "wkeGetMediaVolume", CallingConvention = CallingConvention.Cdecl)]
		public static extern float wkeGetMediaVolume(IntPtr webView);

		// Token: 0x0600004B RID: 75
		[DllImport("mb.dll", EntryPoint = "wkeNetSetHTTPHeaderField", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeNetSetHTTPHeaderField(IntPtr job, string key, string value, bool response);

		// Token: 0x0600004C RID: 76
		[DllImport("mb.dll", EntryPoint = "wkeNetSetMIMEType", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
		public static extern void wkeNetSetMIMEType(IntPtr job, [MarshalAs(UnmanagedType.LPStr)] string type);

		// Token: 0x0600004D RID: 77
		[DllImport("mb.dll", EntryPoint = "wkeNetSetURL", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeNetSetURL(IntPtr job, [MarshalAs(UnmanagedType.LPStr)] string url);

		// Token: 0x0600004E RID: 78
		[DllImport("mb.dll", EntryPoint = "wkeNetSetData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeNetSetData(IntPtr job, IntPtr buf, int len);

		// Token: 0x0600004F RID: 79
		[DllImport("mb.dll", EntryPoint = "wkeNetOnResponse", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeNetOnResponse(IntPtr webView, MiniblinkPInvoke.wkeNetResponseCallback callback, IntPtr param);

		// Token: 0x06000050 RID: 80
		[DllImport("mb.dll", EntryPoint = "wkeNetGetMIMEType", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeNetGetMIMEType(IntPtr job, IntPtr mime);

		// Token: 0x06000051 RID: 81
		[DllImport("mb.dll", EntryPoint = "wkeNetHookRequest", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeNetHookRequest(IntPtr job);

		// Token: 0x06000052 RID: 82
		[DllImport("mb.dll", EntryPoint = "wkeExecCommand", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeExecCommand(IntPtr handle, [In][MarshalAs(UnmanagedType.LPWStr)] string command, [In][MarshalAs(UnmanagedType.LPWStr)] string args);

		// Token: 0x06000053 RID: 83
		[DllImport("mb.dll", EntryPoint = "wkeGetUserAgent", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetUserAgent(IntPtr handle);

		// Token: 0x06000054 RID: 84
		[DllImport("mb.dll", EntryPoint = "wkeSetUserAgent", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetUserAgent(IntPtr handle, [In][MarshalAs(UnmanagedType.LPStr)] string str);

		// Token: 0x06000055 RID: 85
		[DllImport("mb.dll", EntryPoint = "wkeSetUserAgentW", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetUserAgentW(IntPtr handle, [In][MarshalAs(UnmanagedType.LPWStr)] string str);

		// Token: 0x06000056 RID: 86
		[DllImport("mb.dll", EntryPoint = "wkeJsBindFunction", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeJsBindFunction([In][MarshalAs(UnmanagedType.LPStr)] string name, MiniblinkPInvoke.wkeJsNativeFunction fn, IntPtr param, uint argCount);

		// Token: 0x06000057 RID: 87
		[DllImport("mb.dll", EntryPoint = "wkeJsBindGetter", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeJsBindGetter([In][MarshalAs(UnmanagedType.LPStr)] string name, MiniblinkPInvoke.wkeJsNativeFunction fn, IntPtr param);

		// Token: 0x06000058 RID: 88
		[DllImport("mb.dll", EntryPoint = "wkeJsBindSetter", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeJsBindSetter([In][MarshalAs(UnmanagedType.LPStr)] string name, MiniblinkPInvoke.wkeJsNativeFunction fn, IntPtr param);

		// Token: 0x06000059 RID: 89
		[DllImport("mb.dll", EntryPoint = "jsStringW", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsStringW(IntPtr es, IntPtr str);

		// Token: 0x0600005A RID: 90
		[DllImport("mb.dll", EntryPoint = "jsString", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsString(IntPtr es, IntPtr str);

		// Token: 0x0600005B RID: 91
		[DllImport("mb.dll", EntryPoint = "jsToString", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr jsToString(IntPtr es, long v);

		// Token: 0x0600005C RID: 92
		[DllImport("mb.dll", EntryPoint = "jsToStringW", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr jsToStringW(IntPtr es, long v);

		// Token: 0x0600005D RID: 93
		[DllImport("mb.dll", EntryPoint = "wkeJSGetData", CallingConvention = CallingConvention.Cdecl)]
		public static extern MiniblinkPInvoke.tagjsData wkeJSGetData(IntPtr es, long jsValue);

		// Token: 0x0600005E RID: 94
		[DllImport("mb.dll", EntryPoint = "jsCall", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsCall(IntPtr es, long func, long thisObject, ref long args, int argCount);

		// Token: 0x0600005F RID: 95
		[DllImport("mb.dll", EntryPoint = "jsCallGlobal", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsCallGlobal(IntPtr es, long func, ref long args, int argCount);

		// Token: 0x06000060 RID: 96
		[DllImport("mb.dll", EntryPoint = "wkeCreateStringW", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeCreateStringW([In][MarshalAs(UnmanagedType.LPWStr)] string str, [MarshalAs(UnmanagedType.SysUInt)] uint len);

		// Token: 0x06000061 RID: 97
		[DllImport("mb.dll", EntryPoint = "wkeDeleteString", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeDeleteString(IntPtr str);

		// Token: 0x06000062 RID: 98
		[DllImport("mb.dll", EntryPoint = "wkeSetWTFString", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetWTFString(IntPtr wtfstr, [In][MarshalAs(UnmanagedType.LPWStr)] string str);

		// Token: 0x06000063 RID: 99
		[DllImport("mb.dll", EntryPoint = "jsEval", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsEval(IntPtr es, [In][MarshalAs(UnmanagedType.LPStr)] string str);

		// Token: 0x06000064 RID: 100
		[DllImport("mb.dll", EntryPoint = "jsEvalW", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsEvalW(IntPtr es, [In][MarshalAs(UnmanagedType.LPWStr)] string str);

		// Token: 0x06000065 RID: 101
		[DllImport("mb.dll", EntryPoint = "jsEvalExW", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsEvalExW(IntPtr es, [In][MarshalAs(UnmanagedType.LPWStr)] string str, [MarshalAs(UnmanagedType.I1)] bool isInClosure);

		// Token: 0x06000066 RID: 102
		[DllImport("mb.dll", EntryPoint = "wkeGetWTFString", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetWTFString(IntPtr wtfstr);

		// Token: 0x06000067 RID: 103
		[DllImport("mb.dll", EntryPoint = "wkePaint", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkePaint(IntPtr webView, IntPtr bits, int pitch);

		// Token: 0x06000068 RID: 104
		[DllImport("mb.dll", EntryPoint = "wkeSetDragEnable", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetDragEnable(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool b);

		// Token: 0x06000069 RID: 105
		[DllImport("mb.dll", EntryPoint = "wkeSetDragDropEnable", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetDragDropEnable(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool b);

		// Token: 0x0600006A RID: 106
		[DllImport("mb.dll", EntryPoint = "wkeSetDragFiles", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetDragFiles(IntPtr webView, ref Point clintPos, ref Point screenPos, [MarshalAs(UnmanagedType.LPArray)] IntPtr[] files, int filesCount);

		// Token: 0x0600006B RID: 107
		[DllImport("mb.dll", EntryPoint = "wkeOnDraggableRegionsChanged", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnDraggableRegionsChanged(IntPtr webView, wkeDraggableRegionsChangedCallback callback, IntPtr intPtr);

		// Token: 0x0600006C RID: 108
		[DllImport("mb.dll", EntryPoint = "wkeOnStartDragging", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnStartDragging(IntPtr webView, wkeStartDraggingCallback callback, IntPtr intPtr);

		// Token: 0x0600006D RID: 109
		[DllImport("mb.dll", EntryPoint = "wkeDragTargetDragEnter", CallingConvention = CallingConvention.Cdecl)]
		public static extern wkeWebDragOperationsMask wkeDragTargetDragEnter(IntPtr webView, ref wkeWebDragData webDragData, ref POINT clientPoint, ref POINT screenPoint, wkeWebDragOperationsMask operationsAllowed, int modifiers);

		// Token: 0x0600006E RID: 110
		[DllImport("mb.dll", EntryPoint = "wkeDragTargetDragOver", CallingConvention = CallingConvention.Cdecl)]
		public static extern wkeWebDragOperationsMask wkeDragTargetDragOver(IntPtr webView, ref POINT clientPoint, ref POINT screenPoint, wkeWebDragOperationsMask operationsAllowed, int modifiers);

		// Token: 0x0600006F RID: 111
		[DllImport("mb.dll", EntryPoint = "wkeDragTargetDrop", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeDragTargetDrop(IntPtr webView, ref POINT clientPoint, ref POINT screenPoint, int modifiers);

		// Token: 0x06000070 RID: 112
		[DllImport("mb.dll", EntryPoint = "wkeDragTargetEnd", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeDragTargetEnd(IntPtr webView, ref POINT clientPoint, ref POINT screenPoint, wkeWebDragOperationsMask operation);

		// Token: 0x06000071 RID: 113
		[DllImport("mb.dll", EntryPoint = "wkeDragTargetDragLeave", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeDragTargetDragLeave(IntPtr webView);

		// Token: 0x06000072 RID: 114
		[DllImport("mb.dll", EntryPoint = "wkeCreateMemBuf", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeCreateMemBuf(IntPtr webView, IntPtr data, uint length);

		// Token: 0x06000073 RID: 115
		[DllImport("mb.dll", EntryPoint = "wkeGetCursorInfoType", CallingConvention = CallingConvention.Cdecl)]
		public static extern MiniblinkPInvoke.WkeCursorInfo wkeGetCursorInfoType(IntPtr webView);

		// Token: 0x06000074 RID: 116
		[DllImport("mb.dll", EntryPoint = "wkePaint2", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkePaint2(IntPtr webView, IntPtr bits, int bufWid, int bufHei, int xDst, int yDst, int w, int h, int xSrc, int ySrc, [MarshalAs(UnmanagedType.I1)] bool bCopyAlpha);

		// Token: 0x06000075 RID: 117
		[DllImport("mb.dll", EntryPoint = "wkePaintDC", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkePaintDC(IntPtr handle, IntPtr hdc);

		// Token: 0x06000076 RID: 118
		[DllImport("mb.dll", EntryPoint = "jsArg", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsArg(IntPtr es, int argIdx);

		// Token: 0x06000077 RID: 119
		[DllImport("mb.dll", EntryPoint = "jsArgCount", CallingConvention = CallingConvention.Cdecl)]
		public static extern int jsArgCount(IntPtr wkeJSState);

		// Token: 0x06000078 RID: 120
		[DllImport("mb.dll", EntryPoint = "wkeGlobalExec", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGlobalExec(IntPtr webView);

		// Token: 0x06000079 RID: 121
		[DllImport("mb.dll", EntryPoint = "jsTypeOf", CallingConvention = CallingConvention.Cdecl)]
		public static extern MiniblinkPInvoke.jsType jsTypeOf(long v);

		// Token: 0x0600007A RID: 122
		[DllImport("mb.dll", EntryPoint = "jsArgType", CallingConvention = CallingConvention.Cdecl)]
		public static extern MiniblinkPInvoke.jsType jsArgType(IntPtr es, int argIdx);

		// Token: 0x0600007B RID: 123
		[DllImport("mb.dll", EntryPoint = "wkeJSIsNumber", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsNumber(IntPtr es, long v);

		// Token: 0x0600007C RID: 124
		[DllImport("mb.dll", EntryPoint = "wkeJSIsString", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsString(IntPtr es, long v);

		// Token: 0x0600007D RID: 125
		[DllImport("mb.dll", EntryPoint = "wkeJSIsBool", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsBool(IntPtr es, long v);

		// Token: 0x0600007E RID: 126
		[DllImport("mb.dll", EntryPoint = "wkeJSIsObject", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsObject(IntPtr es, long v);

		// Token: 0x0600007F RID: 127
		[DllImport("mb.dll", EntryPoint = "wkeJSIsFunction", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsFunction(IntPtr es, long v);

		// Token: 0x06000080 RID: 128
		[DllImport("mb.dll", EntryPoint = "wkeJSIsUndefined", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsUndefined(IntPtr es, long v);

		// Token: 0x06000081 RID: 129
		[DllImport("mb.dll", EntryPoint = "wkeJSIsNull", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsNull(IntPtr es, long v);

		// Token: 0x06000082 RID: 130
		[DllImport("mb.dll", EntryPoint = "wkeJSIsArray", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsArray(IntPtr es, long v);

		// Token: 0x06000083 RID: 131
		[DllImport("mb.dll", EntryPoint = "wkeJSIsTrue", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsTrue(IntPtr es, long v);

		// Token: 0x06000084 RID: 132
		[DllImport("mb.dll", EntryPoint = "wkeJSIsFalse", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeJSIsFalse(IntPtr es, long v);

		// Token: 0x06000085 RID: 133
		[DllImport("mb.dll", EntryPoint = "wkeJSGetAt", CallingConvention = CallingConvention.Cdecl)]
		public static extern long wkeJSGetAt(IntPtr es, long @object, int index);

		// Token: 0x06000086 RID: 134
		[DllImport("mb.dll", EntryPoint = "jsObject", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsObject(IntPtr es, IntPtr obj);

		// Token: 0x06000087 RID: 135
		[DllImport("mb.dll", EntryPoint = "jsFunction", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsFunction(IntPtr es, ref MiniblinkPInvoke.tagjsData obj);

		// Token: 0x06000088 RID: 136
		[DllImport("mb.dll", EntryPoint = "jsGetData", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr jsGetData(IntPtr es, long jsValue);

		// Token: 0x06000089 RID: 137
		[DllImport("mb.dll", EntryPoint = "jsGet", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsGet(IntPtr es, long objectjsValue, [In][MarshalAs(UnmanagedType.LPStr)] string prop);

		// Token: 0x0600008A RID: 138
		[DllImport("mb.dll", EntryPoint = "jsSet", CallingConvention = CallingConvention.Cdecl)]
		public static extern void jsSet(IntPtr es, long objectjsValue, [In][MarshalAs(UnmanagedType.LPStr)] string prop, long v);

		// Token: 0x0600008B RID: 139
		[DllImport("mb.dll", EntryPoint = "jsGetAt", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsGetAt(IntPtr es, long objectjsValue, int index);

		// Token: 0x0600008C RID: 140
		[DllImport("mb.dll", EntryPoint = "jsSetAt", CallingConvention = CallingConvention.Cdecl)]
		public static extern void jsSetAt(IntPtr es, long objectjsValue, int index, long v);

		// Token: 0x0600008D RID: 141
		[DllImport("mb.dll", EntryPoint = "jsGetLength", CallingConvention = CallingConvention.Cdecl)]
		public static extern int jsGetLength(IntPtr es, long objectjsValue);

		// Token: 0x0600008E RID: 142
		[DllImport("mb.dll", EntryPoint = "jsSetLength", CallingConvention = CallingConvention.Cdecl)]
		public static extern void jsSetLength(IntPtr es, long objectjsValue, int length);

		// Token: 0x0600008F RID: 143
		[DllImport("mb.dll", EntryPoint = "jsInt", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsInt(int n);

		// Token: 0x06000090 RID: 144
		[DllImport("mb.dll", EntryPoint = "jsFloat", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsFloat(float f);

		// Token: 0x06000091 RID: 145
		[DllImport("mb.dll", EntryPoint = "jsDouble", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsDouble(double d);

		// Token: 0x06000092 RID: 146
		[DllImport("mb.dll", EntryPoint = "jsBoolean", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsBoolean([MarshalAs(UnmanagedType.I1)] bool b);

		// Token: 0x06000093 RID: 147
		[DllImport("mb.dll", EntryPoint = "jsUndefined", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsUndefined();

		// Token: 0x06000094 RID: 148
		[DllImport("mb.dll", EntryPoint = "jsNull", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsNull();

		// Token: 0x06000095 RID: 149
		[DllImport("mb.dll", EntryPoint = "jsTrue", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsTrue();

		// Token: 0x06000096 RID: 150
		[DllImport("mb.dll", EntryPoint = "jsFalse", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsFalse();

		// Token: 0x06000097 RID: 151
		[DllImport("mb.dll", EntryPoint = "jsEmptyObject", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsEmptyObject(IntPtr es);

		// Token: 0x06000098 RID: 152
		[DllImport("mb.dll", EntryPoint = "jsEmptyArray", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsEmptyArray(IntPtr es);

		// Token: 0x06000099 RID: 153
		[DllImport("mb.dll", EntryPoint = "jsGlobalObject", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsGlobalObject(IntPtr es);

		// Token: 0x0600009A RID: 154
		[DllImport("mb.dll", EntryPoint = "jsToDouble", CallingConvention = CallingConvention.Cdecl)]
		public static extern double jsToDouble(IntPtr es, long v);

		// Token: 0x0600009B RID: 155
		[DllImport("mb.dll", EntryPoint = "jsGetWebView", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr jsGetWebView(IntPtr es);

		// Token: 0x0600009C RID: 156
		[DllImport("mb.dll", EntryPoint = "jsToFloat", CallingConvention = CallingConvention.Cdecl)]
		public static extern float jsToFloat(IntPtr es, long v);

		// Token: 0x0600009D RID: 157
		[DllImport("mb.dll", EntryPoint = "jsToInt", CallingConvention = CallingConvention.Cdecl)]
		public static extern int jsToInt(IntPtr es, long v);

		// Token: 0x0600009E RID: 158
		[DllImport("mb.dll", EntryPoint = "jsToBoolean", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool jsToBoolean(IntPtr es, long v);

		// Token: 0x0600009F RID: 159
		[DllImport("mb.dll", EntryPoint = "wkeRunJS", CallingConvention = CallingConvention.Cdecl)]
		public static extern long wkeRunJS(IntPtr webView, IntPtr script);

		// Token: 0x060000A0 RID: 160
		[DllImport("mb.dll", EntryPoint = "wkeRunJSW", CallingConvention = CallingConvention.Cdecl)]
		public static extern long wkeRunJSW(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string script);

		// Token: 0x060000A1 RID: 161
		[DllImport("mb.dll", EntryPoint = "wkeRunJsByFrame", CallingConvention = CallingConvention.Cdecl)]
		public static extern long wkeRunJsByFrame(IntPtr webView, IntPtr frameId, IntPtr script, [MarshalAs(UnmanagedType.I1)] bool isInClosure);

		// Token: 0x060000A2 RID: 162
		[DllImport("mb.dll", EntryPoint = "jsSetGlobal", CallingConvention = CallingConvention.Cdecl)]
		public static extern void jsSetGlobal(IntPtr es, [In][MarshalAs(UnmanagedType.LPStr)] string prop, long v);

		// Token: 0x060000A3 RID: 163
		[DllImport("mb.dll", EntryPoint = "jsGetGlobal", CallingConvention = CallingConvention.Cdecl)]
		public static extern long jsGetGlobal(IntPtr es, [In][MarshalAs(UnmanagedType.LPStr)] string prop);

		// Token: 0x060000A4 RID: 164
		[DllImport("mb.dll", EntryPoint = "wkeOnAlertBox", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnAlertBox(IntPtr webView, MiniblinkPInvoke.AlertBoxCallback callback, IntPtr callbackParam);

		// Token: 0x060000A5 RID: 165
		[DllImport("mb.dll", EntryPoint = "wkeNetGetRequestMethod", CallingConvention = CallingConvention.Cdecl)]
		public static extern MiniblinkPInvoke.wkeRequestType wkeNetGetRequestMethod(IntPtr jobPtr);

		// Token: 0x060000A6 RID: 166
		[DllImport("mb.dll", EntryPoint = "wkeOnDownload", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnDownload(IntPtr webView, MiniblinkPInvoke.wkeDownloadCallback callback, IntPtr param);

		// Token: 0x060000A7 RID: 167
		[DllImport("mb.dll", EntryPoint = "wkeOnConfirmBox", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnConfirmBox(IntPtr webView, MiniblinkPInvoke.ConfirmBoxCallback callback);

		// Token: 0x060000A8 RID: 168
		[DllImport("mb.dll", EntryPoint = "wkeOnPromptBox", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnPromptBox(IntPtr webView, MiniblinkPInvoke.wkePromptBoxCallback callback, IntPtr callbackParam);

		// Token: 0x060000A9 RID: 169
		[DllImport("mb.dll", EntryPoint = "wkeGetViewDC", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetViewDC(IntPtr webView);

		// Token: 0x060000AA RID: 170
		[DllImport("mb.dll", EntryPoint = "wkeFireMouseEvent", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeFireMouseEvent(IntPtr webView, uint message, int x, int y, uint flags);

		// Token: 0x060000AB RID: 171
		[DllImport("mb.dll", EntryPoint = "wkeFireMouseWheelEvent", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeFireMouseWheelEvent(IntPtr webView, int x, int y, int delta, uint flags);

		// Token: 0x060000AC RID: 172
		[DllImport("mb.dll", EntryPoint = "wkeFireKeyUpEvent", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeFireKeyUpEvent(IntPtr webView, uint virtualKeyCode, uint flags, [MarshalAs(UnmanagedType.I1)] bool systemKey);

		// Token: 0x060000AD RID: 173
		[DllImport("mb.dll", EntryPoint = "wkeFireKeyDownEvent", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeFireKeyDownEvent(IntPtr webView, uint virtualKeyCode, uint flags, [MarshalAs(UnmanagedType.I1)] bool systemKey);

		// Token: 0x060000AE RID: 174
		[DllImport("mb.dll", EntryPoint = "wkeFireKeyPressEvent", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeFireKeyPressEvent(IntPtr webView, uint charCode, uint flags, [MarshalAs(UnmanagedType.I1)] bool systemKey);

		// Token: 0x060000AF RID: 175
		[DllImport("mb.dll", EntryPoint = "wkeSetFocus", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetFocus(IntPtr webView);

		// Token: 0x060000B0 RID: 176
		[DllImport("mb.dll", EntryPoint = "wkeGetCaretRect", CallingConvention = CallingConvention.Cdecl)]
		public static extern MiniblinkPInvoke.wkeRect wkeGetCaretRect(IntPtr webView);

		// Token: 0x060000B1 RID: 177
		[DllImport("mb.dll", EntryPoint = "wkeKillFocus", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeKillFocus(IntPtr webView);

		// Token: 0x060000B2 RID: 178
		[DllImport("mb.dll", EntryPoint = "wkeResize", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeResize(IntPtr webView, int w, int h);

		// Token: 0x060000B3 RID: 179
		[DllImport("mb.dll", EntryPoint = "wkeClearCookie", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeClearCookie(IntPtr webView);

		// Token: 0x060000B4 RID: 180
		[DllImport("mb.dll", EntryPoint = "wkeGetCookie", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetCookie(IntPtr webView);

		// Token: 0x060000B5 RID: 181
		[DllImport("mb.dll", EntryPoint = "wkeSetCookie", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetCookie(IntPtr webView, IntPtr url, IntPtr cookie);

		// Token: 0x060000B6 RID: 182
		[DllImport("mb.dll", EntryPoint = "wkeGetCookieW", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetCookieW(IntPtr webView);

		// Token: 0x060000B7 RID: 183
		[DllImport("mb.dll", EntryPoint = "wkeSetCookieJarPath", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetCookieJarPath(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string path);

		// Token: 0x060000B8 RID: 184
		[DllImport("mb.dll", EntryPoint = "wkeSetCookieJarFullPath", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetCookieJarFullPath(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string path);

		// Token: 0x060000B9 RID: 185
		[DllImport("mb.dll", EntryPoint = "wkeSetLocalStorageFullPath", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetLocalStorageFullPath(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string path);

		// Token: 0x060000BA RID: 186
		[DllImport("mb.dll", EntryPoint = "Utf8StringToWkeChar", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.LPWStr)]
		public static extern string Utf8StringToWkeChar(IntPtr param0);

		// Token: 0x060000BB RID: 187
		[DllImport("mb.dll", EntryPoint = "wkeCallOnMainThread", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeCallOnMainThread(EweCallBack _callback, IntPtr context);

		// Token: 0x060000BC RID: 188
		[DllImport("mb.dll", EntryPoint = "wkeCallOnMainThreadAndWait", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeCallOnMainThreadAndWait(EweCallBack _callback, IntPtr context);

		// Token: 0x060000BD RID: 189
		[DllImport("mb.dll", EntryPoint = "wkeCanGoBack", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeCanGoBack(IntPtr webView);

		// Token: 0x060000BE RID: 190
		[DllImport("mb.dll", EntryPoint = "wkeCanGoForward", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeCanGoForward(IntPtr webView);

		// Token: 0x060000BF RID: 191
		[DllImport("mb.dll", EntryPoint = "WkeCharToUtf8String", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr WkeCharToUtf8String([In][MarshalAs(UnmanagedType.LPWStr)] string param0);

		// Token: 0x060000C0 RID: 192
		[DllImport("mb.dll", EntryPoint = "wkeContextMenuEvent", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeContextMenuEvent(IntPtr webView, int x, int y, uint flags);

		// Token: 0x060000C1 RID: 193
		[DllImport("mb.dll", EntryPoint = "wkeCreateWebView", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeCreateWebView();

		// Token: 0x060000C2 RID: 194
		[DllImport("mb.dll", EntryPoint = "wkeCreateWindow", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeCreateWindow(IntPtr hParent);

		// Token: 0x060000C3 RID: 195
		[DllImport("mb.dll", EntryPoint = "wkeCreateWebWindow", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeCreateWebWindow(MiniblinkPInvoke.wkeWindowType type, IntPtr parent, int x, int y, int width, int height);

		// Token: 0x060000C4 RID: 196
		[DllImport("mb.dll", EntryPoint = "wkeShowWindow", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeShowWindow(IntPtr webWindow, [MarshalAs(UnmanagedType.I1)] bool show);

		// Token: 0x060000C5 RID: 197
		[DllImport("mb.dll", EntryPoint = "wkeDestroyWebView", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeDestroyWebView(IntPtr webView);

		// Token: 0x060000C6 RID: 198
		[DllImport("mb.dll", EntryPoint = "wkeEnableContextMenu", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEnableContextMenu(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool enable);

		// Token: 0x060000C7 RID: 199
		[DllImport("mb.dll", EntryPoint = "wkeEnableWindow", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEnableWindow(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool enable);

		// Token: 0x060000C8 RID: 200
		[DllImport("mb.dll", EntryPoint = "wkeFree", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeFree(IntPtr ptr);

		// Token: 0x060000C9 RID: 201
		[DllImport("mb.dll", EntryPoint = "wkeGetContentHeight", CallingConvention = CallingConvention.Cdecl)]
		public static extern int wkeGetContentHeight(IntPtr webView);

		// Token: 0x060000CA RID: 202
		[DllImport("mb.dll", EntryPoint = "wkeGetContentWidth", CallingConvention = CallingConvention.Cdecl)]
		public static extern int wkeGetContentWidth(IntPtr webView);

		// Token: 0x060000CB RID: 203
		[DllImport("mb.dll", EntryPoint = "wkeGetHeight", CallingConvention = CallingConvention.Cdecl)]
		public static extern int wkeGetHeight(IntPtr webView);

		// Token: 0x060000CC RID: 204
		[DllImport("mb.dll", EntryPoint = "wkeGetWidth", CallingConvention = CallingConvention.Cdecl)]
		public static extern int wkeGetWidth(IntPtr webView);

		// Token: 0x060000CD RID: 205
		[DllImport("mb.dll", EntryPoint = "wkeGetZoomFactor", CallingConvention = CallingConvention.Cdecl)]
		public static extern float wkeGetZoomFactor(IntPtr webView);

		// Token: 0x060000CE RID: 206
		[DllImport("mb.dll", EntryPoint = "wkeGoBack", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeGoBack(IntPtr webView);

		// Token: 0x060000CF RID: 207
		[DllImport("mb.dll", EntryPoint = "wkeEditorSelectAll", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeEditorSelectAll(IntPtr webView);

		// Token: 0x060000D0 RID: 208
		[DllImport("mb.dll", EntryPoint = "wkeGoForward", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeGoForward(IntPtr webView);

		// Token: 0x060000D1 RID: 209
		[DllImport("mb.dll", EntryPoint = "wkeInitialize", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeInitialize();

		// Token: 0x060000D2 RID: 210
		[DllImport("mb.dll", EntryPoint = "wkeInitializeEx", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeInitializeEx(IntPtr settings);

		// Token: 0x060000D3 RID: 211
		[DllImport("mb.dll", EntryPoint = "wkeConfigure", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeConfigure(IntPtr settings);

		// Token: 0x060000D4 RID: 212
		[DllImport("mb.dll", EntryPoint = "wkeIsCookieEnabled", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsCookieEnabled(IntPtr webView);

		// Token: 0x060000D5 RID: 213
		[DllImport("mb.dll", EntryPoint = "wkeIsDirty", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsDirty(IntPtr webView);

		// Token: 0x060000D6 RID: 214
		[DllImport("mb.dll", EntryPoint = "wkeIsLoadComplete", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsLoadComplete(IntPtr webView);

		// Token: 0x060000D7 RID: 215
		[DllImport("mb.dll", EntryPoint = "wkeIsLoading", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsLoading(IntPtr webView);

		// Token: 0x060000D8 RID: 216
		[DllImport("mb.dll", EntryPoint = "wkeIsLoadingCompleted", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsLoadingCompleted(IntPtr webView);

		// Token: 0x060000D9 RID: 217
		[DllImport("mb.dll", EntryPoint = "wkeIsLoadingFailed", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsLoadingFailed(IntPtr webView);

		// Token: 0x060000DA RID: 218
		[DllImport("mb.dll", EntryPoint = "wkeIsLoadingSucceeded", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsLoadingSucceeded(IntPtr webView);

		// Token: 0x060000DB RID: 219
		[DllImport("mb.dll", EntryPoint = "wkeIsTransparent", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsTransparent(IntPtr webView);

		// Token: 0x060000DC RID: 220
		[DllImport("mb.dll", EntryPoint = "wkeJSCollectGarbge", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeJSCollectGarbge();

		// Token: 0x060000DD RID: 221
		[DllImport("mb.dll", EntryPoint = "wkeJSGet", CallingConvention = CallingConvention.Cdecl)]
		public static extern long wkeJSGet(IntPtr es, long jsValue, [In][MarshalAs(UnmanagedType.LPWStr)] string proName);

		// Token: 0x060000DE RID: 222
		[DllImport("mb.dll", EntryPoint = "wkeLimitPlugins", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeLimitPlugins(IntPtr handle, [MarshalAs(UnmanagedType.I1)] bool b);

		// Token: 0x060000DF RID: 223
		[DllImport("mb.dll", EntryPoint = "wkeLoadFile", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeLoadFile(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string filename);

		// Token: 0x060000E0 RID: 224
		[DllImport("mb.dll", EntryPoint = "wkeLoadHTML", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeLoadHTML(IntPtr webView, [In][MarshalAs(UnmanagedType.LPStr)] string html);

		// Token: 0x060000E1 RID: 225
		[DllImport("mb.dll", EntryPoint = "wkeLoadHTMLW", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeLoadHTMLW(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string html);

		// Token: 0x060000E2 RID: 226
		[DllImport("mb.dll", EntryPoint = "wkeLoadURL", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeLoadURL(IntPtr webView, IntPtr url);

		// Token: 0x060000E3 RID: 227
		[DllImport("mb.dll", EntryPoint = "wkeLoadURLW", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
		public static extern void wkeLoadURLW(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string url);

		// Token: 0x060000E4 RID: 228
		[DllImport("mb.dll", EntryPoint = "wkeLoadFileW", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
		public static extern void wkeLoadFileW(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string url);

		// Token: 0x060000E5 RID: 229
		[DllImport("mb.dll", EntryPoint = "wkeLoadW", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
		public static extern void wkeLoadW(IntPtr webView, [In][MarshalAs(UnmanagedType.LPWStr)] string url);

		// Token: 0x060000E6 RID: 230
		[DllImport("mb.dll", EntryPoint = "wkeMalloc", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeMalloc(int size);

		// Token: 0x060000E7 RID: 231
		[DllImport("mb.dll", EntryPoint = "wkeOnConsole", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnConsole(IntPtr webView, MiniblinkPInvoke.wkeConsoleMessageCallback callback, IntPtr param);

		// Token: 0x060000E8 RID: 232
		[DllImport("mb.dll", EntryPoint = "wkeOnCreateView", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnCreateView(IntPtr webView, MiniblinkPInvoke.wkeCreateViewCallback callback, IntPtr param);

		// Token: 0x060000E9 RID: 233
		[DllImport("mb.dll", EntryPoint = "wkeOnDocumentReady", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnDocumentReady(IntPtr webView, MiniblinkPInvoke.wkeDocumentReadyCallback callback, IntPtr param);

		// Token: 0x060000EA RID: 234
		[DllImport("mb.dll", EntryPoint = "wkeOnDocumentReady2", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnDocumentReady2(IntPtr webView, MiniblinkPInvoke.wkeDocumentReady2Callback callback, IntPtr param);

		// Token: 0x060000EB RID: 235
		[DllImport("mb.dll", EntryPoint = "wkeOnLoadingFinish", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnLoadingFinish(IntPtr webView, MiniblinkPInvoke.wkeLoadingFinishCallback callback, IntPtr param);

		// Token: 0x060000EC RID: 236
		[DllImport("mb.dll", EntryPoint = "wkeOnNavigation", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnNavigation(IntPtr webView, MiniblinkPInvoke.wkeNavigationCallback callback, IntPtr param);

		// Token: 0x060000ED RID: 237
		[DllImport("mb.dll", EntryPoint = "wkeWebFrameGetMainWorldScriptContext", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeWebFrameGetMainWorldScriptContext(IntPtr webView, IntPtr webFrameId, IntPtr contextOut);

		// Token: 0x060000EE RID: 238
		[DllImport("mb.dll", EntryPoint = "wkeOnPaintUpdated", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnPaintUpdated(IntPtr webView, MiniblinkPInvoke.wkePaintUpdatedCallback callback, IntPtr callbackParam);

		// Token: 0x060000EF RID: 239
		[DllImport("mb.dll", EntryPoint = "wkeOnTitleChanged", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnTitleChanged(IntPtr webView, MiniblinkPInvoke.TitleChangedCallback callback, IntPtr callbackParam);

		// Token: 0x060000F0 RID: 240
		[DllImport("mb.dll", EntryPoint = "wkeOnURLChanged", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnURLChanged(IntPtr webView, MiniblinkPInvoke.UrlChangedCallback callback, IntPtr callbackParam);

		// Token: 0x060000F1 RID: 241
		[DllImport("mb.dll", EntryPoint = "wkeOnMouseOverUrlChanged", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnMouseOverUrlChanged(IntPtr webView, MiniblinkPInvoke.TitleChangedCallback callback, IntPtr callbackParam);

		// Token: 0x060000F2 RID: 242
		[DllImport("mb.dll", EntryPoint = "wkeOnURLChanged2", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnURLChanged2(IntPtr webView, MiniblinkPInvoke.wkeUrlChangedCallback2 callback, IntPtr callbackParam);

		// Token: 0x060000F3 RID: 243
		[DllImport("mb.dll", EntryPoint = "wkePostURL", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkePostURL(IntPtr wkeView, [In][MarshalAs(UnmanagedType.LPStr)] string url, [In][MarshalAs(UnmanagedType.LPStr)] string postData, int postLen);

		// Token: 0x060000F4 RID: 244
		[DllImport("mb.dll", EntryPoint = "wkePostURLW", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkePostURLW(IntPtr wkeView, [In][MarshalAs(UnmanagedType.LPWStr)] string url, [In][MarshalAs(UnmanagedType.LPStr)] string postData, int postLen);

		// Token: 0x060000F5 RID: 245
		[DllImport("mb.dll", EntryPoint = "wkeReload", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeReload(IntPtr webView);

		// Token: 0x060000F6 RID: 246
		[DllImport("mb.dll", EntryPoint = "wkeSetCookieEnabled", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetCookieEnabled(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool enable);

		// Token: 0x060000F7 RID: 247
		[DllImport("mb.dll", EntryPoint = "wkeSetMenuItemText", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetMenuItemText([In][MarshalAs(UnmanagedType.LPStr)] string item, [In][MarshalAs(UnmanagedType.LPStr)] string text);

		// Token: 0x060000F8 RID: 248
		[DllImport("mb.dll", EntryPoint = "wkeSetMenuItemVisible", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetMenuItemVisible([In][MarshalAs(UnmanagedType.LPStr)] string item, [MarshalAs(UnmanagedType.I1)] bool enable);

		// Token: 0x060000F9 RID: 249
		[DllImport("mb.dll", EntryPoint = "wkeSetTransparent", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetTransparent(IntPtr webView, [MarshalAs(UnmanagedType.I1)] bool transparent);

		// Token: 0x060000FA RID: 250
		[DllImport("mb.dll", EntryPoint = "wkeSetZoomFactor", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetZoomFactor(IntPtr webView, float factor);

		// Token: 0x060000FB RID: 251
		[DllImport("mb.dll", EntryPoint = "wkeStopLoading", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeStopLoading(IntPtr webView);

		// Token: 0x060000FC RID: 252
		[DllImport("mb.dll", EntryPoint = "wkeTitleW", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeTitleW(IntPtr webView);

		// Token: 0x060000FD RID: 253
		[DllImport("mb.dll", EntryPoint = "wkeWindowOnPaint", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeWindowOnPaint(IntPtr webView, IntPtr bits, int pitch);

		// Token: 0x060000FE RID: 254
		[DllImport("mb.dll", EntryPoint = "wkeFinalize", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeFinalize();

		// Token: 0x060000FF RID: 255
		[DllImport("mb.dll", EntryPoint = "wkeSetStoragePath", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetStoragePath([In][MarshalAs(UnmanagedType.LPWStr)] string directory);

		// Token: 0x06000100 RID: 256
		[DllImport("mb.dll", EntryPoint = "wkeGetVersionString", CallingConvention = CallingConvention.Cdecl)]
		public static extern IntPtr wkeGetVersionString();

		// Token: 0x06000101 RID: 257
		[DllImport("mb.dll", EntryPoint = "wkeOnWillReleaseScriptContext", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnWillReleaseScriptContext(IntPtr webView, MiniblinkPInvoke.wkeWillReleaseScriptContextCallback callback, IntPtr callbackParam);

		// Token: 0x06000102 RID: 258
		[DllImport("mb.dll", EntryPoint = "wkeOnDidCreateScriptContext", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeOnDidCreateScriptContext(IntPtr webView, MiniblinkPInvoke.wkeDidCreateScriptContextCallback callback, IntPtr callbackParam);

		// Token: 0x06000103 RID: 259
		[DllImport("mb.dll", EntryPoint = "wkeIsMainFrame", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern bool wkeIsMainFrame(IntPtr webView, IntPtr frameId);

		// Token: 0x06000104 RID: 260
		[DllImport("mb.dll", EntryPoint = "wkeSetViewProxy", CallingConvention = CallingConvention.Cdecl)]
		public static extern void wkeSetViewProxy(IntPtr webView, ref MiniblinkPInvoke.wkeProxy proxy);

		// Token: 0x17000039 RID: 57
		// (get) Token: 0x060000FF RID: 255 RVA: 0x000051F3 File Offset: 0x000033F3
		public static Dictionary<string, Assembly> ResourceAssemblys
		{
			// The backing dictionary is keyed by string and is created in the static constructor.
			// It is shared by every caller in the process.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return resourceAssemblys;
			}
		}
	}
}
