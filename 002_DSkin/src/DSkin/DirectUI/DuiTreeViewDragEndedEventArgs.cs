/*
 * Event data that carries two tree nodes, passed to the constructor in the order select then
 * target; both stay settable afterwards, so a handler can swap either node.
 */
using System;

namespace DSkin.DirectUI
{
	public class DuiTreeViewDragEndedEventArgs : System.EventArgs
	{
		[global::System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private DuiTreeViewNode select;
		[global::System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private DuiTreeViewNode target;
		/// <summary>
		/// Either argument may be null, since neither is checked.
		/// </summary>
		public DuiTreeViewDragEndedEventArgs(DuiTreeViewNode select, DuiTreeViewNode target)
		{
			Select = select;
			Target = target;
		}
		public DuiTreeViewNode Target
		{
			get
			{
				return target;
			}
			set
			{
				target = value;
			}
		}
		public DuiTreeViewNode Select
		{
			get
			{
				return select;
			}
			set
			{
				select = value;
			}
		}
	}
}
