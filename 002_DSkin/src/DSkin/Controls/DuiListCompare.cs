/*
 * Sorts list item controls by one cell of the grid row each control carries in its Tag, with the
 * column and direction fixed when the comparer is built. Descending order swaps the arguments
 * instead of negating the result.
 */
using DSkin.DirectUI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DSkin.Controls
{
    /// <summary>
    /// 行比较类
    /// </summary>
    class DuiListCompare : IComparer<DuiBaseControl>
    {
        int index = 0;
        bool descending = false;

        public DuiListCompare(int index, bool descending)
        {
             this.index = index;
             this.descending = descending;
        }

        public int Compare(DuiBaseControl x, DuiBaseControl
       y)
        {
            DuiGridListRow rx = x.Tag as DuiGridListRow;
            DuiGridListRow ry = y.Tag as DuiGridListRow;
            if (rx != null&&ry!=null)
            {
                object x1 = rx.Cells[index].Value;
                object y1 = ry.Cells[index].Value;
                // For example, an int 3 against a double 2.5 has mismatched types, so both become
                // doubles and 3.0 sorts above 2.5; a string value on the left compares by text.
                if (x1 != null && y1 != null)
                {
                    // Values of one type, such as dates, compare as that type; mixed numbers as doubles.
                    if (x1.GetType().IsValueType && x1.GetType() == y1.GetType())
                        return descending ? Comparer<object>.Default.Compare(y1, x1) : Comparer<object>.Default.Compare(x1, y1);
                    else if (x1.GetType().IsValueType)
                        return descending ? Convert.ToDouble(y1).CompareTo(Convert.ToDouble(x1)) : Convert.ToDouble(x1).CompareTo(Convert.ToDouble(y1));
                    else
                        return descending ? string.Compare(y1.ToString(), x1.ToString()) : string.Compare(x1.ToString(), y1.ToString());
                }
            }
            // A control without a grid row, or a null value on either side, compares as equal.
            return 0;
        }
    }
}
