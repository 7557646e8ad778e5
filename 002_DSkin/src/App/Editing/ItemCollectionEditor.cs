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

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool CanSelectMultipleInstances()
        {
            // Lets the collection dialog select several items at once.
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override Type[] CreateNewItemTypes()
        {
            // Returns null instead of the base class's item types, so this editor offers no item
            // types of its own for new entries.
            return default(Type[]);
        }
    }
}
