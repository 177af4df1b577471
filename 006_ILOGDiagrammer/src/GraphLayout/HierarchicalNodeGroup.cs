using System.Collections;
using ILOG.Diagrammer.GraphLayout.Internal;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling;

namespace ILOG.Diagrammer.GraphLayout {
    /// <summary>
    /// Defines a group of nodes. If a node group is specified in one of
    /// the constraint managers of #ILOG.Diagrammer.GraphLayout.HierarchicalLayout#Sequencer,
    /// #ILOG.Diagrammer.GraphLayout.HierarchicalLayout#CrossingReducer,
    /// #ILOG.Diagrammer.GraphLayout.HierarchicalLayout#Positioner, or
    /// #ILOG.Diagrammer.GraphLayout.HierarchicalLayout#Router, it defines a
    /// linear, not necessarily adjacent sequence of nodes as well as the order
    /// in which these nodes must be layed out relative to each other at one of
    /// the layout phases. The order in which members of the group have to be
    /// processed is necessarily the same order as they are enumerated by the
    /// <code>GetEnumerator()</code> method. A node which is element of <code>this</code> node group, but should
    /// not be involved in the layout at the moment,
    /// should be removed from the group and re-added later.
    /// </summary>
    ///
    /// The group is assumed to be valid for layout processsed if it satisfies
    /// the following conditions:
    /// \list
    /// \li The group is not empty.
    /// \li All nodes of type #ILOG.Diagrammer.GraphLayout.Internal.Diagrammer.IGraphModel
    ///     that are either specified in this group have to be elements
    ///     of the graph, either as node or power port.
    /// \li If this node group is mode sensitive and its respective mode is not
    /// omitted from consideration, the group graph has to be nonempty after the
    /// invalid nodes and sibling edges are removed. Specifically, if this group
    /// is affected when processing the source, then all nodes of
    /// the group reachable from the source nodes by processing the nodes in the
    /// same sequence as defined in the group, should be part of the layout
    /// graph. The respective properties for the modes are named "SourceSequencingMode",
    /// "TargetSequencingMode" and so on. If the source graph consists only of singleton
    /// nodes, and the groups contain some sibling nodes, then these sibling groups
    /// are unlikely to be valid for a source output sensitive layout.
    /// \li If the node group is target sequencing sensitive and its respective mode
    /// is not omitted from consideration, the nodes of the group must be
    /// reachable in the future: During the reverse, depth-first traversal of the
    /// layout graph, all member nodes of a group have to be reachable via nonempty
    /// paths that contain exclusively nodes in the group. If this node group refers
    /// to the sequencing constraint, then in the depth-first traversal of
    /// the layout graph, all member nodes of a group that are parents of connected
    /// children have to be reachable via nonempty paths that contain exclusively
    /// nodes in the group.
    /// \li If the node group is sensitive relative to the rank module and its
    /// respective mode is not omitted from consideration, all of its nodes are
    /// expected to have the same number and the same order of ranks to consider
    /// in the running algorithm of the rank module. It is recommended that these
    /// nodes belong to the same hierarchical level.
    /// For the Sequencer and the Positioner, every group is interpreted as sequence
    /// of singleton nodes, and sibling nodes are broken into singleton nodes,
    /// i.e. the sequence are in usual order from the from-end to the to-end.
    /// This means that for the Sequencer, the target sequencing order of siblings is
    /// interpreted as from-end order, and for the Positioner, the to-end order of
    /// siblings is interpreted as by-sides order. On top of the interpretation of
    /// sibling groups, the following validity conditions apply:
    /// <p>
    /// 1) Sibling nodes may not be adjacent with links, otherwise the node group
    /// is not considered as valid for layout processing.
    /// </p>
    /// <p>
    /// 2) If any two adjacent node of a node group are siblings
    /// (are both children of a common parent node), then they have to be consecutive in
    /// the list of children in their to- resp. from- side, depending on the constraint
    /// manager which uses the node group.
    /// For all other pairs of adjacent nodes in the node groups, the order in which
    /// they are inserted in the group is the wanted order in which they are inserted
    /// into the respective to- or from side sequences of their related nodes.
    /// In this way, if specified groups don't satisfy all constraints from step
    /// 1), the group specification can imply that for some nodes, the from side resp. to
    /// side sequence of links may differ for the source and for the target node of
    /// the links.
    /// </p>
    /// <p>
    /// 3) Not more than one node of the group may be the parent node of a synchronization block.
    /// The node of the node group can be part of any number of synchronization blocks.
    /// For different connected subgraphs of node groups, this node can be the parent node
    /// of different synchronization blocks.
    /// </p>
    /// <p>
    /// 4) At most one of the member nodes of the group may be parent node of a common
    /// parent group.
    /// </p>
    public class HierarchicalNodeGroup : ICollection, IEnumerable {
        private ConstraintManager _owner;

