using System;

namespace DSkin.DirectUI
{
	/// <summary>
	/// Data for the end of a drag-and-drop: Select is the dragged node, Target the node it was
	/// dropped on. Neither is checked for null or compared, so Target may equal Select or be null.
	/// </summary>
	public class DuiTreeViewDragEndedEventArgs : System.EventArgs
	{
		[global::System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private DuiTreeViewNode select;
		[global::System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private DuiTreeViewNode target;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DuiTreeViewDragEndedEventArgs(DuiTreeViewNode select, DuiTreeViewNode target)
		{
			Select = select;
			Target = target;
		}
		public DuiTreeViewNode Target
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return target;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				target = value;
			}
		}
		public DuiTreeViewNode Select
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return select;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				select = value;
			}
		}
	}
}
