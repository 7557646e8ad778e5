using System;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public partial class ItemClickEventArgs : MouseEventArgs
    {
        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        public int Index
        {
            // Defaults to 0 until set, so a caller that never assigns it cannot be told apart from
            // a click on the first item.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the control.
        /// </summary>
        /// <value>The control.</value>
        public DuiBaseControl Control
        {
            // Null unless assigned by whoever raises the event.
            get;
            set;
        }
    }
}
