/*
 * Design-time collection editor whose Add action always creates a SystemButton, ignoring the
 * requested item type.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using DSkin.Forms;

namespace ButtonEditors
{
    internal class SystemButtonCollectionEditor : System.ComponentModel.Design.CollectionEditor
    {
        protected override object CreateInstance(Type itemType)
        {
            SystemButton systemButton = new SystemButton();
            // Alpha 50 of 255 leaves the gray background mostly transparent.
            systemButton.NormalBackColor = Color.FromArgb(50, 100, 100, 100);
            return systemButton;
        }
    }
}
