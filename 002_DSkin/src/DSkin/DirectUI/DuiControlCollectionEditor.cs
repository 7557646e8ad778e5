/*
 * Design-time collection editor for DirectUI control collections that allows multi-selection in
 * its list and overrides item creation.
 */
using System;
using System.ComponentModel.Design;

namespace DSkin.DirectUI
{
	public class DuiControlCollectionEditor : CollectionEditor
	{
		public DuiControlCollectionEditor(Type type)
			: base(type)
		{
		}

		/// <summary>
		/// Returning true lets the editor's item list select several entries at once.
		/// </summary>
		protected override bool CanSelectMultipleInstances()
		{
			return true;
		}

		/// <summary>
		/// Yields null for the item types offered when adding; CreateInstance below likewise
		/// returns null for any type.
		/// </summary>
		protected override Type[] CreateNewItemTypes()
		{
			return null;
		}

		protected override object CreateInstance(Type itemType)
		{
			return null;
		}
	}
}
