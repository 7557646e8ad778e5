using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
	// Token: 0x02000010 RID: 16
	public static partial class MiniblinkPInvoke
	{
		// Token: 0x0600001F RID: 31 RVA: 0x00002160 File Offset: 0x00000360
		[MethodImpl(MethodImplOptions.NoInlining)]
		static MiniblinkPInvoke()
		{
			// The static constructor runs once, before any member of this class is first used. The
			// assembly map is created here so it exists before the message filter below can run.
			resourceAssemblys = new Dictionary<string, global::System.Reflection.Assembly>();
			// The filter is added to the message loop of whichever thread first touches this
			// class. Because the static constructor runs only once, later threads never get it.
			// The first use should therefore come from the UI thread.
			Application.AddMessageFilter(new MessageFilter());
		}

		// Token: 0x06000020 RID: 32 RVA: 0x000030EF File Offset: 0x000012EF
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void wkeInitializeExWrap(MiniblinkPInvoke.wkeSettings settings)
		{
			IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(settings));
			Marshal.StructureToPtr(settings, ptr, false);
			wkeInitializeEx(ptr);
			Marshal.FreeHGlobal(ptr);
		}

		// Token: 0x06000021 RID: 33 RVA: 0x000030E4 File Offset: 0x000012E4
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void wkeConfigureWrap(MiniblinkPInvoke.wkeSettings settings)
		{
			IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(settings));
			Marshal.StructureToPtr(settings, ptr, false);
			wkeConfigure(ptr);
			Marshal.FreeHGlobal(ptr);
		}

		// Token: 0x06000022 RID: 34 RVA: 0x0000310A File Offset: 0x0000130A
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Utf8IntptrToString(this IntPtr ptr, int length = 0)
		{
			// This is an extension method on IntPtr, so callers write ptr.Utf8IntptrToString().
			// The length parameter defaults to 0 when left out: the string then ends at the first
			// zero byte.
			if (ptr == IntPtr.Zero)
			{
				return null;
			}
			if (length == 0)
			{
				while (Marshal.ReadByte(ptr, length) != 0)
				{
					length++;
				}
			}
			byte[] bytes = new byte[length];
			Marshal.Copy(ptr, bytes, 0, length);
			return Encoding.UTF8.GetString(bytes);
		}

		// Token: 0x06000023 RID: 35 RVA: 0x0000309F File Offset: 0x0000129F
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IntPtr Utf8StringToIntptr(this string str)
		{
			// This is an extension method on string, the reverse direction of Utf8IntptrToString.
			// The returned IntPtr crosses into native code as a raw pointer; the caller frees it
			// with Marshal.FreeHGlobal.
			byte[] bytes = Encoding.UTF8.GetBytes(str ?? "");
			IntPtr ptr = Marshal.AllocHGlobal(bytes.Length + 1);
			Marshal.Copy(bytes, 0, ptr, bytes.Length);
			Marshal.WriteByte(ptr, bytes.Length, 0);
			return ptr;
		}

		// Token: 0x04000011 RID: 17
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static string pageNameSpace;

		// Token: 0x04000012 RID: 18
		private static Dictionary<string, global::System.Reflection.Assembly> resourceAssemblys;

		// Token: 0x02000586 RID: 1414
		public struct wkeRect
		{
			// Token: 0x06002DA2 RID: 11682 RVA: 0x00002339 File Offset: 0x00000539
			[MethodImpl(MethodImplOptions.NoInlining)]
			public global::System.Drawing.Rectangle ToRectangle()
			{
				// The fields x, y, w and h are laid out in the order the native rect uses.
				// Reordering them changes how wkeGetCaretRect's return value is read.
				return new global::System.Drawing.Rectangle(x, y, w, h);
			}

			// Token: 0x040009F7 RID: 2551
			public int x;

			// Token: 0x040009F8 RID: 2552
			public int y;

			// Token: 0x040009F9 RID: 2553
			public int w;

			// Token: 0x040009FA RID: 2554
			public int h;
		}

		// Token: 0x02000587 RID: 1415
		public class JsValue
		{
			// Token: 0x06002DA3 RID: 11683 RVA: 0x00002043 File Offset: 0x00000243
			[MethodImpl(MethodImplOptions.NoInlining)]
			public JsValue(long value, IntPtr jsExecState)
			{
				this.value = value;
				this.jsExecState = jsExecState;
			}

			// Token: 0x06002DA4 RID: 11684 RVA: 0x00002043 File Offset: 0x00000243
			[MethodImpl(MethodImplOptions.NoInlining)]
			public JsValue(IntPtr jsExecState, int argIndex)
			{
				this.value = jsArg(jsExecState, argIndex);
				this.jsExecState = jsExecState;
			}

			// Token: 0x06002DA5 RID: 11685 RVA: 0x000054D3 File Offset: 0x000036D3
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static int ArgCount(IntPtr jsExecState)
			{
				// The exec state passed here must be the one for the current native call. This
				// pairs with the jsArgCount import, which takes the same IntPtr.
				return jsArgCount(jsExecState);
			}

			// Token: 0x06002DA6 RID: 11686 RVA: 0x000054F3 File Offset: 0x000036F3
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static long JsDouble(double d)
			{
				// Script values cross interop as a 64-bit long, as the jsDouble import returns.
				// The result is kept as long so it matches that signature on both 32-bit and
				// 64-bit processes.
				return jsDouble(d);
			}

			// Token: 0x06002DA7 RID: 11687 RVA: 0x000056A3 File Offset: 0x000038A3
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static long JsFalse()
			{
				// This matches the shape of the jsFalse import: no exec state and a long value
				// handle.
				return jsFalse();
			}

			// Token: 0x06002DA8 RID: 11688 RVA: 0x000056BA File Offset: 0x000038BA
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static long JsFloat(float f)
			{
				// This matches the shape of the jsFloat import, which takes a float and returns a
				// long handle.
				return jsFloat(f);
			}

			// Token: 0x06002DA9 RID: 11689 RVA: 0x000054C0 File Offset: 0x000036C0
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static long JsInt(int n)
			{
				// This matches the shape of the jsInt import, which takes an int and returns a
				// long handle.
				return jsInt(n);
			}

			// Token: 0x06002DAA RID: 11690 RVA: 0x0000560B File Offset: 0x0000380B
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static long JsNull()
			{
				// This matches the shape of the jsNull import: no exec state and a long value
				// handle.
				return jsNull();
			}

			// Token: 0x06002DAB RID: 11691 RVA: 0x00002339 File Offset: 0x00000539
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static long JsString(IntPtr jsExecState, string str)
			{
				// Unlike the number and constant helpers, this one takes an exec state. The native
				// jsString and jsStringW imports also require one.
				IntPtr ptr = str.Utf8StringToIntptr();
				long result = jsString(jsExecState, ptr);
				Marshal.FreeHGlobal(ptr);
				return result;
			}

			// Token: 0x06002DAC RID: 11692 RVA: 0x000054BD File Offset: 0x000036BD
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static long JsTrue()
			{
				// This matches the shape of the jsTrue import: no exec state and a long value
				// handle.
				return jsTrue();
			}

			// Token: 0x06002DAD RID: 11693 RVA: 0x000056BA File Offset: 0x000038BA
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static long JsUndefined()
			{
				// This matches the shape of the jsUndefined import: no exec state and a long value
				// handle.
				return jsUndefined();
			}

			// Token: 0x06002DAE RID: 11694 RVA: 0x000052D1 File Offset: 0x000034D1
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ToBool()
			{
				// This corresponds to the jsToBoolean import, whose result is marshalled as a
				// one-byte bool.
				return jsToBoolean(jsExecState, value);
			}

			// Token: 0x06002DAF RID: 11695 RVA: 0x00005437 File Offset: 0x00003637
			[MethodImpl(MethodImplOptions.NoInlining)]
			public double ToDouble()
			{
				// This corresponds to the jsToDouble import, which reads a long handle with its
				// exec state.
				return jsToDouble(jsExecState, value);
			}

			// Token: 0x06002DB0 RID: 11696 RVA: 0x000056BA File Offset: 0x000038BA
			[MethodImpl(MethodImplOptions.NoInlining)]
			public float ToFloat()
			{
				// This corresponds to the jsToFloat import, which reads a long handle with its
				// exec state.
				return jsToFloat(jsExecState, value);
			}

			// Token: 0x06002DB1 RID: 11697 RVA: 0x00002043 File Offset: 0x00000243
			[MethodImpl(MethodImplOptions.NoInlining)]
			public int ToInt()
			{
				// This corresponds to the jsToInt import, which reads a long handle with its exec
				// state.
				return jsToInt(jsExecState, value);
			}

			// Token: 0x06002DB2 RID: 11698 RVA: 0x0000309F File Offset: 0x0000129F
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{
				// This overrides object.ToString. String formatting and debugger display of a
				// JsValue go through it.
				return jsToString(jsExecState, value).Utf8IntptrToString();
			}

			// Token: 0x17000A40 RID: 2624
			// (get) Token: 0x06002DB3 RID: 11699 RVA: 0x000030DA File Offset: 0x000012DA
			public MiniblinkPInvoke.jsType JsType
			{
				// jsType members take implicit values 0 to 6 by position. The native jsTypeOf and
				// jsArgType results are cast straight to this enum, so reordering its members
				// changes the meaning of every result.
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return jsTypeOf(value);
				}
			}

			// Token: 0x17000A41 RID: 2625
			// (get) Token: 0x06002DB4 RID: 11700 RVA: 0x00005466 File Offset: 0x00003666
			public long Value
			{
				// The value handle is a long, matching every js* import, and is not a
				// pointer-sized IntPtr.
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return value;
				}
			}

			// Token: 0x17000A42 RID: 2626
			// (get) Token: 0x06002DB5 RID: 11701 RVA: 0x00002043 File Offset: 0x00000243
			public IntPtr JsExecState
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// A value handle is read together with this exec state, since every read
					// import such as jsToInt or jsGet takes both.
					return jsExecState;
				}
			}

			// Token: 0x06002DB6 RID: 11702 RVA: 0x000030DA File Offset: 0x000012DA
			[MethodImpl(MethodImplOptions.NoInlining)]
			public MiniblinkPInvoke.JsValue Get(string prop)
			{
				// The property name is passed as an ANSI string (LPStr) in the jsGet import that
				// this pairs with.
				return new MiniblinkPInvoke.JsValue(jsGet(jsExecState, value, prop), jsExecState);
			}

			// Token: 0x06002DB7 RID: 11703 RVA: 0x0000560B File Offset: 0x0000380B
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Set(string prop, MiniblinkPInvoke.JsValue v)
			{
				jsSet(jsExecState, value, prop, v.Value);
			}

			// Token: 0x040009F9 RID: 2553
			private IntPtr jsExecState;

			// Token: 0x040009FA RID: 2554
			private long value;
		}

		// Token: 0x02000588 RID: 1416
		public enum WkeCursorInfo
		{
			// Token: 0x040009FC RID: 2556
			WkeCursorInfoPointer,
			// Token: 0x040009FD RID: 2557
			WkeCursorInfoCross,
			// Token: 0x040009FE RID: 2558
			WkeCursorInfoHand,
			// Token: 0x040009FF RID: 2559
			WkeCursorInfoIBeam,
			// Token: 0x04000A00 RID: 2560
			WkeCursorInfoWait,
			// Token: 0x04000A01 RID: 2561
			WkeCursorInfoHelp,
			// Token: 0x04000A02 RID: 2562
			WkeCursorInfoEastResize,
			// Token: 0x04000A03 RID: 2563
			WkeCursorInfoNorthResize,
			// Token: 0x04000A04 RID: 2564
			WkeCursorInfoNorthEastResize,
			// Token: 0x04000A05 RID: 2565
			WkeCursorInfoNorthWestResize,
			// Token: 0x04000A06 RID: 2566
			WkeCursorInfoSouthResize,
			// Token: 0x04000A07 RID: 2567
			WkeCursorInfoSouthEastResize,
			// Token: 0x04000A08 RID: 2568
			WkeCursorInfoSouthWestResize,
			// Token: 0x04000A09 RID: 2569
			WkeCursorInfoWestResize,
			// Token: 0x04000A0A RID: 2570
			WkeCursorInfoNorthSouthResize,
			// Token: 0x04000A0B RID: 2571
			WkeCursorInfoEastWestResize,
			// Token: 0x04000A0C RID: 2572
			WkeCursorInfoNorthEastSouthWestResize,
			// Token: 0x04000A0D RID: 2573
			WkeCursorInfoNorthWestSouthEastResize,
			// Token: 0x04000A0E RID: 2574
			WkeCursorInfoColumnResize,
			// Token: 0x04000A0F RID: 2575
			WkeCursorInfoRowResize,
			// Token: 0x04000A10 RID: 2576
			WkeCursorInfoMiddlePanning,
			// Token: 0x04000A11 RID: 2577
			WkeCursorInfoEastPanning,
			// Token: 0x04000A12 RID: 2578
			WkeCursorInfoNorthPanning,
			// Token: 0x04000A13 RID: 2579
			WkeCursorInfoNorthEastPanning,
			// Token: 0x04000A14 RID: 2580
			WkeCursorInfoNorthWestPanning,
			// Token: 0x04000A15 RID: 2581
			WkeCursorInfoSouthPanning,
			// Token: 0x04000A16 RID: 2582
			WkeCursorInfoSouthEastPanning,
			// Token: 0x04000A17 RID: 2583
			WkeCursorInfoSouthWestPanning,
			// Token: 0x04000A18 RID: 2584
			WkeCursorInfoWestPanning,
			// Token: 0x04000A19 RID: 2585
			WkeCursorInfoMove,
			// Token: 0x04000A1A RID: 2586
			WkeCursorInfoVerticalText,
			// Token: 0x04000A1B RID: 2587
			WkeCursorInfoCell,
			// Token: 0x04000A1C RID: 2588
			WkeCursorInfoContextMenu,
			// Token: 0x04000A1D RID: 2589
			WkeCursorInfoAlias,
			// Token: 0x04000A1E RID: 2590
			WkeCursorInfoProgress,
			// Token: 0x04000A1F RID: 2591
			WkeCursorInfoNoDrop,
			// Token: 0x04000A20 RID: 2592
			WkeCursorInfoCopy,
			// Token: 0x04000A21 RID: 2593
			WkeCursorInfoNone,
			// Token: 0x04000A22 RID: 2594
			WkeCursorInfoNotAllowed,
			// Token: 0x04000A23 RID: 2595
			WkeCursorInfoZoomIn,
			// Token: 0x04000A24 RID: 2596
			WkeCursorInfoZoomOut,
			// Token: 0x04000A25 RID: 2597
			WkeCursorInfoGrab,
			// Token: 0x04000A26 RID: 2598
			WkeCursorInfoGrabbing,
			// Token: 0x04000A27 RID: 2599
			WkeCursorInfoCustom
		}

		// Token: 0x02000589 RID: 1417
		public enum jsType
		{
			// Token: 0x04000A29 RID: 2601
			JSTYPE_NUMBER,
			// Token: 0x04000A2A RID: 2602
			JSTYPE_STRING,
			// Token: 0x04000A2B RID: 2603
			JSTYPE_BOOLEAN,
			// Token: 0x04000A2C RID: 2604
			JSTYPE_OBJECT,
			// Token: 0x04000A2D RID: 2605
			JSTYPE_FUNCTION,
			// Token: 0x04000A2E RID: 2606
			JSTYPE_UNDEFINED,
			// Token: 0x04000A2F RID: 2607
			JSTYPE_ARRAY
		}

		// Token: 0x0200058A RID: 1418
		public struct tagjsData
		{
			// Token: 0x04000A30 RID: 2608
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
			public string typeName;

			// Token: 0x04000A31 RID: 2609
			public MiniblinkPInvoke.jsGetPropertyCallback propertyGet;

			// Token: 0x04000A32 RID: 2610
			public MiniblinkPInvoke.jsSetPropertyCallback propertySet;

			// Token: 0x04000A33 RID: 2611
			public MiniblinkPInvoke.jsFinalizeCallback finalize;

			// Token: 0x04000A34 RID: 2612
			public MiniblinkPInvoke.jsCallAsFunctionCallback callAsFunction;
		}

		// Token: 0x0200058B RID: 1419
		public enum wkeConsoleLevel
		{
			// Token: 0x04000A36 RID: 2614
			wkeLevelDebug = 4,
			// Token: 0x04000A37 RID: 2615
			wkeLevelLog = 1,
			// Token: 0x04000A38 RID: 2616
			wkeLevelInfo = 5,
			// Token: 0x04000A39 RID: 2617
			wkeLevelWarning = 2,
			// Token: 0x04000A3A RID: 2618
			wkeLevelError,
			// Token: 0x04000A3B RID: 2619
			wkeLevelRevokedError = 6,
			// Token: 0x04000A3C RID: 2620
			wkeLevelLast = 5
		}

		// Token: 0x0200058C RID: 1420
		public struct wkeDocumentReadyInfo
		{
			// Token: 0x04000A3D RID: 2621
			public IntPtr url;

			// Token: 0x04000A3E RID: 2622
			public IntPtr frameJSState;

			// Token: 0x04000A3F RID: 2623
			public IntPtr mainFrameJSState;
		}

		// Token: 0x0200058D RID: 1421
		public enum wkeLoadingResult
		{
			// Token: 0x04000A41 RID: 2625
			WKE_LOADING_SUCCEEDED,
			// Token: 0x04000A42 RID: 2626
			WKE_LOADING_FAILED,
			// Token: 0x04000A43 RID: 2627
			WKE_LOADING_CANCELED
		}

		// Token: 0x0200058E RID: 1422
		public enum wkeMessageLevel
		{
			// Token: 0x04000A45 RID: 2629
			WKE_MESSAGE_LEVEL_TIP,
			// Token: 0x04000A46 RID: 2630
			WKE_MESSAGE_LEVEL_LOG,
			// Token: 0x04000A47 RID: 2631
			WKE_MESSAGE_LEVEL_WARNING,
			// Token: 0x04000A48 RID: 2632
			WKE_MESSAGE_LEVEL_ERROR,
			// Token: 0x04000A49 RID: 2633
			WKE_MESSAGE_LEVEL_DEBUG
		}

		// Token: 0x0200058F RID: 1423
		public enum wkeMessageSource
		{
			// Token: 0x04000A4B RID: 2635
			WKE_MESSAGE_SOURCE_HTML,
			// Token: 0x04000A4C RID: 2636
			WKE_MESSAGE_SOURCE_XML,
			// Token: 0x04000A4D RID: 2637
			WKE_MESSAGE_SOURCE_JS,
			// Token: 0x04000A4E RID: 2638
			WKE_MESSAGE_SOURCE_NETWORK,
			// Token: 0x04000A4F RID: 2639
			WKE_MESSAGE_SOURCE_CONSOLE_API,
			// Token: 0x04000A50 RID: 2640
			WKE_MESSAGE_SOURCE_OTHER
		}

		// Token: 0x02000590 RID: 1424
		public enum wkeMessageType
		{
			// Token: 0x04000A52 RID: 2642
			WKE_MESSAGE_TYPE_LOG,
			// Token: 0x04000A53 RID: 2643
			WKE_MESSAGE_TYPE_DIR,
			// Token: 0x04000A54 RID: 2644
			WKE_MESSAGE_TYPE_DIR_XML,
			// Token: 0x04000A55 RID: 2645
			WKE_MESSAGE_TYPE_TRACE,
			// Token: 0x04000A56 RID: 2646
			WKE_MESSAGE_TYPE_START_GROUP,
			// Token: 0x04000A57 RID: 2647
			WKE_MESSAGE_TYPE_START_GROUP_COLLAPSED,
			// Token: 0x04000A58 RID: 2648
			WKE_MESSAGE_TYPE_END_GROUP,
			// Token: 0x04000A59 RID: 2649
			WKE_MESSAGE_TYPE_ASSERT
		}

		// Token: 0x02000591 RID: 1425
		public enum wkeMouseFlags
		{
			// Token: 0x04000A5B RID: 2651
			WKE_LBUTTON = 1,
			// Token: 0x04000A5C RID: 2652
			WKE_RBUTTON,
			// Token: 0x04000A5D RID: 2653
			WKE_SHIFT = 4,
			// Token: 0x04000A5E RID: 2654
			WKE_CONTROL = 8,
			// Token: 0x04000A5F RID: 2655
			WKE_MBUTTON = 16
		}

		// Token: 0x02000592 RID: 1426
		public enum wkeMouseMessage : uint
		{
			// Token: 0x04000A61 RID: 2657
			WKE_MSG_MOUSEMOVE = 512u,
			// Token: 0x04000A62 RID: 2658
			WKE_MSG_LBUTTONDOWN,
			// Token: 0x04000A63 RID: 2659
			WKE_MSG_LBUTTONUP,
			// Token: 0x04000A64 RID: 2660
			WKE_MSG_LBUTTONDBLCLK,
			// Token: 0x04000A65 RID: 2661
			WKE_MSG_RBUTTONDOWN,
			// Token: 0x04000A66 RID: 2662
			WKE_MSG_RBUTTONUP,
			// Token: 0x04000A67 RID: 2663
			WKE_MSG_RBUTTONDBLCLK,
			// Token: 0x04000A68 RID: 2664
			WKE_MSG_MBUTTONDOWN,
			// Token: 0x04000A69 RID: 2665
			WKE_MSG_MBUTTONUP,
			// Token: 0x04000A6A RID: 2666
			WKE_MSG_MBUTTONDBLCLK,
			// Token: 0x04000A6B RID: 2667
			WKE_MSG_MOUSEWHEEL
		}

		// Token: 0x02000593 RID: 1427
		public enum wkeNavigationAction
		{
			// Token: 0x04000A6D RID: 2669
			WKE_NAVIGATION_CONTINUE,
			// Token: 0x04000A6E RID: 2670
			WKE_NAVIGATION_ABORT,
			// Token: 0x04000A6F RID: 2671
			WKE_NAVIGATION_DOWNLOAD
		}

		// Token: 0x02000594 RID: 1428
		public enum wkeNavigationType
		{
			// Token: 0x04000A71 RID: 2673
			WKE_NAVIGATION_TYPE_LINKCLICK,
			// Token: 0x04000A72 RID: 2674
			WKE_NAVIGATION_TYPE_FORMSUBMITTE,
			// Token: 0x04000A73 RID: 2675
			WKE_NAVIGATION_TYPE_BACKFORWARD,
			// Token: 0x04000A74 RID: 2676
			WKE_NAVIGATION_TYPE_RELOAD,
			// Token: 0x04000A75 RID: 2677
			WKE_NAVIGATION_TYPE_FORMRESUBMITT,
			// Token: 0x04000A76 RID: 2678
			WKE_NAVIGATION_TYPE_OTHER
		}

		// Token: 0x02000595 RID: 1429
		public struct wkePostBodyElements
		{
			// Token: 0x04000A77 RID: 2679
			public int size;

			// Token: 0x04000A78 RID: 2680
			public IntPtr element;

			// Token: 0x04000A79 RID: 2681
			[MarshalAs(UnmanagedType.SysUInt)]
			public uint elementSize;

			// Token: 0x04000A7A RID: 2682
			public bool isDirty;
		}

		// Token: 0x02000596 RID: 1430
		public struct wkeProxy
		{
			// Token: 0x04000A7B RID: 2683
			public MiniblinkPInvoke.wkeProxyType type;

			// Token: 0x04000A7C RID: 2684
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
			public string hostname;

			// Token: 0x04000A7D RID: 2685
			public ushort port;

			// Token: 0x04000A7E RID: 2686
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
			public string username;

			// Token: 0x04000A7F RID: 2687
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
			public string password;
		}

		// Token: 0x02000597 RID: 1431
		public enum wkeProxyType
		{
			// Token: 0x04000A81 RID: 2689
			WKE_PROXY_NONE,
			// Token: 0x04000A82 RID: 2690
			WKE_PROXY_HTTP,
			// Token: 0x04000A83 RID: 2691
			WKE_PROXY_SOCKS4,
			// Token: 0x04000A84 RID: 2692
			WKE_PROXY_SOCKS4A,
			// Token: 0x04000A85 RID: 2693
			WKE_PROXY_SOCKS5,
			// Token: 0x04000A86 RID: 2694
			WKE_PROXY_SOCKS5HOSTNAME
		}

		// Token: 0x02000598 RID: 1432
		public enum wkeRequestType
		{
			// Token: 0x04000A88 RID: 2696
			kWkeRequestTypeInvalidation,
			// Token: 0x04000A89 RID: 2697
			kWkeRequestTypeGet,
			// Token: 0x04000A8A RID: 2698
			kWkeRequestTypePost,
			// Token: 0x04000A8B RID: 2699
			kWkeRequestTypePut
		}

		// Token: 0x02000599 RID: 1433
		public enum wkeSettingMask
		{
			// Token: 0x04000A8D RID: 2701
			WKE_SETTING_PROXY = 1,
			// Token: 0x04000A8E RID: 2702
			WKE_SETTING_PAINTCALLBACK_IN_OTHER_THREAD = 4
		}

		// Token: 0x0200059A RID: 1434
		public struct wkeSettings
		{
			// Token: 0x04000A8F RID: 2703
			public MiniblinkPInvoke.wkeProxy proxy;

			// Token: 0x04000A90 RID: 2704
			public MiniblinkPInvoke.wkeSettingMask mask;
		}

		// Token: 0x0200059B RID: 1435
		public struct wkeWindowFeatures
		{
			// Token: 0x04000A91 RID: 2705
			public int x;

			// Token: 0x04000A92 RID: 2706
			public int y;

			// Token: 0x04000A93 RID: 2707
			public int width;

			// Token: 0x04000A94 RID: 2708
			public int height;

			// Token: 0x04000A95 RID: 2709
			[MarshalAs(UnmanagedType.I1)]
			public bool menuBarVisible;

			// Token: 0x04000A96 RID: 2710
			[MarshalAs(UnmanagedType.I1)]
			public bool statusBarVisible;

			// Token: 0x04000A97 RID: 2711
			[MarshalAs(UnmanagedType.I1)]
			public bool toolBarVisible;

			// Token: 0x04000A98 RID: 2712
			[MarshalAs(UnmanagedType.I1)]
			public bool locationBarVisible;

			// Token: 0x04000A99 RID: 2713
			[MarshalAs(UnmanagedType.I1)]
			public bool scrollbarsVisible;

			// Token: 0x04000A9A RID: 2714
			[MarshalAs(UnmanagedType.I1)]
			public bool resizable;

			// Token: 0x04000A9B RID: 2715
			[MarshalAs(UnmanagedType.I1)]
			public bool fullscreen;
		}

		// Token: 0x0200059C RID: 1436
		public enum wkeWindowType
		{
			// Token: 0x04000A9D RID: 2717
			WKE_WINDOW_TYPE_POPUP,
			// Token: 0x04000A9E RID: 2718
			WKE_WINDOW_TYPE_TRANSPARENT,
			// Token: 0x04000A9F RID: 2719
			WKE_WINDOW_TYPE_CONTROL
		}

		// The engine's callbacks and the structs that its imports take. The engine calls them
		// with the C calling convention; each string argument is one of the engine's own string
		// handles (read it with wkeGetString), unless it is named otherwise.
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void AlertBoxCallback(IntPtr webView, IntPtr param, IntPtr msg);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public delegate bool ConfirmBoxCallback(IntPtr webView, IntPtr param, IntPtr msg);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void TitleChangedCallback(IntPtr webView, IntPtr param, IntPtr title);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void UrlChangedCallback(IntPtr webView, IntPtr param, IntPtr url);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkeUrlChangedCallback2(IntPtr webView, IntPtr param, IntPtr frameId, IntPtr url);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate long jsGetPropertyCallback(IntPtr es, long obj, [MarshalAs(UnmanagedType.LPStr)] string propertyName);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public delegate bool jsSetPropertyCallback(IntPtr es, long obj, [MarshalAs(UnmanagedType.LPStr)] string propertyName, long value);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void jsFinalizeCallback(IntPtr data);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate long jsCallAsFunctionCallback(IntPtr es, long obj, IntPtr args, int argCount);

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

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public delegate bool wkeLoadUrlBeginCallback(IntPtr webView, IntPtr param, IntPtr url, IntPtr job);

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

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkePaintUpdatedCallback(IntPtr webView, IntPtr param, IntPtr hdc, int x, int y, int cx, int cy);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public delegate bool wkePromptBoxCallback(IntPtr webView, IntPtr param, IntPtr msg, IntPtr defaultResult, IntPtr result);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void EweCallBack(IntPtr context);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkeDraggableRegionsChangedCallback(IntPtr webView, IntPtr param, IntPtr rects, int rectCount);

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void wkeStartDraggingCallback(IntPtr webView, IntPtr param, IntPtr frame, ref MiniblinkPInvoke.wkeWebDragData data, MiniblinkPInvoke.wkeWebDragOperationsMask mask, IntPtr image, ref MiniblinkPInvoke.POINT dragImageOffset);

		public struct POINT
		{
			public int x;

			public int y;
		}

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

		public struct wkeWebDragData
		{
			public IntPtr m_itemList;

			public int m_itemListLength;

			public int m_modifierKeyState;

			public IntPtr m_filesystemId;
		}
	}
}
