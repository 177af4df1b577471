// Stand-in for the outside Infragistics library (commercial, not served by any registry).
// Written from this project's callers only: the tree control, on a TreeView, its nodes and events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
    public enum NodeStyle { Default, Standard, CheckBox, CheckBoxTriState, CheckBoxTriStateWithFilter, OptionButton, OptionTree, ToggleButtons, ExpandToggleIcons, PlusMinusText, TreeConnectorsOnly }
    public enum SelectType { Default, None, Single, SingleAutoDrag, Extended, ExtendedAutoDrag }
    public enum SortType { Default, None, Ascending, Descending }
    public enum SelectionBehavior { Default, Standard, OneNode, ActiveNodeAndCheckedNodes, ArrowKey, Independent, KeepAllSelected, MultiPath, OnMouseUp, Row, ShowAll, Single }
    public enum HideExpansionIndicators { Default, True, False }
    public enum NodePosition { First, Last, Previous, Next }

    public class Override
    {
        internal Action Changed;
        private NodeStyle nodeStyle;
        public Appearance NodeAppearance { get; set; } = new Appearance();
        public NodeStyle NodeStyle { get { return nodeStyle; } set { nodeStyle = value; if (Changed != null) Changed(); } }
        public int NodeSpacingBefore { get; set; }
        public SelectType SelectionType { get; set; }
        public Appearance SelectedNodeAppearance { get; set; } = new Appearance();
        public SortType Sort { get; set; }
        internal bool ShowsCheckBoxes { get { return nodeStyle == NodeStyle.CheckBox || nodeStyle == NodeStyle.CheckBoxTriState || nodeStyle == NodeStyle.CheckBoxTriStateWithFilter; } }
    }

    public class UltraTreeColumnSettings
    {
        public DefaultableBoolean ShowSortIndicators { get; set; }
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; private set; }
    }
    public class CancelableNodeEventArgs : CancelEventArgs
    {
        public CancelableNodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; private set; }
    }
    public class BeforeCheckEventArgs : CancelableNodeEventArgs
    {
        public BeforeCheckEventArgs(UltraTreeNode node, CheckState newValue) : base(node) { NewValue = newValue; }
        public CheckState NewValue { get; private set; }
    }
    public class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(SelectedNodesCollection newSelections) { NewSelections = newSelections; }
        public SelectedNodesCollection NewSelections { get; private set; }
    }
    public class BeforeSelectEventArgs : CancelEventArgs
    {
        public BeforeSelectEventArgs(SelectedNodesCollection newSelections) { NewSelections = newSelections; }
        public SelectedNodesCollection NewSelections { get; private set; }
    }
    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);
    public delegate void BeforeNodeChangedEventHandler(object sender, CancelableNodeEventArgs e);
    public delegate void BeforeCheckEventHandler(object sender, BeforeCheckEventArgs e);
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);
    public delegate void BeforeNodeSelectEventHandler(object sender, BeforeSelectEventArgs e);

    /// <summary>A node: wraps a TreeNode (the TreeNode's Tag points back here).</summary>
    public class UltraTreeNode
    {
        internal readonly TreeNode Node = new TreeNode();
        private Override over;
        private CheckState checkState;
        private bool enabled = true;
        public UltraTreeNode() : this(null, null) { }
        // A node given only its key shows the key as its text (the letter folders are built so).
        public UltraTreeNode(string key) : this(key, key) { }
        public UltraTreeNode(string key, string text)
        {
            Node.Tag = this;
            Key = key;
            Text = text;
            Nodes = new TreeNodesCollection(Node.Nodes, this);
            LeftImages = new ImagesCollection(this);
        }
        public string Key { get { return Node.Name; } set { Node.Name = value ?? ""; } }
        public string Text { get { return Node.Text; } set { Node.Text = value; } }
        public object Tag { get; set; }
        public TreeNodesCollection Nodes { get; private set; }
        public ImagesCollection LeftImages { get; private set; }
        public Override Override { get { if (over == null) { over = new Override(); over.Changed = () => { UltraTree t = Control; if (t != null) t.ApplyOverride(); }; } return over; } }
        internal bool HasOverride { get { return over != null; } }
        public UltraTreeNode Parent { get { return Node.Parent == null ? null : (UltraTreeNode)Node.Parent.Tag; } }
        public UltraTreeNode RootNode { get { UltraTreeNode n = this; while (n.Parent != null) n = n.Parent; return n; } }
        public UltraTree Control { get { return Node.TreeView as UltraTree; } }
        public int Level { get { return Node.Level; } }
        public int Index { get { return Node.Index; } }
        public bool HasNodes { get { return Node.Nodes.Count > 0; } }
        public UltraTreeNode this[int index] { get { return Nodes[index]; } }
        public bool Expanded
        {
            get { return Node.IsExpanded; }
            set { if (value) Node.Expand(); else Node.Collapse(true); }
        }
        public CheckState CheckedState
        {
            get { return checkState; }
            set
            {
                if (checkState == value) return;
                UltraTree t = Control;
                if (t != null && !t.RaiseBeforeCheck(this, value)) return;
                checkState = value;
                if (t != null) t.SetNodeChecked(this, value != CheckState.Unchecked); else Node.Checked = value != CheckState.Unchecked;
            }
        }
        internal void SetCheckFromView(bool value) { checkState = value ? CheckState.Checked : CheckState.Unchecked; }
        public bool Selected
        {
            get { UltraTree t = Control; return t != null && t.SelectedNodes.Contains(this); }
            set { UltraTree t = Control; if (t != null) t.SelectNode(this, value); }
        }
        public bool Enabled { get { return enabled; } set { enabled = value; Node.ForeColor = value ? Color.Empty : SystemColors.GrayText; } }
        public bool Visible { get; set; } = true;
        public void Remove() { UltraTree t = Control; if (t != null) t.SelectedNodes.Remove(this); Node.Remove(); }
        public void BringIntoView() { Node.EnsureVisible(); }
        public void ExpandAll() { Node.ExpandAll(); }
        public void CollapseAll() { Node.Collapse(false); }
        public void Reposition(UltraTreeNode node, NodePosition position)
        {
            TreeNodeCollection target = node.Node.Parent != null ? node.Node.Parent.Nodes : node.Node.TreeView != null ? node.Node.TreeView.Nodes : null;
            if (target == null) return;
            Node.Remove();
            int i = node.Node.Index;
            target.Insert(position == NodePosition.Previous ? i : position == NodePosition.First ? 0 : position == NodePosition.Last ? target.Count : i + 1, Node);
        }
        public void Reposition(TreeNodesCollection nodes) { Node.Remove(); nodes.Add(this); }
        public UltraTreeNode Clone()
        {
            UltraTreeNode n = new UltraTreeNode(Key, Text) { Tag = Tag };
            n.checkState = checkState;
            n.Node.Checked = Node.Checked;
            n.Node.ImageIndex = Node.ImageIndex; n.Node.SelectedImageIndex = Node.SelectedImageIndex;
            n.LeftImages.CopyFrom(LeftImages);
            if (over != null) { n.Override.NodeStyle = over.NodeStyle; n.Override.NodeAppearance = over.NodeAppearance; }
            foreach (UltraTreeNode c in Nodes) n.Nodes.Add(c.Clone());
            return n;
        }
        public override string ToString() { return Text; }
    }

    /// <summary>The node's images; the first one is shown through the tree's ImageList.</summary>
    public class ImagesCollection : IEnumerable
    {
        private readonly UltraTreeNode node;
        private readonly List<object> items = new List<object>();
        internal ImagesCollection(UltraTreeNode node) { this.node = node; }
        public int Count { get { return items.Count; } }
        public object this[int index] { get { return items[index]; } }
        public object GetItem(int index) { return items[index]; }
        public int Add(object image) { items.Add(image); Show(); return items.Count - 1; }
        public void Clear() { items.Clear(); Show(); }
        internal void CopyFrom(ImagesCollection other) { items.AddRange(other.items); }
        internal void Show()
        {
            UltraTree t = node.Control;
            int i = t == null || items.Count == 0 ? -1 : t.ImageIndexOf(Appearance.ImageOf(items[0]));
            node.Node.ImageIndex = node.Node.SelectedImageIndex = i < 0 ? (t != null && t.ImageList != null ? t.BlankImage : -1) : i;
        }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class TreeNodesCollection : IEnumerable<UltraTreeNode>
    {
        private readonly TreeNodeCollection nodes;
        private readonly UltraTreeNode parent;
        internal TreeNodesCollection(TreeNodeCollection nodes, UltraTreeNode parent) { this.nodes = nodes; this.parent = parent; }
        public int Count { get { return nodes.Count; } }
        public UltraTreeNode this[int index] { get { return (UltraTreeNode)nodes[index].Tag; } }
        public UltraTreeNode this[string key] { get { int i = nodes.IndexOfKey(key); return i < 0 ? null : (UltraTreeNode)nodes[i].Tag; } }
        public UltraTreeNode Add() { return Add(new UltraTreeNode()); }
        public UltraTreeNode Add(string key) { return Add(new UltraTreeNode(key, key)); }
        public UltraTreeNode Add(string key, string text) { return Add(new UltraTreeNode(key, text)); }
        public UltraTreeNode Add(UltraTreeNode node)
        {
            nodes.Add(node.Node);
            Attach(node);
            return node;
        }
        public void AddRange(UltraTreeNode[] items) { foreach (UltraTreeNode n in items) Add(n); }
        public void Insert(int index, UltraTreeNode node) { nodes.Insert(index, node.Node); Attach(node); }
        private static void Attach(UltraTreeNode node)
        {
            UltraTree t = node.Control;
            if (t == null) return;
            t.Attached(node);
        }
        public bool Contains(UltraTreeNode node) { return nodes.Contains(node.Node); }
        public int IndexOf(UltraTreeNode node) { return nodes.IndexOf(node.Node); }
        public bool Exists(string key) { return nodes.ContainsKey(key); }
        public void Remove(UltraTreeNode node) { node.Remove(); }
        public void RemoveAt(int index) { this[index].Remove(); }
        public void Clear()
        {
            UltraTree t = parent != null ? parent.Control : null;
            // Mono moves the selection off the removed nodes and expands on the way: no expand event is raised for that.
            if (t != null) t.raising = true;
            try { nodes.Clear(); } finally { if (t != null) t.raising = false; }
            if (t != null) t.SelectedNodes.Prune();
        }
        /// <summary>The nodes of this collection and all their descendants.</summary>
        public object[] All
        {
            get
            {
                List<object> l = new List<object>();
                foreach (UltraTreeNode n in this) { l.Add(n); l.AddRange(n.Nodes.All); }
                return l.ToArray();
            }
        }
        public IEnumerator<UltraTreeNode> GetEnumerator() { return nodes.Cast<TreeNode>().Select(n => (UltraTreeNode)n.Tag).ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SelectedNodesCollection : IEnumerable<UltraTreeNode>
    {
        internal readonly List<UltraTreeNode> Items = new List<UltraTreeNode>();
        private readonly UltraTree tree;
        internal SelectedNodesCollection(UltraTree tree) { this.tree = tree; }
        public int Count { get { return Items.Count; } }
        public UltraTreeNode this[int index] { get { return Items[index]; } }
        public bool Contains(UltraTreeNode node) { return Items.Contains(node); }
        public void Clear() { Items.Clear(); if (tree != null) tree.SelectedNode = null; }
        internal void Remove(UltraTreeNode node) { Items.Remove(node); }
        internal void Prune() { Items.RemoveAll(n => n.Control != tree); }
        public IEnumerator<UltraTreeNode> GetEnumerator() { return Items.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The tree control: a TreeView whose nodes are UltraTreeNodes.</summary>
    public class UltraTree : TreeView, ISupportInitialize
    {
        private readonly Override over = new Override();
        private readonly Dictionary<Image, int> images = new Dictionary<Image, int>();
        internal bool raising;
        private bool selecting;

        public UltraTree()
        {
            nodes = new TreeNodesCollection(base.Nodes, null);
            SelectedNodes = new SelectedNodesCollection(this);
            over.Changed = ApplyOverride;
            HideSelection = false;
        }

        public new event AfterNodeChangedEventHandler AfterCheck;
        public new event AfterNodeSelectEventHandler AfterSelect;
        public new event BeforeCheckEventHandler BeforeCheck;
        public new event BeforeNodeChangedEventHandler BeforeCollapse;
        public new event BeforeNodeChangedEventHandler BeforeExpand;
        public new event BeforeNodeSelectEventHandler BeforeSelect;
        public event AfterNodeChangedEventHandler AfterExpand;
        public event AfterNodeChangedEventHandler AfterCollapse;
        public event EventHandler SelectionDragStart;

        private TreeNodesCollection nodes;
        /// <summary>Nodes handed over as a collection (a generator's, under a throwaway parent) become the tree's roots.</summary>
        public new TreeNodesCollection Nodes
        {
            get { return nodes; }
            set
            {
                if (value == null || value == nodes) return;
                nodes.Clear();
                foreach (UltraTreeNode n in value) { n.Node.Remove(); nodes.Add(n); }
            }
        }
        public Override Override { get { return over; } set { } }
        public SelectedNodesCollection SelectedNodes { get; private set; }
        public SelectionBehavior SelectionBehavior { get; set; }
        public UltraTreeColumnSettings ColumnSettings { get; } = new UltraTreeColumnSettings();
        public HideExpansionIndicators HideExpansionIndicators { get { return ShowPlusMinus ? HideExpansionIndicators.False : HideExpansionIndicators.True; } set { ShowPlusMinus = value != HideExpansionIndicators.True; } }
        public Color ImageTransparentColor { get; set; }
        public Color NodeConnectorColor { get { return LineColor; } set { LineColor = value; } }
        public DefaultableBoolean UseOsThemes { get; set; }
        public new UIElementBorderStyle BorderStyle { get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.None : UIElementBorderStyle.Solid; } set { base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        public void BeginInit() { }
        public void EndInit() { }

        public UltraTreeNode ActiveNode
        {
            get { return SelectedNode == null ? null : (UltraTreeNode)SelectedNode.Tag; }
            set { SelectedNode = value == null ? null : value.Node; }
        }

        public UltraTreeNode GetNodeByKey(string key)
        {
            if (string.IsNullOrEmpty(key)) return null;
            TreeNode[] found = base.Nodes.Find(key, true);
            return found.Length == 0 ? null : (UltraTreeNode)found[0].Tag;
        }

        public UltraTreeNode GetNodeFromPoint(Point point) { TreeNode n = GetNodeAt(point); return n == null ? null : (UltraTreeNode)n.Tag; }
        public UltraTreeNode GetNodeFromPoint(int x, int y) { return GetNodeFromPoint(new Point(x, y)); }

        internal void Attached(UltraTreeNode node)
        {
            node.LeftImages.Show();
            if (node.CheckedState != CheckState.Unchecked) SetNodeChecked(node, true);
            if (node.HasOverride && node.Override.ShowsCheckBoxes) CheckBoxes = true;
            foreach (UltraTreeNode c in node.Nodes) Attached(c);
        }

        internal void ApplyOverride()
        {
            if (over.ShowsCheckBoxes) CheckBoxes = true;
            else if (!CheckBoxes) return;
        }

        internal int BlankImage { get { return ImageIndexOf(null); } }

        internal int ImageIndexOf(Image image)
        {
            if (ImageList == null) ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
            Image key = image ?? new Bitmap(1, 1);
            if (image == null) { foreach (var kv in images) if (kv.Key.Width == 1) return kv.Value; }
            int i;
            if (!images.TryGetValue(key, out i)) { ImageList.Images.Add(key); i = ImageList.Images.Count - 1; images[key] = i; }
            return i;
        }

        internal bool RaiseBeforeCheck(UltraTreeNode node, CheckState value)
        {
            if (BeforeCheck == null) return true;
            BeforeCheckEventArgs e = new BeforeCheckEventArgs(node, value);
            BeforeCheck(this, e);
            return !e.Cancel;
        }

        internal void SetNodeChecked(UltraTreeNode node, bool value)
        {
            if (node.Node.Checked != value) { raising = true; try { node.Node.Checked = value; } finally { raising = false; } }
            if (AfterCheck != null) AfterCheck(this, new NodeEventArgs(node));
        }

        internal void SelectNode(UltraTreeNode node, bool value)
        {
            if (value)
            {
                bool multi = over.SelectionType == SelectType.Extended || over.SelectionType == SelectType.ExtendedAutoDrag;
                if (!multi) SelectedNodes.Items.Clear();
                if (!SelectedNodes.Items.Contains(node)) SelectedNodes.Items.Add(node);
                // Selecting a node does not expand its parents, as Mono's scrolling into view would.
                if (SelectedNode != node.Node) { selecting = true; try { SelectedNode = node.Node; } finally { selecting = false; } }
            }
            else
            {
                SelectedNodes.Items.Remove(node);
                if (SelectedNode == node.Node) { raising = true; try { SelectedNode = null; } finally { raising = false; } }
            }
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            if (raising || e.Node == null) return;
            e.Cancel = !RaiseBeforeCheck((UltraTreeNode)e.Node.Tag, e.Node.Checked ? CheckState.Unchecked : CheckState.Checked);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (raising || e.Node == null) return;
            UltraTreeNode n = (UltraTreeNode)e.Node.Tag;
            n.SetCheckFromView(e.Node.Checked);
            if (AfterCheck != null) AfterCheck(this, new NodeEventArgs(n));
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            if (raising || BeforeSelect == null || e.Node == null) return;
            SelectedNodesCollection c = new SelectedNodesCollection(null);
            c.Items.Add((UltraTreeNode)e.Node.Tag);
            BeforeSelectEventArgs be = new BeforeSelectEventArgs(c);
            BeforeSelect(this, be);
            e.Cancel = be.Cancel;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (raising || e.Node == null) return;
            UltraTreeNode n = (UltraTreeNode)e.Node.Tag;
            bool multi = (over.SelectionType == SelectType.Extended || over.SelectionType == SelectType.ExtendedAutoDrag) && (ModifierKeys & Keys.Control) != 0;
            if (!multi) SelectedNodes.Items.Clear();
            if (!SelectedNodes.Items.Contains(n)) SelectedNodes.Items.Add(n);
            if (AfterSelect != null) AfterSelect(this, new SelectEventArgs(SelectedNodes));
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            if (raising || selecting || BeforeExpand == null || e.Node == null) return;
            CancelableNodeEventArgs ce = new CancelableNodeEventArgs((UltraTreeNode)e.Node.Tag);
            BeforeExpand(this, ce);
            e.Cancel = ce.Cancel;
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            if (BeforeCollapse == null || e.Node == null) return;
            CancelableNodeEventArgs ce = new CancelableNodeEventArgs((UltraTreeNode)e.Node.Tag);
            BeforeCollapse(this, ce);
            e.Cancel = ce.Cancel;
        }

        protected override void OnAfterExpand(TreeViewEventArgs e) { base.OnAfterExpand(e); if (AfterExpand != null && e.Node != null) AfterExpand(this, new NodeEventArgs((UltraTreeNode)e.Node.Tag)); }
        protected override void OnAfterCollapse(TreeViewEventArgs e) { base.OnAfterCollapse(e); if (AfterCollapse != null && e.Node != null) AfterCollapse(this, new NodeEventArgs((UltraTreeNode)e.Node.Tag)); }
        protected override void OnItemDrag(ItemDragEventArgs e) { base.OnItemDrag(e); if (SelectionDragStart != null) SelectionDragStart(this, e); }
    }
}
