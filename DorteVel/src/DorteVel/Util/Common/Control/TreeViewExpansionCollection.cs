/*
 * Records which tree nodes are expanded, keyed by node Name, and re-expands nodes with matching
 * names in a tree, so the layout carries over to freshly built node objects. Both walks are depth
 * first and handle children before their parent. With trackSelected set, recording also keeps the
 * selected node's name and playback selects a node with that name.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DorteVel.Util.Common.Control
{
    public class TreeViewExpansionCollection
    {
        /// <summary>
        /// Only the keys matter, since every value stored is true. Nodes that share a name share
        /// one entry, so playback expands every node carrying a recorded name.
        /// </summary>
        private Dictionary<string, bool> tvnExpandedList = new Dictionary<string, bool>();
        private bool trackSelected;

        private int tabSelectedIndex;
        private string selectedName;
        TreeView currentPlaybackTreeview = null;

        public TreeViewExpansionCollection() { }

        public TreeViewExpansionCollection(bool trackSelected)
        {
            this.trackSelected = trackSelected;
        }

        /// <summary>
        /// Entries build up across calls unless clear is true, so a node that has collapsed since
        /// an earlier recording stays listed.
        /// </summary>
        public void RecordExpansionSettings(TreeView treeView, bool clear = false)
        {
            if (clear)
            {
                tvnExpandedList.Clear();
            }

            foreach (TreeNode tvNode in treeView.Nodes)
            {
                NodeWalkRecord(tvNode);
            }
        }

        public void PlaybackExpansions(System.Windows.Forms.TreeView treeView)
        {
            currentPlaybackTreeview = null;
            currentPlaybackTreeview = treeView;

            foreach (TreeNode tvNode in treeView.Nodes)
            {
                NodeWalkPlayback(tvNode);
            }
        }

        private void NodeWalkPlayback(TreeNode tvNode)
        {
            foreach (TreeNode tNode in tvNode.Nodes)
            {
                NodeWalkPlayback(tNode);

                // Only child nodes are tested here. If several share the recorded name, the last
                // one in walk order ends up selected.
                if (trackSelected && tNode.Name == selectedName)
                {
                    if (currentPlaybackTreeview != null)
                    {
                        currentPlaybackTreeview.SelectedNode = tNode;
                    }
                }
            }

            if (tvnExpandedList.ContainsKey(tvNode.Name))
            {
                tvNode.Expand();
            }
        }

        private void NodeWalkRecord(TreeNode tvNode)
        {
            foreach (TreeNode tNode in tvNode.Nodes)
            {
                NodeWalkRecord(tNode);
            }

            if (tvNode.IsExpanded)
            {
                if (tvnExpandedList.ContainsKey(tvNode.Name))
                {
                    tvnExpandedList[tvNode.Name] = true;
                }
                else
                {
                    tvnExpandedList.Add(tvNode.Name, true);
                }
            }

            if (trackSelected && tvNode.IsSelected)
            {
                selectedName = tvNode.Name;
            }
        }
    }
}
