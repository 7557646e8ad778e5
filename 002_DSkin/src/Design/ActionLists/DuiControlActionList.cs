/*
 * Designer smart-tag action list built on a component that exposes a DirectUI control collection
 * and supplies the designer's sorted action items.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using DSkin.DirectUI;

namespace Design.ActionLists
{
	internal class DuiControlActionList : DesignerActionList
	{
		public DuiControlActionList(IComponent component)
			: base(component)
		{
		}

		private PropertyDescriptor GetPropertyByName(string propertyName)
		{
			return null;
		}

		/// <summary>
		/// Content visibility makes the designer serializer write the collection's items rather
		/// than the property reference; Description supplies the text shown for it.
		/// </summary>
		[Description("DirectUI控件集合")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DuiControlCollection Items
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Supplies the items the designer lists for this action list; the result here is null.
		/// </summary>
		public override DesignerActionItemCollection GetSortedActionItems()
		{
			return null;
		}
	}
}
