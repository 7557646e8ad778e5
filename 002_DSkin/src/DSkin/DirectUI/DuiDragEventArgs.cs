/*
 * Drag event arguments for DirectUI controls that pass all six drag values unchanged to the
 * Windows Forms base class and add two properties.
 */
using System.Windows.Forms;

namespace DSkin.DirectUI
{
	public class DuiDragEventArgs : DragEventArgs
	{
		public DuiDragEventArgs(IDataObject data, int keyState, int x, int y, DragDropEffects allowedEffect, DragDropEffects effect)
			: base(data, keyState, x, y, allowedEffect, effect)
		{
		}

		/// <summary>
		/// The getter always yields true and the setter keeps nothing, so an assigned value is
		/// never read back.
		/// </summary>
		public bool Handled
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// Always reads as null; assigned values are discarded.
		/// </summary>
		public DuiBaseControl OriginalSource
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
	}
}
