/*
 * Designer collection editor that creates each new button item as a SystemButton with a
 * translucent gray background.
 */
#region using

using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Design;
using DSkin.Forms;

#endregion

namespace CollectionEditors.Buttons
{
    /// <summary>
    /// Editor of collection property items.
    /// </summary>
    internal class ButtonCollectionEditor : CollectionEditor
    {
        protected override object CreateInstance(Type type)
        {
            SystemButton sysBtn;
            object comp;
            sysBtn = new SystemButton();
            // Alpha 50 of 255 makes the gray (100,100,100) mostly transparent, and the type
            // argument is not used.
            sysBtn.NormalBackColor = Color.FromArgb(50, 100, 100, 100);
            comp = sysBtn;
            return comp;
        }
    }
}
