/*
 * Designer collection editor that offers four button types when adding an item and permits
 * selecting several items at once.
 */
#region using

using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using DSkin.Forms;

#endregion

namespace CollectionEditors.ItemTypes
{
    /// <summary>
    /// Editor of collection property items.
    /// </summary>
    internal class ItemTypeCollectionEditor : CollectionEditor
    {
        public ItemTypeCollectionEditor(Type type)
            : base(type)
        {
        }

        protected override bool CanSelectMultipleInstances()
        {
            return true;
        }

        /// <summary>
        /// Returning several types makes the editor offer a choice when adding, instead of always
        /// creating the collection's item type.
        /// </summary>
        protected override Type[] CreateNewItemTypes()
        {
            return new Type[] {
                typeof(SimpleButton),
                typeof(SpecialButton),
                typeof(SystemButton),
                typeof(SystemDragButton)
            };
        }
    }
}
