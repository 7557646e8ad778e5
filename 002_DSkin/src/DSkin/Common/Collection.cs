/*
 * Adds ItemAdded and ItemRemoved events to the standard Collection by overriding its four change
 * hooks, so every insert, replace, remove and clear raises them with the item and its index.
 */
using System;

namespace DSkin.Common
{
    public class CollectionEventArgs<T> : EventArgs
    {
        public CollectionEventArgs(T item, int index)
        {
            Item = item;
            Index = index;
        }

        public T Item { get; private set; }

        public int Index { get; private set; }
    }

    /// <summary>
    /// A list that tells when an item is added to it or removed from it.
    /// </summary>
    public class Collection<T> : System.Collections.ObjectModel.Collection<T>
    {
        public event EventHandler<CollectionEventArgs<T>> ItemAdded;

        public event EventHandler<CollectionEventArgs<T>> ItemRemoved;

        protected override void InsertItem(int index, T item)
        {
            // The event is raised after the base call, so handlers already see the item in the
            // list.
            base.InsertItem(index, item);
            if (ItemAdded != null)
                ItemAdded(this, new CollectionEventArgs<T>(item, index));
        }

        protected override void SetItem(int index, T item)
        {
            // The old item is read before it is overwritten. A replace raises ItemRemoved for it
            // and then ItemAdded for the new item, both at the same index.
            T old = this[index];
            base.SetItem(index, item);
            if (ItemRemoved != null)
                ItemRemoved(this, new CollectionEventArgs<T>(old, index));
            if (ItemAdded != null)
                ItemAdded(this, new CollectionEventArgs<T>(item, index));
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            if (ItemRemoved != null)
                ItemRemoved(this, new CollectionEventArgs<T>(item, index));
        }

        protected override void ClearItems()
        {
            // Removing from the end raises one ItemRemoved per item, and no later item shifts
            // before its own event.
            while (Count > 0)
                RemoveItem(Count - 1);
        }
    }
}
