/*
 * Keeps the user's view when a tree is rebuilt. SaveScrollPosition stores the full path of each
 * expanded node and both scroll positions in fields. RestoreScrollPosition then replays them onto
 * whatever nodes exist at that point. Call Save before Restore; otherwise Restore sees an empty
 * set and zero positions.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Designer
{
    class ExpandStateTreeView : TreeView
    {
        /// <summary>
        /// Nodes are matched only by their FullPath text, so a renamed node loses its state and
        /// siblings with the same text share it.
        /// </summary>
        private HashSet<string> nodesExpanded = new HashSet<string>();

        private int vPos = 0;
        private int hPos = 0;

        private void GetExpandedState(HashSet<string> hashSet)
        {
            hashSet.Clear();
            foreach (TreeNode node in Nodes) GetExpandedState(node, hashSet);
        }

        private void GetExpandedState(TreeNode node, HashSet<string> hashSet)
        {
            if (node.IsExpanded) hashSet.Add(node.FullPath);
            foreach (TreeNode childNode in node.Nodes) GetExpandedState(childNode, hashSet);
        }

        private void SetExpandedState(HashSet<string> hashSet)
        {
            // When nothing was recorded, the first root node is expanded as a default.
            if (hashSet.Count == 0)
            {
                if (Nodes.Count > 0) Nodes[0].Expand();
            }
            else
            {
                foreach (TreeNode node in Nodes) SetExpandedState(node, hashSet);
            }
        }

        private void SetExpandedState(TreeNode node, HashSet<string> hashSet)
        {
            if (hashSet.Contains(node.FullPath)) node.Expand();
            foreach (TreeNode childNode in node.Nodes) SetExpandedState(childNode, hashSet);
        }

        public void SaveScrollPosition()
        {
            GetExpandedState(nodesExpanded);

            vPos = Win32.GetScrollPos(Handle, 1);
            hPos = Win32.GetScrollPos(Handle, 0);
        }

        public void RestoreScrollPosition()
        {
            // Expansion runs first so that the tree reaches its full height before the scroll
            // positions are applied.
            SetExpandedState(nodesExpanded);

            Win32.SetScrollPos(Handle, 1, vPos, false);
            Win32.SetScrollPos(Handle, 0, hPos, false);
        }
    }
}
