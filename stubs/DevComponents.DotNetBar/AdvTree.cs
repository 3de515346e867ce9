// Stands in for the commercial DevComponents DotNetBar control library: the AdvTree tree control,
// a TreeView whose nodes are Nodes with their own check boxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    /// <summary>The nodes of a tree or of a node, typed as Nodes.</summary>
    public class NodeCollection : IEnumerable<Node>
    {
        readonly TreeNodeCollection inner;

        internal NodeCollection(TreeNodeCollection inner) { this.inner = inner; }

        public int Count => inner.Count;
        public Node this[int index] => (Node)inner[index];
        public int Add(Node node) => inner.Add(node);
        public void AddRange(Node[] nodes) => inner.AddRange(nodes);
        public void Remove(Node node) => inner.Remove(node);
        public void Clear() => inner.Clear();
        public bool Contains(Node node) => inner.Contains(node);
        public int IndexOf(Node node) => inner.IndexOf(node);
        public IEnumerator<Node> GetEnumerator() { foreach (TreeNode node in inner) yield return (Node)node; }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A tree node with an optional (three-state) check box.</summary>
    public class Node : TreeNode
    {
        CheckState checkState;

        public Node() { Nodes = new NodeCollection(base.Nodes); }
        public Node(string text) : this() { Text = text; }

        public new NodeCollection Nodes { get; }
        public bool CheckBoxVisible { get; set; }
        /// <summary>
        /// CheckBoxThreeState is stored but never read. The box drawn here has only two states, so
        /// Indeterminate lives only in the field behind CheckState.
        /// </summary>
        public bool CheckBoxThreeState { get; set; }

        /// <summary>The node's picture; the tree shows it through its image list.</summary>
        public System.Drawing.Image Image { get; set; }

        public bool Expanded
        {
            get => IsExpanded;
            set { if (value) Expand(); else Collapse(); }
        }

        public new bool Checked
        {
            get => base.Checked;
            set { base.Checked = value; checkState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get => checkState == CheckState.Indeterminate ? checkState : (base.Checked ? CheckState.Checked : CheckState.Unchecked);
            set { checkState = value; base.Checked = value != CheckState.Unchecked; }
        }
    }

    /// <summary>The lines drawn between nodes (kept).</summary>
    public class NodeConnector : System.ComponentModel.Component
    {
        public System.Drawing.Color LineColor { get; set; }
    }

    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);

    public class TreeNodeMouseEventArgs : EventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseButtons button, int clicks, int delta, int x, int y)
        { Node = node; Button = button; Clicks = clicks; Delta = delta; X = x; Y = y; }
        public Node Node { get; }
        public MouseButtons Button { get; }
        public int Clicks { get; }
        public int Delta { get; }
        public int X { get; }
        public int Y { get; }
    }

    /// <summary>The tree: check boxes show once a node asks for one; NodeClick follows a click on a node.</summary>
    public class AdvTree : TreeView, System.ComponentModel.ISupportInitialize
    {
        public AdvTree() { Nodes = new NodeCollection(base.Nodes); }

        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();

        public new NodeCollection Nodes { get; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NodeStyle { get; set; }
        public List<ElementStyle> Styles { get; } = new List<ElementStyle>();
        public NodeConnector NodesConnector { get; set; }
        public string LicenseKey { get; set; }
        public bool GridRowLines { get; set; }
        public bool DragDropEnabled { get; set; }
        public bool DragDropNodeCopyEnabled { get; set; }
        public bool AllowExternalDrop { get; set; }

        public event TreeNodeMouseEventHandler NodeClick;

        protected override void OnHandleCreated(EventArgs e)
        {
            // Check boxes are switched on for every node once any node anywhere asks for one, and
            // only when the handle is created. AdvTree shows a box only on the nodes whose
            // CheckBoxVisible is set.
            CheckBoxes = HasCheckBox(base.Nodes);
            // Images are read only when the handle is created, so an Image set on a node
            // afterwards is not shown.
            AttachImages(base.Nodes);
            base.OnHandleCreated(e);
        }

        void AttachImages(TreeNodeCollection nodes)
        {
            foreach (TreeNode treeNode in nodes)
            {
                if (treeNode is Node node && node.Image != null)
                {
                    if (ImageList == null) ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new System.Drawing.Size(16, 16) };
                    ImageList.Images.Add(node.Image);
                    node.ImageIndex = node.SelectedImageIndex = ImageList.Images.Count - 1;
                }
                AttachImages(treeNode.Nodes);
            }
        }

        static bool HasCheckBox(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
                if ((node as Node)?.CheckBoxVisible == true || HasCheckBox(node.Nodes)) return true;
            return false;
        }

        protected override void OnNodeMouseClick(System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (e.Node is Node node) NodeClick?.Invoke(this, new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, 0, e.X, e.Y));
        }
    }
}