        private HierarchicalNodeGroup _next; // successor in constraint manager's list
        private HierarchicalNodeGroup _recentCopy;

        private HLVNode _groupEntryNode;
        private HLVNode _groupExitNode;

        private bool _validForLayout;

        /// <summary>
        /// Null until the first Add or a non-null constructor list; every reader must treat null as
        /// empty.
        /// </summary>
        private ArrayList _nodes;
        /// <summary>
        /// Holds the caller's list while BeforeLayout works on a filtered copy; AfterLayout
        /// restores it.
        /// </summary>
        private ArrayList _originalNodes;

        /// <summary>
        /// Constructs a node group.
        /// </summary>
        /// <seealso cref="Add(object)"/>
        public HierarchicalNodeGroup()
            : this((ArrayList)null) {
        }

        /// <summary>
        /// Constructs a node group containing the given nodes.
        /// </summary>
        /// <param name="nodes">A collection of nodes and power ports with an <code>IEnumerator</code</param>
        public HierarchicalNodeGroup(ArrayList nodes) {
            this._owner = null;
            this._next = null;
            if (nodes == null) {
                this._nodes = null;
            } else {
                // Takes a shallow copy, so later changes to the caller's list do not reach the
                // group.
                this._nodes = (ArrayList)nodes.Clone();
            }
        }
        /// <summary>
        /// Constructs a copy of a node group.
        /// </summary>
        /// <param name="source">the node group to copy</param>
        public HierarchicalNodeGroup(HierarchicalNodeGroup source)
            : this(source._nodes) {
        }

        /// <summary>
        /// Copies the entire collection to a compatible one-dimensional
        /// System.Array, starting at the specified index of the target array.
        /// ICollection.CopyTo
        /// </summary>
        /// <param name="array">The one-dimensional System.Array that is the destination of
        /// the elements copied from <code>this</code> node group. The System.Array must
        /// have zero-based indexing.</param>
        /// <param name="index">The zero-based index in <c>array</c> at which copying begins.</param>
        public void CopyTo(System.Array array, int index) {
            // An empty group copies nothing and leaves the array untouched.
            if (this._nodes == null) return;
            this._nodes.CopyTo(array, index);
        }
        public bool IsSynchronized { // ICollection

            get {
                return false;
            }
        }
        public object SyncRoot { // ICollection

            get {
                return this;
            }
        }
        /// <summary>
        /// Remembers the copy so that GetRecentCopy can map this group to its duplicate.
        /// </summary>
        internal HierarchicalNodeGroup Copy() {
            this._recentCopy = new HierarchicalNodeGroup(this);
            return this._recentCopy;
        }

        /// <summary>
        /// Adds an object to the end of the list of node or power ports.
        /// Note that it may happen that a node is specified in more than one
        /// node group. Depending on usage, processing the nodes of those groups
        /// must be consistent. Otherwise the results after processing the groups
        /// via a specialized constraint manager may not be reproducible or meaningful.
        /// </summary>
        /// <param name="node">node or power port to add</param>
        ///
        /// In the list of nodes belonging to <code>this</code> group,
        /// all nodes of type #ILOG.Diagrammer.GraphLayout.Internal.Diagrammer.IGraphModel(node
        /// or power port) should be immediately preceded by their respective
        /// parent node. That means, if a node <code>n</code> is a
        /// child of node <code>p</code> or a power port of port <code>p</code>, then
        /// in the list the node <code>p</code> should be immediately before node
        /// <code>n</code>. This is however not enforced by the diagrammer, a group can
        /// be defined that does not satisfy this constraint.
        /// A node or power port can be contained in more than one group. Probably,
        /// depending on the usage of those groups, some consistency is expected
        /// for those groups.
        /// <seealso cref="ILOG.Diagrammer.GraphLayout.HierarchicalNodeGroup"/>
        public virtual void Add(object node) {
            if (this._nodes == null) {
                // Created lazily so that empty groups carry no list.
                this._nodes = new ArrayList(2);
            }
            this._nodes.Add(node);
        }

