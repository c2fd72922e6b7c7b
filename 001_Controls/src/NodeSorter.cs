/*
 * Orders tree nodes alphabetically by their Text after upper-casing both, so letter case does not
 * decide the order.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Controls
{
    public class NodeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            TreeNode lTreeNodeX = x as TreeNode;
            TreeNode lTreeNodeY = y as TreeNode;

            return string.Compare(lTreeNodeX.Text.ToUpper(), lTreeNodeY.Text.ToUpper());
        }
    }
}
