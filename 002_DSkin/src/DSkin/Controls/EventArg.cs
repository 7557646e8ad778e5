/*
 * Event argument classes that hand a grid list column or cell to handlers, optionally with the
 * mouse data behind the event or an editable template, through plain settable properties.
 */
namespace DSkin.Controls
{
    using System;
    using System.Windows.Forms;

    public class DSkinGridListColumnEventArgs : EventArgs
    {
        public DSkinGridListColumn Column { get; set; }
    }

    public class DSkinCellValueChangedEventArgs : EventArgs
    {
        public DSkinGridListCell Cell { get; set; }
    }

    public class DSkinGridListCellEventArgs : EventArgs
    {
        public DSkinGridListCell Cell { get; set; }

        public MouseEventArgs MouseEventArgs { get; set; }
    }

    public class EditableEventArgs : EventArgs
    {
        public DSkinGridListCell Cell { get; set; }

        /// <summary>
        /// Nothing here validates or pairs this with Cell, so either property may be null.
        /// </summary>
        public EditableTemplate EditableCellControl { get; set; }
    }
}
