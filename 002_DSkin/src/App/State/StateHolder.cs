/*
 * Stores one untyped state object and a list of BrowserScriptBridge items through get/set pairs;
 * both stay null until set, and getters return the stored references themselves.
 */
using System.Collections.Generic;
using System.Diagnostics;
using BrowserHost;

namespace App.State
{
	internal class StateHolder
	{
		/// <summary>
		/// Hides the field from debugger variable windows.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private object state;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<BrowserScriptBridge> items;

		public object GetState()
		{
			return this.state;
		}

		public void SetState(object value)
		{
			this.state = value;
		}

		public List<BrowserScriptBridge> GetItems()
		{
			return this.items;
		}

		public void SetItems(List<BrowserScriptBridge> value)
		{
			this.items = value;
		}
	}
}
