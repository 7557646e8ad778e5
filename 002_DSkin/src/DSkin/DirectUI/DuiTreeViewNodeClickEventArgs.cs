/*
 * Adds mouse details to the single-node event data it inherits.
 */
using System.Windows.Forms;

namespace DSkin.DirectUI
{
	public class DuiTreeViewNodeClickEventArgs : DuiTreeViewEventArgs
	{
		[global::System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private MouseEventArgs mouseEventArgs;
		/// <summary>
		/// Only the node is set here; MouseEventArgs stays null until a caller assigns it through
		/// the setter.
		/// </summary>
		public DuiTreeViewNodeClickEventArgs(DuiTreeViewNode item)
			: base(item)
		{
		}
		public MouseEventArgs MouseEventArgs
		{
			get
			{
				return mouseEventArgs;
			}
			set
			{
				mouseEventArgs = value;
			}
		}
	}
}
