using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using DSkin.DirectUI;

namespace Design.ActionLists
{
	/// <summary>
	/// Supplies smart-tag panel entries for the component passed to the constructor.
	/// </summary>
	internal class DuiControlActionList : DesignerActionList
	{
		public DuiControlActionList(IComponent component)
			: base(component)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PropertyDescriptor GetPropertyByName(string propertyName)
		{
			return null;
		}

		[Description("DirectUI控件集合")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DuiControlCollection Items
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override DesignerActionItemCollection GetSortedActionItems()
		{
			return null;
		}
	}
}
