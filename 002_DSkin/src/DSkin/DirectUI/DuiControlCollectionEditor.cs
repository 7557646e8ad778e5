using System;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;

namespace DSkin.DirectUI
{
	public class DuiControlCollectionEditor : CollectionEditor
	{
		public DuiControlCollectionEditor(Type type)
			: base(type)
		{
		}

		/// <summary>
		/// Returning true lets the editor dialog select several items at once, for example to
		/// remove them together.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool CanSelectMultipleInstances()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Type[] CreateNewItemTypes()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override object CreateInstance(Type itemType)
		{
			return null;
		}
	}
}
