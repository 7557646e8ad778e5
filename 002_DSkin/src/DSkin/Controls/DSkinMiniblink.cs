/*
 * Wraps a DuiMiniBlink direct-UI browser element in a DSkin control so it can be placed on forms
 * and set up in the designer. The constructor calls CreateCore, which creates the inner element
 * and subscribes to all twelve of its events. Many properties and methods then forward to that
 * element, while others call native wke functions directly through MiniBlinkHandle. Each inner
 * event passes through a private handler to a protected virtual On method, which raises the
 * matching public event with this control as sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using DSkin.DirectUI;
using DSkin.Forms;

namespace DSkin.Controls
{
	public class DSkinMiniblink : DSkinBaseControl
	{
		/// <summary>
		/// The inner element is created here, so duiMb is non-null from construction on, and the
		/// members that dereference it without a null check rely on that.
		/// </summary>
		public DSkinMiniblink()
		{
			CreateCore();
		}

		/// <summary>
		/// The inner browser element that owns the native handle. DuiControl hands it to the base
		/// class, and almost every member below reads through it.
		/// </summary>
		private DuiMiniBlink duiMb;

		/// <summary>
		/// Holds the last value assigned to Url. Nothing shown updates it when the page navigates
		/// on its own, so it can differ from the address the browser is actually showing.
		/// </summary>
		private string m_url;

		protected override DuiBaseControl DuiControl => duiMb;

		[DefaultValue("cookie")]
		[Description("Cookie文件路径")]
		public string CookiePath
		{
			get => duiMb.CookiePath;

			set
			{
				// A null or whitespace path falls back to "cookie", which matches the
				// DefaultValue. This keeps the inner element from ever receiving an empty path.
				if (string.IsNullOrWhiteSpace(value))
				{
					duiMb.CookiePath = "cookie";
				}
				else
				{
					duiMb.CookiePath = value;
				}
			}
		}

		[Description("数据存储路径")]
		[DefaultValue("localStorage")]
		public string LocalStoragePath
		{
			get => duiMb.LocalStoragePath;

			set
			{
				// Uses the same fallback rule as CookiePath, with "localStorage" as the default.
				if (string.IsNullOrWhiteSpace(value))
				{
					duiMb.LocalStoragePath = "localStorage";
				}
				else
				{
					duiMb.LocalStoragePath = value;
				}
			}
		}

		public IEnumerable<MiniBlinkPage> Pages => duiMb?.Pages;

		[Description("关闭后，点 a 标签将不会弹出新窗口，而是在本窗口跳转")]
		[DefaultValue(true)]
		public bool NavigationToNewWindowEnabled
		{
			get => navigationToNewWindowEnabled;
			set
			{
				// The value is cached before the native call because the getter returns the cached
				// field rather than asking the native side. The same pattern applies to
				// HeadlessEnabled.
				navigationToNewWindowEnabled = value;
				MiniblinkPInvoke.wkeSetNavigationToNewWindowEnable(MiniBlinkHandle, value);
			}
		}

		private bool navigationToNewWindowEnabled = true;

		[DefaultValue(false)]
		[Description("开启后，将不会渲染页面，提升了网页性能。此功能方便用来实现一些爬虫，或者刷单工具")]
		public bool HeadlessEnabled
		{
			get => headlessEnabled;
			set
			{
				headlessEnabled = value;
				MiniblinkPInvoke.wkeSetHeadlessEnabled(MiniBlinkHandle, value);
			}
		}

		private bool headlessEnabled;

		[Browsable(false)]
		public bool IsLoadingFailed => MiniblinkPInvoke.wkeIsLoadingFailed(MiniBlinkHandle);

		[Browsable(false)]
		public bool IsLoadingSucceeded => MiniblinkPInvoke.wkeIsLoadingSucceeded(MiniBlinkHandle);

		[Description("启用背景透明")]
		[DefaultValue(true)]
		[Category("Browser")]
		public bool EnabledTransparent
		{
			// Unlike the cached flags above, this reads the native state on every get, so it
			// always reflects the handle's current setting.
			get => MiniblinkPInvoke.wkeIsTransparent(MiniBlinkHandle);
			set => MiniblinkPInvoke.wkeSetTransparent(MiniBlinkHandle, value);
		}

		[DefaultValue("Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/62.0.3202.75 Safari/537.36")]
		[Category("Browser")]
		public string UserAgent
		{
			get => duiMb.UserAgent;

			set
			{
				// Any exception from the inner setter is caught and discarded, so assigning
				// UserAgent never throws to the caller.
				try
				{
					duiMb.UserAgent = value;
				}
				catch (Exception)
				{
				}
			}
		}

		[Browsable(false)]
		public bool IsLoadingCompleted => MiniblinkPInvoke.wkeIsLoadingCompleted(MiniBlinkHandle);

		[Browsable(false)]
		public string Title => duiMb.Title;

		public Jquery Jquery(string selector)
		{
			// Backslashes must be escaped before quotes so that the backslash added for a quote is
			// not doubled again. For example, a'b becomes a\'b; in the reverse order it would
			// become a\\'b, which closes the JavaScript string early.
			string safeSelector = (selector ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
			// The text is the script result as a string; it is null when there is no inner control.
			string js = InvokeJS("document.querySelector('" + safeSelector + "').innerText")?.ToString();

			// The Jquery object receives the original selector, not the escaped one used in the
			// script.
			return new Jquery(selector, js);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Cookie
		{
			get
			{
				// Reading the cookie runs script in the page, so the result covers only cookies
				// visible to document.cookie. It is null when InvokeJS returns null.
				return InvokeJS("document.cookie")?.ToString();
			}
			set
			{
				// Both strings are converted into unmanaged UTF-8 buffers. A null Url becomes an
				// empty string, and the buffers are released with FreeHGlobal only after
				// wkeSetCookie returns, so they stay valid for the whole native call.
				IntPtr url = (Url ?? "").Utf8StringToIntptr();
				IntPtr cookie = value.Utf8StringToIntptr();
				MiniblinkPInvoke.wkeSetCookie(MiniBlinkHandle, url, cookie);
				Marshal.FreeHGlobal(url);
				Marshal.FreeHGlobal(cookie);
			}
		}

		[Browsable(false)]
		[DefaultValue(1.0f)]
		public float ZoomFactor { get => duiMb.ZoomFactor; set => duiMb.ZoomFactor = value; }

		[Browsable(false)]
		public IntPtr GlobalExec => MiniblinkPInvoke.wkeGlobalExec(MiniBlinkHandle);

		[Browsable(false)]
		public string GetCookiesFromFile => "";

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string HTML { get => duiMb.HTML; set => duiMb.HTML = value; }

		public string Url
		{
			get => m_url;
			set
			{
				// The local copy is stored first so the getter returns the assigned value; the
				// inner element then starts loading it.
				m_url = value;
				duiMb.Url = value;
			}
		}

		public IntPtr MiniBlinkHandle => duiMb.MiniBlinkHandle;

		[DefaultValue(false)]
		public bool CookieEnabled
		{
			// Like EnabledTransparent, both get and set go straight to the native handle with no
			// cached copy.
			get => MiniblinkPInvoke.wkeIsCookieEnabled(MiniBlinkHandle);
			set => MiniblinkPInvoke.wkeSetCookieEnabled(MiniBlinkHandle, value);
		}

		/// <summary>
		/// 媒体音量
		/// </summary>
		[DefaultValue(1)]
		public float MediaVolume { get => duiMb.MediaVolume; set => duiMb.MediaVolume = value; }

		/// <summary>
		/// 自定义约定全局对象
		/// </summary>
		[DefaultValue(null)]
		public object GlobalObject { get => duiMb.GlobalObject; set => duiMb.GlobalObject = value; }

		/// <summary>
		/// 清除Cookie
		/// </summary>
		public void ClearCookie() => MiniblinkPInvoke.wkeClearCookie(MiniBlinkHandle);

		/// <summary>
		/// This is public, so calling it again replaces duiMb with a fresh element and wires that
		/// element's events. Every member that reads duiMb then works on the new instance.
		/// </summary>
		public void CreateCore()
		{
			duiMb = new DuiMiniBlink();
			// Each subscription below targets the private two-argument overload, which C# picks
			// over the protected one-argument On method by its signature.
			duiMb.UrlChanged += OnUrlChanged;
			duiMb.Navigating += OnNavigating;
			duiMb.DocumentReady += OnDocumentReady;
			duiMb.LoadingFinish += OnLoadingFinish;
			duiMb.TitleChanged += OnTitleChanged;
			duiMb.ConsoleMessage += OnConsoleMessage;
			duiMb.AlertBox += OnAlertBox;
			duiMb.Download += OnDownload;
			duiMb.ReadData += OnReadData;
			duiMb.PromptBox += OnPromptBox;
			duiMb.NewWindow += OnNewWindow;
			duiMb.WebResponse += OnWebResponse;
		}

		/// <summary>
		/// 内容宽
		/// </summary>
		public int ContentWidth() => duiMb.ContentsWidth;

		/// <summary>
		/// 内容高
		/// </summary>
		public int ContentHeight() => duiMb.ContentsHeight;

		/// <summary>
		/// 设置代理
		/// </summary>
		public void SetProxy(MiniblinkPInvoke.wkeProxy proxy) => duiMb?.SetProxy(proxy);

		/// <summary>
		/// post请求URL
		/// </summary>
		public void PostURL(string url, string data, int len) => duiMb?.PostURL(url, data, len);

		/// <summary>
		/// 加载HTML字符串
		/// </summary>
		public void LoadHTML(string html) => duiMb?.LoadHTML(html);

		/// <summary>
		/// 加载HTML文件
		/// </summary>
		public void LoadFile(string file) => duiMb?.LoadFile(file);

		/// <summary>
		/// 后退
		/// </summary>
		public void GoBack() => duiMb?.GoBack();

		/// <summary>
		/// 前进
		/// </summary>
		public void GoForward() => duiMb?.GoForward();

		/// <summary>
		/// 是否可以后退
		/// </summary>
		[Browsable(false)]
		public bool CanGoBack => duiMb?.CanGoBack() == true;

		/// <summary>
		/// 是否可以前进
		/// </summary>
		[Browsable(false)]
		public bool CanGoForword => duiMb?.CanGoForward() == true;

		/// <summary>
		/// 刷新
		/// </summary>
		public void Reload() => duiMb?.Reload();

		/// <summary>
		/// 全部选中
		/// </summary>
		public void EditorSelectAll() => duiMb?.EditorSelectAll();

		/// <summary>
		/// 复制选中
		/// </summary>
		public void EditorCopy() => duiMb?.EditorCopy();

		/// <summary>
		/// 剪切选中
		/// </summary>
		public void EditorCut() => duiMb?.EditorCut();

		/// <summary>
		/// 粘贴
		/// </summary>
		public void EditorPaste() => duiMb?.EditorPaste();

		/// <summary>
		/// 删除选中内容
		/// </summary>
		public void EditorDelete() => duiMb?.EditorDelete();

		/// <summary>
		/// 撤销
		/// </summary>
		public void EditorUndo() => duiMb?.EditorUndo();

		/// <summary>
		/// 重做
		/// </summary>
		public void EditorRedo() => duiMb?.EditorRedo();

		/// <summary>
		/// 取消选中
		/// </summary>
		public void EditorUnSelect() => duiMb?.EditorUnSelect();

		/// <summary>
		/// 停止加载
		/// </summary>
		public void StopLoading() => duiMb?.StopLoading();

		/// <summary>
		/// 调用JS方法
		/// </summary>
		public MiniblinkPInvoke.JsValue InvokeJS(string js) => duiMb?.InvokeJS(js);

		/// <summary>
		/// 显示开发者工具
		/// </summary>
		public void ShowDevTools() => duiMb?.ShowDevTools();

		#region	Event

		[Category("Browser")]
		public event EventHandler UrlChanged;

		/// <summary>
		/// Derived classes can override these On methods to act on an event before, or instead of,
		/// raising it to outside subscribers.
		/// </summary>
		protected virtual void OnUrlChanged(EventArgs e)
		{
			UrlChanged?.Invoke(this, e);
		}

		[Category("Browser")]
		public event EventHandler<DuiMiniBlink.NavigationEventArgs> Navigating;

		protected virtual void OnNavigating(DuiMiniBlink.NavigationEventArgs e)
		{
			Navigating?.Invoke(this, e);
		}

		[Category("Browser")]
		public event EventHandler<DuiMiniBlink.DocumentReadyEventArgs> DocumentReady;

		protected virtual void OnDocumentReady(DuiMiniBlink.DocumentReadyEventArgs e)
		{
			DocumentReady?.Invoke(this, e);
		}

		[Category("Browser")]
		public event EventHandler<DuiMiniBlink.LoadingFinishEventArgs> LoadingFinish;

		protected virtual void OnLoadingFinish(DuiMiniBlink.LoadingFinishEventArgs e)
		{
			LoadingFinish?.Invoke(this, e);
		}

		[Category("Browser")]
		public event EventHandler TitleChanged;

		protected virtual void OnTitleChanged(EventArgs e)
		{
			TitleChanged?.Invoke(this, e);
		}

		[Category("Browser")]
		public event EventHandler<DuiMiniBlink.ConsoleMessageEventArgs> ConsoleMessage;

		protected virtual void OnConsoleMessage(DuiMiniBlink.ConsoleMessageEventArgs e)
		{
			ConsoleMessage?.Invoke(this, e);
		}

		[Category("Browser")]
		public event EventHandler<DuiMiniBlink.AlertBoxEventArgs> AlertBox;

		protected virtual void OnAlertBox(DuiMiniBlink.AlertBoxEventArgs e)
		{
			AlertBox?.Invoke(this, e);
		}

		[Category("Browser")]
		public event EventHandler<DuiMiniBlink.DownloadEventArgs> Download;

		protected virtual void OnDownload(DuiMiniBlink.DownloadEventArgs e)
		{
			Download?.Invoke(this, e);
		}

		[Category("Browser")]
		public event EventHandler<DuiMiniBlink.ReadDataEventArgs> ReadData;

		protected virtual void OnReadData(DuiMiniBlink.ReadDataEventArgs e)
		{
			ReadData?.Invoke(this, e);
		}

		[Category("Browser")]
		public event EventHandler<DuiMiniBlink.PromptBoxEventArgs> PromptBox;

		protected virtual void OnPromptBox(DuiMiniBlink.PromptBoxEventArgs e)
		{
			PromptBox?.Invoke(this, e);
		}

		[Category("Browser")]
		public event EventHandler<DuiMiniBlink.NewWindowEventArgs> NewWindow;

		protected virtual void OnNewWindow(DuiMiniBlink.NewWindowEventArgs e)
		{
			NewWindow?.Invoke(this, e);
		}

		[Category("Browser")]
		[Description("网络响应数据获取")]
		public event EventHandler<DuiMiniBlink.WebResponseEventArgs> WebResponse;

		protected virtual void OnWebResponse(DuiMiniBlink.WebResponseEventArgs e)
		{
			WebResponse?.Invoke(this, e);
		}

		/// <summary>
		/// These private handlers drop the inner element as sender and forward only the arguments,
		/// so public subscribers see this control as the sender.
		/// </summary>
		private void OnUrlChanged(object sender, EventArgs e)
		{
			OnUrlChanged(e);
		}

		private void OnNavigating(object sender, DuiMiniBlink.NavigationEventArgs e)
		{
			OnNavigating(e);
		}

		private void OnDocumentReady(object sender, DuiMiniBlink.DocumentReadyEventArgs e)
		{
			OnDocumentReady(e);
		}

		private void OnLoadingFinish(object sender, DuiMiniBlink.LoadingFinishEventArgs e)
		{
			OnLoadingFinish(e);
		}

		private void OnTitleChanged(object sender, EventArgs e)
		{
			OnTitleChanged(e);
		}

		private void OnConsoleMessage(object sender, DuiMiniBlink.ConsoleMessageEventArgs e)
		{
			OnConsoleMessage(e);
		}

		private void OnAlertBox(object sender, DuiMiniBlink.AlertBoxEventArgs e)
		{
			OnAlertBox(e);
		}

		private void OnDownload(object sender, DuiMiniBlink.DownloadEventArgs e)
		{
			OnDownload(e);
		}
		/// <summary>
		/// Forwards read-data notifications in the same way as the handlers above.
		/// </summary>
		private void OnReadData(object sender, DuiMiniBlink.ReadDataEventArgs e)
		{
			OnReadData(e);
		}
		private void OnPromptBox(object sender, DuiMiniBlink.PromptBoxEventArgs e)
		{
			OnPromptBox(e);
		}

		private void OnNewWindow(object sender, DuiMiniBlink.NewWindowEventArgs e)
		{
			OnNewWindow(e);
		}

		/// <summary>
		/// The last forwarder; WebResponse subscribers receive the inner element's response
		/// arguments unchanged.
		/// </summary>
		private void OnWebResponse(object sender, DuiMiniBlink.WebResponseEventArgs e)
		{
			OnWebResponse(e);
		}
		#endregion
	}
}
