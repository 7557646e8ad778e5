/*
 * Exposes one cell of a DSkinGridList, addressed by row and column index, as a UI Automation data
 * item that serves as its own grid-item, value and selection-item pattern. An instance holds only
 * the grid and the two indices, and it reads the cell from dSkinGridList.Rows on every call. Cells
 * are built by the grid root's GetItem and by a row's Navigate. Navigation returns new instances
 * rather than cached ones, so two providers for the same cell are matched only through
 * GetRuntimeId.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DSkin.Providers;

namespace DSkin.Providers
{
	public class DSkinGridListCellProvider : IRawElementProviderFragment, IGridItemProvider, IValueProvider, ISelectionItemProvider
	{
		private DSkin.Controls.DSkinGridList dSkinGridList;
		/// <summary>
		/// Both indices are fixed at construction; _cellIndex is a column index and is bounded by
		/// Columns.Count in Navigate.
		/// </summary>
		private int _rowIndex, _cellIndex;
		protected IRawElementProviderFragment parent;
		protected IRawElementProviderFragmentRoot fragmentRoot;
		public const int ProviderOptionUseComThreading = 0x20;

		public DSkinGridListCellProvider(DSkin.Controls.DSkinGridList dSkinGridList, IRawElementProviderFragmentRoot root, int rowIndex, int cellIndex)
		{
			this.dSkinGridList = dSkinGridList;
			this._rowIndex = rowIndex;
			this._cellIndex = cellIndex;
			// The parent field receives the same root object. Navigate(Parent) does not return
			// this field; it only reads its FragmentRoot to build a row provider.
			this.parent = root;
			this.fragmentRoot = root;
		}

		public Rect BoundingRectangle
		{
			get
			{
				// The size comes from the cell control's client area and the position from its
				// screen location, so the rectangle is in screen coordinates.
				System.Drawing.Rectangle cellRect = dSkinGridList.Rows[_rowIndex].Cells[_cellIndex].CellControl.ClientRectangle;
				int width = cellRect.Width;
				int height = cellRect.Height;
				System.Drawing.Point locationOnScreen = dSkinGridList.Rows[_rowIndex].Cells[_cellIndex].CellControl.LocationToScreen;
				return new Rect(locationOnScreen.X, locationOnScreen.Y, width, height);
			}
		}

		public IRawElementProviderFragmentRoot FragmentRoot
		{
			get { return fragmentRoot; }
		}


		public IRawElementProviderSimple HostRawElementProvider
		{
			// Null, because a cell has no window of its own; only the grid root supplies a host
			// provider.
			get { return null; }
		}

		public ProviderOptions ProviderOptions
		{
			get
			{
				return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading;
			}
		}

		public IRawElementProviderSimple[] GetEmbeddedFragmentRoots()
		{
			return null;
		}

		public object GetPatternProvider(int patternId)
		{
			// The three patterns this class implements are answered with the instance itself, and
			// any other pattern id gets null.
			if (patternId.Equals(GridItemPatternIdentifiers.Pattern.Id) || 
				patternId.Equals(ValuePatternIdentifiers.Pattern.Id) || 
				patternId.Equals(SelectionItemPatternIdentifiers.Pattern.Id))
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
				return ControlType.DataItem.Id;
			}
			else if (propertyId == AutomationElementIdentifiers.LocalizedControlTypeProperty.Id)
			{
				return ControlType.DataItem.LocalizedControlType;
			}
			else if (propertyId == AutomationElementIdentifiers.AutomationIdProperty.Id)
			{
				// The AutomationId encodes both indices; row 2, column 5 gives "Cell[2][5]".
				return "Cell[" + _rowIndex.ToString() + "][" + _cellIndex.ToString() + "]";
			}
			else if (propertyId == AutomationElementIdentifiers.NameProperty.Id)
			{
				// The cell Value as text; an empty cell gives an empty name.
				return Convert.ToString(dSkinGridList.Rows[_rowIndex].Cells[_cellIndex].Value);
			}
			else if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
			{
				// The class name is the provider's full runtime type name, not the grid's.
				return this.GetType().ToString();
			}
			else if (propertyId == AutomationElementIdentifiers.HasKeyboardFocusProperty.Id)
			{
				return false;
			}
			else if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
			{
				return dSkinGridList.Enabled;
			}
			else if (propertyId == AutomationElementIdentifiers.IsKeyboardFocusableProperty.Id)
			{
				// Whether a cell can take focus follows the grid's Enabled and Visible flags, not
				// any per-cell state.
				return (dSkinGridList.Enabled && dSkinGridList.Visible);
			}
			else
			{
				return null;
			}
		}

		public int[] GetRuntimeId()
		{
			// The leading 3 asks UI Automation to prepend the host's runtime id. Row and column
			// then tell cells apart, so row 2, column 5 gives {3, 2, 5}.
			return new int[] { 3, this._rowIndex, this._cellIndex };
		}

		public IRawElementProviderFragment Navigate(NavigateDirection direction)
		{
			switch (direction)
			{
				case NavigateDirection.NextSibling:
					// Siblings stay within one row. The last column (Columns.Count - 1) has no
					// next sibling and column 0 has no previous one; both cases break out to
					// return null.
					if (_cellIndex < dSkinGridList.Columns.Count - 1)
					{
						return new DSkinGridListCellProvider(dSkinGridList, this.FragmentRoot, _rowIndex, _cellIndex + 1);
					}
					break;
				case NavigateDirection.PreviousSibling:
					if (_cellIndex > 0)
					{
						return new DSkinGridListCellProvider(dSkinGridList, this.FragmentRoot, _rowIndex, _cellIndex - 1);
					}
					break;
				case NavigateDirection.Parent:
					// The parent row is built new from the fragment root and this row index, so it
					// is a fresh DSkinGridListRowProvider each time.
					return new DSkinGridListRowProvider(dSkinGridList, parent.FragmentRoot, _rowIndex);
			}

			return null;
		}

		public void SetFocus()
		{
			throw new NotImplementedException();
		}

		#region IGridItemProvider Members

		public int Column
		{
			get { return _cellIndex; }
		}

		public int ColumnSpan
		{
			get { throw new NotImplementedException(); }
		}

		public IRawElementProviderSimple ContainingGrid
		{
			get { throw new NotImplementedException(); }
		}

		public int Row
		{
			get { throw new NotImplementedException(); }
		}

		public int RowSpan
		{
			get { throw new NotImplementedException(); }
		}

		#endregion

		#region IValueProvider Members
		/// <summary>
		/// The cell reports itself as writable, so clients may call SetValue.
		/// </summary>
		public Boolean IsReadOnly
		{
			get { return false; }
		} 

		public string Value
		{
			get { return Convert.ToString(dSkinGridList.Rows[_rowIndex].Cells[_cellIndex].Value); }
		}

		public void SetValue(string value)
		{
			// The string is stored as the cell's Value without conversion to another type; Value
			// and Name read it back through Convert.ToString.
			dSkinGridList.Rows[_rowIndex].Cells[_cellIndex].Value = value;
		}
		#endregion

		#region ISelectionItemProvider Members

		public bool IsSelected
		{
			get { throw new NotImplementedException(); }
		}

		public IRawElementProviderSimple SelectionContainer
		{
			get { throw new NotImplementedException(); }
		}

		public void AddToSelection()
		{
			throw new NotImplementedException();
		}

		public void RemoveFromSelection()
		{
			throw new NotImplementedException();
		}

		public void Select()
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}
