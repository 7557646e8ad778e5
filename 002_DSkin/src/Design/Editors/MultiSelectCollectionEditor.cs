/*
 * Collection editor that lets several items be selected at once and returns null for the types new
 * items may take.
 */
using System;
using System.ComponentModel.Design;

namespace Design.Editors
{
	internal class MultiSelectCollectionEditor : CollectionEditor
	{
		public MultiSelectCollectionEditor(Type type)
			: base(type)
		{
		}

		protected override bool CanSelectMultipleInstances()
		{
			return true;
		}

		protected override Type[] CreateNewItemTypes()
		{
			return null;
		}
	}
}
