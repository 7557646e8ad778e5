using System.Collections.ObjectModel;

namespace DSkin.DirectUI
{
    /// <summary>
    /// The child elements of an element: adding one makes the element its parent, and the owner is
    /// drawn again whenever the list changes.
    /// </summary>
    public class DuiControlCollection : Collection<DuiBaseControl>
    {
        private readonly DuiBaseControl owner;

        public DuiControlCollection(DuiBaseControl owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, DuiBaseControl item)
        {
            if (item.Parent != null && item.Parent != owner)
                item.Parent.DuiControls.Remove(item);
            item.Parent = owner;
            base.InsertItem(index, item);
            owner.Invalidate();
        }

        protected override void SetItem(int index, DuiBaseControl item)
        {
            this[index].Parent = null;
            item.Parent = owner;
            base.SetItem(index, item);
            owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            owner.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (DuiBaseControl item in this)
                item.Parent = null;
            base.ClearItems();
            owner.Invalidate();
        }
    }
}
