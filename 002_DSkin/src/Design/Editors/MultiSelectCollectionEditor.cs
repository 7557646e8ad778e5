using System;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;

namespace Design.Editors
{
	internal class MultiSelectCollectionEditor : CollectionEditor
	{
		public MultiSelectCollectionEditor(Type type)
			: base(type)
		{
		}

		/// <summary>
		/// Returning true allows several list items to be selected at once in the collection editor
		/// dialog.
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
	}
}
