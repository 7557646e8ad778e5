/*
 * Exposes one row of a DSkinGridList as a UI Automation data item with a selection-item pattern.
 * It sits between the grid root and the cells: Navigate goes up to the stored parent, sideways to
 * neighbouring rows and down to DSkinGridListCellProvider instances for the first and last column.
 * Selection state lives on the grid's row objects. AddToSelection, RemoveFromSelection, Select and
 * IsSelected all work on Rows[...].IsSelected, which is the same flag the grid root's GetSelection
 * scans.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DSkin.Providers;

namespace DSkin.Providers
{
    public class DSkinGridListRowProvider : IRawElementProviderFragmentRoot, ISelectionItemProvider
    {
        private DSkin.Controls.DSkinGridList dSkinGridList;
        /// <summary>
        /// The row index is fixed at construction; every member reads Rows[_rowIndex] from the live
        /// grid.
        /// </summary>
        private int _rowIndex;
        protected IRawElementProviderFragment parent;
        protected IRawElementProviderFragmentRoot fragmentRoot;
        public const int ProviderOptionUseComThreading = 0x20;

        public DSkinGridListRowProvider(DSkin.Controls.DSkinGridList dSkinGridList, IRawElementProviderFragmentRoot root, int rowIndex)
        {
            this.dSkinGridList = dSkinGridList;
            this._rowIndex = rowIndex;
            // Parent and fragment root are both the grid root passed in. Navigate(Parent) and
            // SelectionContainer return this object directly.
            this.parent = root;
            this.fragmentRoot = root;
        }

        public Rect BoundingRectangle
        {
            get
            {
                // The size comes from the row control's client area and the position from its
                // screen location, so the bounds are in screen coordinates.
                System.Drawing.Rectangle cellRect = dSkinGridList.Rows[_rowIndex].RowControl.ClientRectangle;
                int width = cellRect.Width;
                int height = cellRect.Height;
                System.Drawing.Point locationOnScreen = dSkinGridList.Rows[_rowIndex].RowControl.LocationToScreen;
                return new Rect(locationOnScreen.X, locationOnScreen.Y, width, height);
            }
        }

        public IRawElementProviderFragmentRoot FragmentRoot
        {
            get { return fragmentRoot; }
        }


        public IRawElementProviderSimple HostRawElementProvider
        {
            // Null, because a row has no window of its own; the grid root supplies the host.
            get { return null; }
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
            throw new NotImplementedException();
        }

        public IRawElementProviderSimple[] GetEmbeddedFragmentRoots()
        {
            return null;
        }

        public IRawElementProviderFragment GetFocus()
        {
            throw new NotImplementedException();
        }

        public object GetPatternProvider(int patternId)
        {
            if (patternId.Equals(SelectionItemPatternIdentifiers.Pattern.Id))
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
            if (propertyId == AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id)
            {
                // Every row reports that it can take focus, whatever the grid's state.
                return true;
            }
            else if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
            {
                return this.GetType().ToString();
            }
            else if (propertyId == AutomationElementIdentifiers.LocalizedControlTypeProperty.Id)
            {
                return ControlType.DataItem.LocalizedControlType;
            }
            else if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
            {
                return ControlType.DataItem.Id;
            }
            else if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
            {
                // The name uses the zero-based index, so the first row is "Row 0".
                return string.Format("Row {0}", _rowIndex.ToString());
            }
            else if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
            {
                // IsEnabled is delegated to the parent and cast to bool. The grid root answers
                // with dSkinGridList.Enabled.
                return (bool)parent.GetPropertyValue(AutomationElementIdentifiers.IsEnabledProperty.Id);
            }
            else
            {
                return null;
            }
        }

        public int[] GetRuntimeId()
        {
            // The leading 3 asks UI Automation to prepend the host's runtime id; row 4 gives {3,
            // 4}.
            return new int[] { 3, this._rowIndex };
        }

        public IRawElementProviderFragment Navigate(NavigateDirection direction)
        {
            switch (direction)
            {
                case NavigateDirection.FirstChild:
                    // The cells get the grid root, not this row, as their root. The first child is
                    // column 0, and the last child is Columns.Count - 1, so 4 columns give column
                    // 3.
                    return new DSkinGridListCellProvider(dSkinGridList, fragmentRoot, _rowIndex, 0);
                case NavigateDirection.LastChild:
                    return new DSkinGridListCellProvider(dSkinGridList, fragmentRoot, _rowIndex, dSkinGridList.Columns.Count - 1);
                case NavigateDirection.NextSibling:
                    // Sibling rows are bounded by RowCount. At the first or last row the switch
                    // breaks and null is returned.
                    if (_rowIndex < dSkinGridList.RowCount - 1)
                    {
                        return new DSkinGridListRowProvider(dSkinGridList, fragmentRoot, _rowIndex + 1);
                    }
                    break;
                case NavigateDirection.PreviousSibling:
                    if (_rowIndex > 0)
                    {
                        return new DSkinGridListRowProvider(dSkinGridList, fragmentRoot, _rowIndex - 1);
                    }
                    break;
                case NavigateDirection.Parent:
                    return parent;
            }

            return null;
        }

        public void SetFocus()
        {
            throw new NotImplementedException();
        }

        #region ISelectionItemProvider Members

        public bool IsSelected
        {
            get { return dSkinGridList.Rows[_rowIndex].IsSelected; }
        }

        public IRawElementProviderSimple SelectionContainer
        {
            // The selection container is the grid root, whose GetSelection lists the selected
            // rows.
            get { return parent; }
        }

        public void AddToSelection()
        {
            // Only this row's flag is set; other rows keep their state, which is what
            // CanSelectMultiple advertises.
            dSkinGridList.Rows[_rowIndex].IsSelected = true;
        }

        public void RemoveFromSelection()
        {
            dSkinGridList.Rows[_rowIndex].IsSelected = false;
        }

        public void Select()
        {
            // Selects this row alone: every other row is deselected.
            for (int i = 0; i < dSkinGridList.RowCount; i++)
                dSkinGridList.Rows[i].IsSelected = i == _rowIndex;
        }

        #endregion
    }
}
