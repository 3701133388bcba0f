// Stands in for Telerik UI for WinForms (Telerik.WinControls.UI): the tree view and its nodes, built on
// System.Windows.Forms.TreeView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum TreeLineStyle { Solid }

    public class RadTreeNode : TreeNode
    {
        public RadTreeNode()
        {
        }

        public RadTreeNode(string text)
            : base(text)
        {
        }

        /// <summary>A copy of the node and its child nodes, as RadTreeNodes.</summary>
        public override object Clone()
        {
            RadTreeNode copy = new RadTreeNode(Text);
            copy.Name = Name;
            copy.Tag = Tag;
            copy.ToolTipText = ToolTipText;
            copy.ForeColor = ForeColor;
            copy.BackColor = BackColor;
            copy.NodeFont = NodeFont;
            copy.Checked = Checked;
            copy.ImageIndex = ImageIndex;
            copy.SelectedImageIndex = SelectedImageIndex;
            foreach (TreeNode child in Nodes)
                copy.Nodes.Add((TreeNode)child.Clone());
            return copy;
        }

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                    Expand();
                else
                    Collapse();
            }
        }
    }

    public class RadTreeViewEventArgs : EventArgs
    {
        public RadTreeViewEventArgs(RadTreeNode node)
        {
            Node = node;
        }

        public RadTreeNode Node { get; private set; }
    }

    /// <summary>The top nodes of a tree view.</summary>
    public class RadTreeNodeCollection : IEnumerable<RadTreeNode>
    {
        private readonly TreeNodeCollection nodes;

        internal RadTreeNodeCollection(TreeNodeCollection nodes)
        {
            this.nodes = nodes;
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public RadTreeNode this[int index]
        {
            get { return (RadTreeNode)nodes[index]; }
        }

        public void Add(RadTreeNode node)
        {
            nodes.Add(node);
        }

        public void Clear()
        {
            nodes.Clear();
        }

        public IEnumerator<RadTreeNode> GetEnumerator()
        {
            return nodes.OfType<RadTreeNode>().ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Tree view whose node clicks report the node as a RadTreeNode; the line settings are kept.</summary>
    public class RadTreeView : System.Windows.Forms.TreeView, ISupportInitialize
    {
        public delegate void TreeViewEventHandler(object sender, RadTreeViewEventArgs e);

        /// <summary>
        /// ThemeName is only stored here and leaves the system tree view's look unchanged, whereas
        /// in Telerik setting it applies the named theme.
        /// </summary>
        public string ThemeName { get; set; }

        public new RadTreeNodeCollection Nodes
        {
            get { return new RadTreeNodeCollection(base.Nodes); }
        }

        /// <summary>
        /// LineStyle, LineWidth and SpacingBetweenNodes are only stored here, so the system tree
        /// view draws its lines and rows unchanged; in Telerik these settings change the drawing.
        /// </summary>
        public TreeLineStyle LineStyle { get; set; }

        public float LineWidth { get; set; }

        public int SpacingBetweenNodes { get; set; }

        public int TreeIndent
        {
            get { return Indent; }
            set { Indent = value; }
        }

        public new event TreeViewEventHandler NodeMouseClick;

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            TreeViewEventHandler handler = NodeMouseClick;
            SelectedNode = e.Node;
            if (handler != null && e.Node is RadTreeNode)
                handler(this, new RadTreeViewEventArgs((RadTreeNode)e.Node));
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
