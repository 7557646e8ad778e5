using System;
using System.ComponentModel.Design;

namespace App.Editing
{
    internal class ItemCollectionEditor : CollectionEditor
    {
        public ItemCollectionEditor(Type type)
            : base(type)
        {
        }

        protected override bool CanSelectMultipleInstances()
        {
            // Lets the collection dialog select several items at once.
            return true;
        }

        protected override Type[] CreateNewItemTypes()
        {
            // Offers the base class's item types for new entries: the collection's item type.
            return base.CreateNewItemTypes();
        }
    }
}
