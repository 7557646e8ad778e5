/*
 * Exposes one item of a DSkinTreeView as a UI Automation data item with a selection-item pattern.
 * The item is addressed as item _itemIndex under top-level node _nodeIndex. Items are shown
 * flattened: the DSkinTreeViewProvider root is every item's parent, and sibling navigation crosses
 * from one node's items into the next node's. Each call re-reads
 * Nodes[_nodeIndex].Nodes[_itemIndex] from the live tree. Selection state is the item's
 * Item.IsSelected flag, which the root's GetSelection scans.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DSkin.Providers;

namespace DSkin.Providers
{
	public class DSkinTreeViewNodeProvider : IRawElementProviderFragment, ISelectionItemProvider
	{
		private DSkin.Controls.DSkinTreeView dSkinTreeView;
		/// <summary>
		/// _nodeIndex picks the top-level node and _itemIndex an item beneath it; both are fixed at
		/// construction.
		/// </summary>
		private int _nodeIndex, _itemIndex;
		protected IRawElementProviderFragment parent;
		protected IRawElementProviderFragmentRoot fragmentRoot;
		public const int ProviderOptionUseComThreading = 0x20;

		public DSkinTreeViewNodeProvider(DSkin.Controls.DSkinTreeView dSkinTreeView, IRawElementProviderFragmentRoot root, 
			int nodeIndex, int itemIndex)
		{
			this.dSkinTreeView = dSkinTreeView;
			this._nodeIndex = nodeIndex;
			this._itemIndex = itemIndex;
			// Parent and fragment root are both the tree root passed in.
			this.parent = root;
			this.fragmentRoot = root;
		}

		public Rect BoundingRectangle
		{
			get
			{
				// The size comes from the item control's client area and the position from its
				// screen location, giving screen coordinates.
				System.Drawing.Rectangle cellRect = dSkinTreeView.Nodes[_nodeIndex].Nodes[_itemIndex].Item.ClientRectangle;
				int width = cellRect.Width;
				int height = cellRect.Height;
				System.Drawing.Point locationOnScreen = dSkinTreeView.Nodes[_nodeIndex].Nodes[_itemIndex].Item.LocationToScreen;
				return new Rect(locationOnScreen.X, locationOnScreen.Y, width, height);
			}
		}

		public IRawElementProviderFragmentRoot FragmentRoot
		{
			get { return fragmentRoot; }
		}


		public IRawElementProviderSimple HostRawElementProvider
		{
			// Null, because an item has no window of its own; the tree root supplies the host.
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
				// Every item reports that it can take focus.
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
				// The item's Text serves as its accessible name.
				return dSkinTreeView.Nodes[_nodeIndex].Nodes[_itemIndex].Text;
			}
			else if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
			{
				// IsEnabled is delegated to the parent root, which answers with the tree's Enabled
				// flag.
				return (bool)parent.GetPropertyValue(AutomationElementIdentifiers.IsEnabledProperty.Id);
			}
			else
			{
				return null;
			}
		}

		public int[] GetRuntimeId()
		{
			// 3 prepends the host window's runtime id; the node index keeps items of different
			// nodes apart.
			return new int[] { 3, this._nodeIndex, this._itemIndex };
		}

		public IRawElementProviderFragment Navigate(NavigateDirection direction)
		{
			switch (direction)
			{
				case NavigateDirection.NextSibling:
					// Siblings run through the items of all nodes, flat as the root exposes them: the
					// last item of a node is followed by the first item of the next node with items.
					if (_itemIndex < dSkinTreeView.Nodes[_nodeIndex].Nodes.Count - 1)
					{
						// Take nodes holding 2, 0 and 3 items. From (0,1), NextSibling skips node
						// 1 and gives (2,0), and from (2,0) PreviousSibling gives (0,1). The last
						// item of the last such node has no next sibling.
						return new DSkinTreeViewNodeProvider(dSkinTreeView, parent.FragmentRoot, _nodeIndex, _itemIndex + 1);
					}
					for (int i = _nodeIndex + 1; i < dSkinTreeView.Nodes.Count; i++)
					{
						if (dSkinTreeView.Nodes[i].Nodes.Count > 0)
							return new DSkinTreeViewNodeProvider(dSkinTreeView, parent.FragmentRoot, i, 0);
					}
					break;
				case NavigateDirection.PreviousSibling:
					if (_itemIndex > 0)
					{
						return new DSkinTreeViewNodeProvider(dSkinTreeView, parent.FragmentRoot, _nodeIndex, _itemIndex - 1);
					}
					// Going back lands on the last item of the nearest earlier node that has
					// items.
					for (int i = _nodeIndex - 1; i >= 0; i--)
					{
						if (dSkinTreeView.Nodes[i].Nodes.Count > 0)
							return new DSkinTreeViewNodeProvider(dSkinTreeView, parent.FragmentRoot, i, dSkinTreeView.Nodes[i].Nodes.Count - 1);
					}
					break;
				case NavigateDirection.Parent:
					// Parent is the tree root itself, so items have no intermediate node element.
					return parent;
			}

			return null;
		}

		public void SetFocus()
		{
			throw new NotImplementedException();
		}

		public bool IsSelected
		{
			get
			{
				// Selection reads the item control's own flag, the same one the root's
				// GetSelection scans.
				return dSkinTreeView.Nodes[_nodeIndex].Nodes[_itemIndex].Item.IsSelected;
			}
		}

		public IRawElementProviderSimple SelectionContainer
		{
			get
			{
				// The selection container is the tree root.
				return parent;
			}
		}

		public void AddToSelection()
		{
			// Only this item's flag is set; other items keep their state.
			dSkinTreeView.Nodes[_nodeIndex].Nodes[_itemIndex].Item.IsSelected = true;
		}

		public void RemoveFromSelection()
		{
			dSkinTreeView.Nodes[_nodeIndex].Nodes[_itemIndex].Item.IsSelected = false;
		}

		public void Select()
		{
			// Selects this item alone: every other item is deselected.
			for (int i = 0; i < dSkinTreeView.Nodes.Count; i++)
			{
				for (int j = 0; j < dSkinTreeView.Nodes[i].Nodes.Count; j++)
					dSkinTreeView.Nodes[i].Nodes[j].Item.IsSelected = i == _nodeIndex && j == _itemIndex;
			}
		}
	}
}
