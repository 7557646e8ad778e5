/*
 * Serves as the UI Automation fragment root for a DSkinGridList and exposes it as a data grid with
 * the grid and selection patterns. Rows are its children: Navigate gives the first and last row,
 * each DSkinGridListRowProvider walks to its siblings and down to DSkinGridListCellProvider cells,
 * and GetItem builds cells directly. Hit testing and the CanFocus read go through Control.Invoke,
 * so the control is read on the thread that owns it. Each call reads the live row and column
 * counts, and child providers are built new each time rather than cached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using System.Windows;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.Controls;

namespace DSkin.Providers
{
    public class DSkinGridListProvider : IRawElementProviderFragmentRoot, IGridProvider, ISelectionProvider
    {
        /// <summary>
        /// The one grid that every row and cell provider built here also points to.
        /// </summary>
        private DSkinGridList dSkinGridList;

        /// <summary>
        /// Provider options
        /// To work properly, must specify UseComThreading because WinForms use apartment-threaded COM model.
        /// </summary>
        public const int ProviderOptionUseComThreading = 0x20;
        public DSkinGridListProvider(DSkinGridList dSkinGridList)
        {
            this.dSkinGridList = dSkinGridList;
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
                // The root is its own fragment root, and it passes itself as root to every child
                // it creates.
                return this;
            }
        }

        public IRawElementProviderSimple HostRawElementProvider
        {
            get
            {
                // The host provider is derived from the grid control's window handle; a zero
                // handle gives no host.
                if (dSkinGridList.Handle != IntPtr.Zero)
                {
                    return AutomationInteropProvider.HostProviderFromHandle(dSkinGridList.Handle);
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

            DSkinGridListRowProvider returnRow = null;

            // Invoke blocks until the delegate has run on the control's thread, so returnRow is
            // set before it is returned.
            dSkinGridList.Invoke(new MethodInvoker(() =>
            {
                // UI Automation passes screen coordinates as doubles. They are truncated to ints,
                // so (105.7, 40.2) becomes (105, 40), and are then mapped into the grid's client
                // space.
                System.Drawing.Point cPoint = new System.Drawing.Point((int)x, (int)y);
                cPoint = dSkinGridList.PointToClient(cPoint);
                for (int i = 0; i < dSkinGridList.RowCount; i++)
                {
                    // The first row whose rectangle, placed where the row is in the grid, holds the
                    // point wins. A row is returned, never a cell, and null if none matches.
                    System.Drawing.Rectangle rowRect = dSkinGridList.Rows[i].RowControl.ClientRectangle;
                    // The row's screen location is mapped into the grid's client space, so the
                    // rectangle and the point share one coordinate system.
                    rowRect.Location = dSkinGridList.PointToClient(dSkinGridList.Rows[i].RowControl.LocationToScreen);
                    if (rowRect.Contains(cPoint))
                    {
                        returnRow = new DSkinGridListRowProvider(dSkinGridList, this, i);
                        break;
                    }
                }
            }));
            return returnRow;
        }

        public IRawElementProviderSimple[] GetEmbeddedFragmentRoots()
        {
            // The rows are children reached by Navigate, not roots of embedded fragments.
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
                return ControlType.DataGrid.Id;
            }
            else if (propertyId == AutomationElementIdentifiers.NameProperty.Id ||
                     propertyId == AutomationElementIdentifiers.AutomationIdProperty.Id)
            {
                // Name and AutomationId both report the control's Name.
                return dSkinGridList.Name;
            }
            else if (propertyId == AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id)
            {
                Boolean canFocus = false;
                // CanFocus is read inside Invoke on the control's thread, and the captured result
                // is returned after Invoke completes.
                dSkinGridList.Invoke(new MethodInvoker(() =>
                {
                    canFocus = dSkinGridList.CanFocus;
                }));
                return canFocus;
            }
            else if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
            {
                return dSkinGridList.GetType().ToString();
            }
            else if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
            {
                return dSkinGridList.Enabled;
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
            // With no rows there are no children, so every direction returns null. Directions
            // other than first and last child also return null, which leaves parent and siblings
            // to the host.
            if (dSkinGridList.RowCount > 0)
            {
                switch (direction)
                {
                    case NavigateDirection.FirstChild:
                        return new DSkinGridListRowProvider(dSkinGridList, this, 0);
                    case NavigateDirection.LastChild:
                        // The last row index is one below the row count; 5 rows give row 4.
                        return new DSkinGridListRowProvider(dSkinGridList, this, dSkinGridList.Rows.Count - 1);
                }
            }

            return null;
        }

        #region IGridProvider Members

        public int ColumnCount
        {
            get { return dSkinGridList.Columns.Count; }
        }

        public int RowCount
        {
            get { return dSkinGridList.RowCount; }
        }

        public IRawElementProviderSimple GetItem(int row, int column)
        {
            // Only upper bounds are checked. With 5 rows, row 5 throws ArgumentException, and the
            // same applies to a column at or above Columns.Count.
            if (dSkinGridList.RowCount <= row)
                throw new ArgumentException("Invalid row index specified.");

            if (dSkinGridList.Columns.Count <= column)
                throw new ArgumentException("Invalid column index spceified.");

            // The new cell gets this grid root as both its parent and its fragment root.
            return new DSkinGridListCellProvider(dSkinGridList, this, row, column);
        }

        #endregion

        #region ISelectionProvider Members

        public bool CanSelectMultiple
        {
            // AddToSelection on a row keeps the other rows selected.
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
            // All rows are scanned in index order, and a new row provider is added for each one
            // whose IsSelected flag is set.
            for (int i = 0; i < dSkinGridList.RowCount; i++)
            {
                if (dSkinGridList.Rows[i].IsSelected)
                    list.Add(new DSkinGridListRowProvider(dSkinGridList, this, i));
            }
            return list.ToArray();
        }

        #endregion

        public void SetFocus()
        {
            throw new NotImplementedException();
        }
    }
}
