/*
 * Serves as the UI Automation fragment root for a DSkinTreeView and presents its two-level node
 * tree as a flat, single-column data grid. Only second-level items become elements, each a
 * DSkinTreeViewNodeProvider addressed by top-level node index and item index; top-level nodes are
 * never exposed. Navigate, GetItem, RowCount, GetSelection and ElementProviderFromPoint all walk
 * the items in the same order, node by node and then item by item. This keeps grid row numbers,
 * sibling order and selection order in agreement. Hit testing and the CanFocus read go through
 * Control.Invoke on the control's thread.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.Controls;

namespace DSkin.Providers
{
    public class DSkinTreeViewProvider : IRawElementProviderFragmentRoot, IGridProvider, ISelectionProvider
    {
        /// <summary>
        /// The one tree that every item provider built here also points to.
        /// </summary>
        private DSkinTreeView dSkinTreeView;

        /// <summary>
        /// Provider options
        /// To work properly, must specify UseComThreading because WinForms use apartment-threaded COM model.
        /// </summary>
        public const int ProviderOptionUseComThreading = 0x20;
        public DSkinTreeViewProvider(DSkinTreeView dSkinTreeView)
        {
            this.dSkinTreeView = dSkinTreeView;
        }
        public Rect BoundingRectangle
        {
            get
            {
                // An empty rectangle lets UI Automation take the root's bounds from the host
                // window provider.
                return Rect.Empty;
            }
        }

        public IRawElementProviderFragmentRoot FragmentRoot
        {
            get
            {
                // The root is its own fragment root and is passed as root to every item it
                // creates.
                return this;
            }
        }

        public IRawElementProviderSimple HostRawElementProvider
        {
            get
            {
                // The host provider comes from the tree control's window handle; a zero handle
                // gives no host.
                if (dSkinTreeView.Handle != IntPtr.Zero)
                {
                    return AutomationInteropProvider.HostProviderFromHandle(dSkinTreeView.Handle);
                }
                else
                {
                    return null;
                }
            }
        }

        public ProviderOptions ProviderOptions
        {
            get
            {
                return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading;
            }
        }

        public IRawElementProviderFragment ElementProviderFromPoint(double x, double y)
        {

            // Set inside the Invoke delegate. Invoke blocks until that delegate has run, so the
            // value is final when it is returned.
            DSkinTreeViewNodeProvider returnRow = null;

            dSkinTreeView.Invoke(new MethodInvoker(() =>
            {
                System.Drawing.Point cPoint = new System.Drawing.Point((int)x, (int)y);
                // The screen point is truncated to ints and mapped into the tree's client space
                // before it is tested against each item.
                cPoint = dSkinTreeView.PointToClient(cPoint);
                for (int i = 0; i < dSkinTreeView.Nodes.Count; i++)
                {
                    for (int j = 0; j < dSkinTreeView.Nodes[i].Nodes.Count; j++)
                    {
                        // The item's rectangle is placed where the item is in the tree.
                        System.Drawing.Rectangle itemRect = dSkinTreeView.Nodes[i].Nodes[j].Item.ClientRectangle;
                        itemRect.Location = dSkinTreeView.PointToClient(dSkinTreeView.Nodes[i].Nodes[j].Item.LocationToScreen);
                        if (itemRect.Contains(cPoint))
                        {
                            returnRow = new DSkinTreeViewNodeProvider(dSkinTreeView, this, i, j);
                            // Break leaves only the item loop while the node loop goes on, so a
                            // match in a later node would replace this one.
                            break;
                        }
                    }
                }
            }));
            return returnRow;
        }

        public IRawElementProviderSimple[] GetEmbeddedFragmentRoots()
        {
            // The items are children reached by Navigate, not roots of embedded fragments.
            return null;
        }

        public IRawElementProviderFragment GetFocus()
        {
            throw new NotImplementedException();
        }

        public object GetPatternProvider(int patternId)
        {
            // The grid and selection patterns are served by this object itself; any other pattern
            // id gets null.
            if (patternId.Equals(GridPatternIdentifiers.Pattern.Id) || patternId.Equals(SelectionPatternIdentifiers.Pattern.Id))
            {
                return this;
            }
            else
            {
                return null;
            }
        }

        public object GetPropertyValue(int propertyId)
        {
            if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
            {
                // The tree reports itself as a data grid, in line with the single-column
                // IGridProvider view.
                return ControlType.DataGrid.Id;
            }
            else if (propertyId == AutomationElementIdentifiers.NameProperty.Id ||
                     propertyId == AutomationElementIdentifiers.AutomationIdProperty.Id)
            {
                // Name and AutomationId both report the control's Name.
                return dSkinTreeView.Name;
            }
            else if (propertyId == AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id)
            {
                Boolean canFocus = false;
                // CanFocus is read inside Invoke on the control's thread, and the captured result
                // is returned afterwards.
                dSkinTreeView.Invoke(new MethodInvoker(() =>
                {
                    canFocus = dSkinTreeView.CanFocus;
                }));
                return canFocus;
            }
            else if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
            {
                return dSkinTreeView.GetType().ToString();
            }
            else if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
            {
                return dSkinTreeView.Enabled;
            }
            else
            {
                return null;
            }
        }

        public int[] GetRuntimeId()
        {
            // The leading 3 asks UI Automation to prepend the host's runtime id, and this object's
            // hash code follows it.
            return new int[] { 3, this.GetHashCode() };
        }

        public IRawElementProviderFragment Navigate(NavigateDirection direction)
        {
            // There are no children without items. FirstChild is the first item of the first node
            // holding items, LastChild the last item of the last such node: with 3 nodes, the last
            // holding 4 items, it is (2, 3). Other directions return null, leaving parent and
            // siblings to the host.
            switch (direction)
            {
                case NavigateDirection.FirstChild:
                    for (int i = 0; i < dSkinTreeView.Nodes.Count; i++)
                    {
                        if (dSkinTreeView.Nodes[i].Nodes.Count > 0)
                            return new DSkinTreeViewNodeProvider(dSkinTreeView, this, i, 0);
                    }
                    break;
                case NavigateDirection.LastChild:
                    for (int i = dSkinTreeView.Nodes.Count - 1; i >= 0; i--)
                    {
                        if (dSkinTreeView.Nodes[i].Nodes.Count > 0)
                            return new DSkinTreeViewNodeProvider(dSkinTreeView, this, i, dSkinTreeView.Nodes[i].Nodes.Count - 1);
                    }
                    break;
            }

            return null;
        }

        public void SetFocus()
        {
            throw new NotImplementedException();
        }

        #region IGridProvider Members

        /// <summary>
        /// The items, flat in order of node then item, are the rows of a single column.
        /// </summary>
        public int RowCount
        {
            get
            {
                // The count sums the items under every top-level node; nodes holding 2, 0 and 3
                // items give 5 rows.
                int count = 0;
                for (int i = 0; i < dSkinTreeView.Nodes.Count; i++)
                    count += dSkinTreeView.Nodes[i].Nodes.Count;
                return count;
            }
        }

        public int ColumnCount
        {
            // Always one column, because each item fills a whole row.
            get { return 1; }
        }

        public IRawElementProviderSimple GetItem(int row, int column)
        {
            // The row must be non-negative and the column must be 0; anything else throws before
            // the walk begins.
            if (row < 0 || column != 0)
                throw new ArgumentException("Invalid row or column index specified.");
            for (int i = 0; i < dSkinTreeView.Nodes.Count; i++)
            {
                // Each node's item count is subtracted from the row until the row falls inside a
                // node. With counts 2, 0, 3 and row 3, node 0 leaves 1, node 1 leaves 1, and node
                // 2 gives (2,1).
                if (row < dSkinTreeView.Nodes[i].Nodes.Count)
                    return new DSkinTreeViewNodeProvider(dSkinTreeView, this, i, row);
                row -= dSkinTreeView.Nodes[i].Nodes.Count;
            }
            // A row at or past RowCount runs out of nodes and throws the same ArgumentException.
            throw new ArgumentException("Invalid row or column index specified.");
        }

        #endregion

        #region ISelectionProvider Members

        public bool CanSelectMultiple
        {
            // AddToSelection on an item keeps the other items selected.
            get { return true; }
        }

        public bool IsSelectionRequired
        {
            // An empty selection is allowed, so GetSelection may return an empty array.
            get { return false; }
        }

        public IRawElementProviderSimple[] GetSelection()
        {
            List<IRawElementProviderSimple> list = new List<IRawElementProviderSimple>();
            // All items are scanned node by node and then item by item, and a new provider is
            // added for each selected one.
            for (int i = 0; i < dSkinTreeView.Nodes.Count; i++)
            {
                for (int j = 0; j < dSkinTreeView.Nodes[i].Nodes.Count; j++)
                {
                    if (dSkinTreeView.Nodes[i].Nodes[j].Item.IsSelected)
                        list.Add(new DSkinTreeViewNodeProvider(dSkinTreeView, this, i, j));
                }
            }
            return list.ToArray();
        }

        #endregion
    }
}