        /// <summary>
        /// Removes all occurrences of an object from the node group.
        /// </summary>
        /// <param name="node">object to remove.</param>
        /// <seealso cref="Add(object)"/>
        public virtual void Remove(object node) {
            // ArrayList.Remove removes only the first match, so the loop repeats until every
            // duplicate is gone; Contains handles a null list.
            while (this.Contains(node)) {
                this._nodes.Remove(node);
            }
        }

        /// <summary>
        /// Returns the number of nodes and power ports contained in
        /// <code>this</code> node group.
        /// </summary>
        /// Nodes of the type #ILOG.Diagrammer.GraphLayout.Internal.Diagrammer.IGraphModel
        /// (Node, Power Port) are always counted, even when the graph is invalid.</p>
        public virtual int Count {
            get {
                if (this._nodes == null) return 0;
                return this._nodes.Count;
            }

        }

        /// <summary>
        /// Gets an enumerator for the nodes of this node group.
        /// </summary>
        public IEnumerator GetEnumerator() {
            // Returns an empty enumerator instead of null, so foreach works on an empty group.
            if (this._nodes == null) return new ArrayList().GetEnumerator();
            return this._nodes.GetEnumerator();
        }

        /// <summary>
        /// Returns whether or not the given object is a member of <code>this</code>
        /// node group.
        /// </summary>
        /// <param name="node">object is to be tested</param>
        /// <returns><code>true</code> if and only if the given object is a member.</returns>
        public virtual bool Contains(object node) {
            if (this._nodes == null) return false;
            return this._nodes.Contains(node);
        }

        internal bool IsValidForLayout() {
            return this._validForLayout;
        }
        /// <summary>
        /// Filters out nodes that are not in the layout graph, and marks the group valid only if at
        /// least one node remains. It expects a non-null node list. The caller's list is replaced,
        /// not changed, so AfterLayout can restore it.
        /// </summary>
        internal void BeforeLayout(HGraph graph) {
            this._originalNodes = this._nodes;
            bool flag = true;
            IJavaStyleEnumerator it = TranslateUtil.Collection2JavaStyleEnum(this._nodes);
            object obj;
            // First pass only detects whether any node is missing, so the common all-present case
            // allocates nothing.
            while (it.HasMoreElements() && flag != false) {
                obj = it.NextElement();
                if (graph.GetNode(obj) == null) flag = false;
            }

            if (flag == false) {
                ArrayList newNodes = new ArrayList(this._nodes.Count);
                it = TranslateUtil.Collection2JavaStyleEnum(this._nodes);
                while (it.HasMoreElements()) {
                    obj = it.NextElement();
                    if (graph.GetNode(obj) != null) newNodes.Add(obj);
                }
                this._nodes = newNodes;
            }
            this._validForLayout = (this._nodes.Count > 0);
        }
        /// <summary>
        /// Must follow BeforeLayout; otherwise the saved list is null and the group ends up with no
        /// nodes.
        /// </summary>
        internal void AfterLayout(HGraph graph) {
            this._nodes = this._originalNodes;
            this._originalNodes = null;
        }
        internal HierarchicalNodeGroup GetNext() {
            return this._next;
        }
        internal void SetNext(HierarchicalNodeGroup next) {
            this._next = next;
        }
        internal ConstraintManager GetOwner() {
            return this._owner;
        }
        internal void SetOwner(ConstraintManager manager) {
            this._owner = manager;
        }
        internal HierarchicalNodeGroup GetRecentCopy() {
            return this._recentCopy;
        }
        internal void InitializeBeforeLeveling() {
            this._groupEntryNode = this._groupExitNode = null;
        }
        internal HLVNode GetEntryNode() {
            return this._groupEntryNode;
        }
        internal void SetEntryNode(HLVNode node) {
            this._groupEntryNode = node;
        }
        internal HLVNode GetExitNode() {
            return this._groupExitNode;
        }
        internal void SetExitNode(HLVNode node) {
            this._groupExitNode = node;
        }
        /// <summary>
        /// Keeps only nodes of the model, dropping duplicates while keeping their first position;
        /// returns false when nothing is left or there was no list. Removed entries are lost for
        /// good.
        /// </summary>
        internal bool Validate(IGraphModel model) {
            if (this._nodes == null) return false;
            ArrayList newNodes = new ArrayList(this._nodes.Count);
            foreach (object node in this._nodes) {
                if ((model.IsNode(node)) &&
                   ((!newNodes.Contains(node)))) {
                    newNodes.Add(node);
                }
            }
            newNodes.TrimToSize();
            this._nodes = newNodes;
            return this._nodes.Count > 0;
        }
    }
}
