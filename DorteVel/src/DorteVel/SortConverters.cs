/*
 * Two non-generic comparers for sorting: one orders tree nodes by their Text, the other orders
 * codeplug zones by their ZoneAlias. Each casts both arguments to its own type, so mixing other
 * objects into the sorted collection throws an InvalidCastException.
 */
using System;
using System.Collections;                   // For IComparer
using System.Windows.Forms;                 // TreeNode

using DorteVel.CodeplugArea;


namespace DorteVel
{
    /// <summary>
    /// Summary description for SortComparerTreeNode.
    /// </summary>
    class SortComparerTreeNode : IComparer
    {
        public int Compare(Object x, Object y)
        {
            int     Result;
            TreeNode lx = (TreeNode)x;
            TreeNode ly = (TreeNode)y;

            // String.CompareTo compares using the current culture, so the order of nodes can
            // change with the locale.
            Result = lx.Text.CompareTo(ly.Text);

            return Result;
        }
    }

    /// <summary>
    /// Summary description for SortComparerZones.
    /// </summary>
    class SortComparerZones : IComparer
    {
        public int Compare(Object x, Object y)
        {
            int     Result;
            CpZone lx = (CpZone)x;
            CpZone ly = (CpZone)y;

            // Zones with equal aliases compare as 0, and their relative order is then left to the
            // sort.
            Result = lx.ZoneAlias.CompareTo(ly.ZoneAlias);

            return Result;
        }
    }

    
}
