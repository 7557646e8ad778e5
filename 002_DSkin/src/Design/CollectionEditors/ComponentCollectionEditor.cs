/*
 * Collection editor that keeps the base behavior except for CreateInstance, which returns null for
 * every item type.
 */
using System;
using System.ComponentModel.Design;

namespace Design.CollectionEditors
{
	internal class ComponentCollectionEditor : CollectionEditor
	{
		public ComponentCollectionEditor(Type type)
			: base(type)
		{
		}

		protected override object CreateInstance(Type itemType)
		{
			return null;
		}
	}
}
