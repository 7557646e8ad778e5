using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
	/// <summary>
	/// Standard drag data plus Handled and OriginalSource; every constructor argument goes
	/// unchanged to DragEventArgs.
	/// </summary>
	public class DuiDragEventArgs : DragEventArgs
	{
		public DuiDragEventArgs(IDataObject data, int keyState, int x, int y, DragDropEffects allowedEffect, DragDropEffects effect)
			: base(data, keyState, x, y, allowedEffect, effect)
		{
		}

		public bool Handled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public DuiBaseControl OriginalSource
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
	}
}
