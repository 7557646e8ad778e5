using System.Collections.Generic;
using System.Windows.Forms;

namespace DSkin.Controls
{
    /// <summary>
    /// A panel that lays out again, with its own layout, the child panels whose content changed.
    /// </summary>
    public class DSkinPanel : Panel
    {
        internal readonly List<Control> anchorSetControl = new List<Control>();

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            foreach (Control control in anchorSetControl)
                control.PerformLayout();
            anchorSetControl.Clear();
        }
    }
}
