/*
 * Design-time collection editor that allows selecting several items at once and offers four button
 * types to add.
 */
using System;
using System.ComponentModel.Design;
using DSkin.Forms;

namespace ItemTypeEditors
{
    internal class ItemTypeCollectionEditor : System.ComponentModel.Design.CollectionEditor
    {
        protected override bool CanSelectMultipleInstances()
        {
            return true;
        }

        protected override Type[] CreateNewItemTypes()
        {
            // These types appear, in this order, as the choices for the Add action.
            return new Type[4]
            {
                typeof (SystemButton),
                typeof (LightButton),
                typeof (GlowImageButton),
                typeof (ImageButton)
            };
        }
    }
}
