/*
 * Lets the user pick one region from a tree and returns it through SltValue after the dialog
 * closes with OK. The region list is fetched from the service once and cached in a static field,
 * so later instances reuse it. A tree builder nests the regions by code prefix, and the toolbar
 * expands, collapses and searches the tree. Search walks nodes in depth-first order from the
 * current selection, matching the name or its pinyin initials. The pick is read in FormClosing, so
 * only an OK close sets it.
 */
using System;
using System.Windows.Forms;
using Evrinia.K12Ssm.Model;
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;
using System.Drawing;

namespace Evrinia.K12Ssm.ClientCommon
{
    public partial class RegionalismSltFm : Form
    {
        public RegionalismSltFm()
        {
            InitializeComponent();
        }
        public EnRegionalism SltValue { get; private set; }

        private void RegionalismSltFm_Load(object sender, EventArgs e)
        {
            // The static cache is shared by every instance of this form; it is loaded only while
            // still null.
            if (RegionalismList == null)
                RegionalismList = SsmClientCommon.WSAdapter.CustomerAndUserMng.ListRegionalism();
            // A code's parent is the code without its last two characters, for example 110101
            // gives 1101 and 1101 gives 11; codes of two characters or fewer get null and become
            // roots.
            var tb = new TreeCodeBuilder<EnRegionalism>(RegionalismList, x => x.Code, y =>
            {
                if (!string.IsNullOrEmpty(y) && y.Length > 2) return y.Substring(0, y.Length - 2);
                else return null;
            });
            foreach (var node in tb.Nodes)
                RegionalismTree.Nodes.Add(BuildRegionalismTreeNode(node));
        }
        private static IList<EnRegionalism> RegionalismList = null;

        /// <summary>
        /// Recursively copies a builder node and its children into TreeNodes, keeping the region
        /// entity in Tag for the closing handler.
        /// </summary>
        private TreeNode BuildRegionalismTreeNode(TreeCodeBuilder<EnRegionalism>.Node data)
        {
            var result = new TreeNode { Text = data.Value.Name, Tag = data.Value };
            if (data.Nodes != null && data.Nodes.Count > 0)
            {
                foreach (var item in data.Nodes)
                    result.Nodes.Add(BuildRegionalismTreeNode(item));
            }
            return result;
        }

        private void TreeExpandTx_Click(object sender, EventArgs e)
        {
            RegionalismTree.ExpandAll();
        }

        private void TreeCollapseTs_Click(object sender, EventArgs e)
        {
            RegionalismTree.CollapseAll();
        }

        private void FindItemTb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) FindItemNextTs_Click(null, null);
        }

        /// <summary>
        /// Searches from the selected node itself, or the first root, through the rest of the tree
        /// in depth-first order; with no match the selection goes back to the first root.
        /// </summary>
        private void FindItemTb_TextChanged(object sender, EventArgs e)
        {
            string key = FindItemTb.Text.Trim();
            if (string.IsNullOrEmpty(key)) return;
            key = key.ToLower();
            var node = RegionalismTree.SelectedNode;
            if (node == null) node = RegionalismTree.Nodes.Count == 0 ? null : RegionalismTree.Nodes[0];
            if (node == null) return;
            string text;
            while (true)
            {
                text = node.Text;
                // Matches either a case-insensitive substring of the node text or, through
                // HzPyConvert, the typed pinyin initials.
                if (text.ToLower().Contains(key) || SsmClientCommon.HzPyConvert.IsKnowTheHz(text, key))
                {
                    RegionalismTree.SelectedNode = node;
                    return;
                }
                node = GetNextNodeAtTree(node);
                if (node == null) break;
            }
            var node4slt = RegionalismTree.Nodes.Count == 0 ? null : RegionalismTree.Nodes[0];
            RegionalismTree.SelectedNode = node4slt;
        }

        /// <summary>
        /// Returns the next node in depth-first order: first child, else next sibling, else the
        /// next sibling of the nearest ancestor that has one; null after the last node.
        /// </summary>
        private TreeNode GetNextNodeAtTree(TreeNode currect)
        {
            if (currect.Nodes != null && currect.Nodes.Count > 0) return currect.Nodes[0];
            if (currect.NextNode != null) return currect.NextNode;
            currect = currect.Parent;
            while (currect != null)
            {
                if (currect.NextNode != null) return currect.NextNode;
                currect = currect.Parent;
            }
            return null;
        }

        /// <summary>
        /// Steps one node past the selection, wrapping to the first root after the end, and
        /// searches from there, so repeated presses move on to later matches.
        /// </summary>
        private void FindItemNextTs_Click(object sender, EventArgs e)
        {
            var node = RegionalismTree.SelectedNode;
            if (node != null) node = GetNextNodeAtTree(node);
            if (node == null) node = RegionalismTree.Nodes.Count == 0 ? null : RegionalismTree.Nodes[0];
            if (node == null) return;
            RegionalismTree.SelectedNode = node;
            FindItemTb_TextChanged(null, null);
        }

        private void RegionalismTree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Only a node whose state is exactly Selected is painted by hand, white text on dark
            // blue; every other state uses default drawing.
            e.Graphics.FillRectangle(Brushes.White, e.Node.Bounds);
            if (e.State == TreeNodeStates.Selected)
            {
                e.Graphics.FillRectangle(Brushes.DarkBlue, e.Node.Bounds);
                e.Graphics.DrawString(e.Node.Text, RegionalismTree.Font, Brushes.White, e.Bounds);
            }
            else e.DrawDefault = true;
        }

        private void RegionalismSltFm_KeyDown(object sender, KeyEventArgs e)
        {
            // The form gets F3 before the focused control because KeyPreview is set on the form.
            if (e.KeyCode == Keys.F3) FindItemNextTs_Click(null, null);
        }

        private void RegionalismSltFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // SltValue is left unchanged unless the dialog closes with OK and a node carrying a
            // region in Tag is selected.
            if (DialogResult != DialogResult.OK) return;
            var node = RegionalismTree.SelectedNode;
            if (node == null || node.Tag == null) return;
            SltValue = node.Tag as EnRegionalism;
        }

        private void RegionalismTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A double click on a node goes through the OK button, which carries DialogResult.OK.
            OKBtn.ControlClick();
        }
    }
}
