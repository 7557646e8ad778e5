/*
 * Exposes one read-only Type naming the item type that a provider supplies.
 */
using System;

namespace Design.ItemTypes
{
	internal interface IItemTypeProvider
	{
		Type ItemType
		{
			get;
		}
	}
}
