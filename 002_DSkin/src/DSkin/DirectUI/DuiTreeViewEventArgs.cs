/*
 * Event data wrapping a single tree node, which can still be replaced through its setter after
 * construction.
 */
using System;

namespace DSkin.DirectUI
{
	public class DuiTreeViewEventArgs : System.EventArgs
	{
		[global::System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private DuiTreeViewNode item;
		public DuiTreeViewNode Item
		{
			get
			{
				return item;
			}
			set
			{
				item = value;
			}
		}
		/// <summary>
		/// A null node is stored as given.
		/// </summary>
		public DuiTreeViewEventArgs(DuiTreeViewNode item)
		{
			this.item=item;
		}
	}
}
