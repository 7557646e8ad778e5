/*
 * Defines a comparer for ordering DuiBaseControl items by a column index and an ascending flag,
 * plus a method that takes a list of those controls for sorting.
 */
using System.Collections.Generic;
using DSkin.DirectUI;

namespace ControlSorting
{
    internal class ControlSortComparer : IComparer<DuiBaseControl>
    {
        //Members
        private int columnIndex = -1;
        private bool ascending;

        //Constructors
        public ControlSortComparer(int columnIndex, bool ascending)
        {
        }

        //Methods
        public int Compare(DuiBaseControl a, DuiBaseControl b) { return 0; }

        public void SortControls(List<DuiBaseControl> list)
        {
        }
    }
}
