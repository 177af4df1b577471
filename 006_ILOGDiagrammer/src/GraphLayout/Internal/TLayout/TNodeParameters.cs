using System;
using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.GraphLayout.Internal.TLayout {
    /// <summary>
    /// Placing parameters for one node.
    /// </summary>
    /// <remarks>
    /// <para>Instances of this class are attached to each node (allocated on demand) as
    /// properties of the node. This is done via Diagram node "client data" table that is
    /// used to associate extra information with instances of class DiagramNodeObject. For
    /// each layout it is necessary to use separate node properties (accessible via
    /// <see cref="TreeLayout.NODE_PROPERTY"/>); this allows for per-node <b>per-layout</b> settings.</para>
    ///
    /// <para>Not necessarily all instances of class DiagramNodeObject have an associated
    /// TNodeParameters object. For nodes without such an associated object,
    /// default values are assumed. As a matter of fact, the association of TNodeParameters
    /// objects with DiagramNodeObject is done on demand only, that is, TNodeParameters
    /// instances are allocated only if they have to store non-default values, or if the
    /// algorithm runs.</para>
    ///
    /// <para>A TNodeParameters instance is automatically allocated when one tries to set
    /// a non-default value for a node.</para>
    ///
    /// <para>If, for a particular node, all members are equal to default values and if
    /// algorithm is not running, then a particular TNodeParameters instance is not
    /// necessary and is deallocated.</para>
    ///
    /// <para>Values of members are not validated. It is up to the user to set appropriate values.
    /// Undefined values may cause wrong placing.</para>
    ///
    /// <para>In order to simplify handling of TNodeParameters objects, this class provides
    /// methods which automatically handle lazy allocation and deallocation.</para>
    /// </remarks>
    internal sealed class TNodeParameters {
        private int _rootPreference;
        private int _alignment;

        private Object _eastNeighbor;
        private Object _westNeighbor;

        private bool _isSpecRoot;
        private bool _isCalcRoot;

        private TNode _node;

        /// <summary>
        /// Attaching itself to the node under NODE_PROPERTY is a side effect of construction;
        /// GetOrAllocate relies on it. These defaults must match IsNeeded and the fallbacks in
        /// GetRootPreference (-1) and GetAlignment (0).
        /// </summary>
        internal TNodeParameters(TreeLayout layout, Object node) {
            _rootPreference = -1;
            _alignment = 0;
            _eastNeighbor = null;
            _westNeighbor = null;
            _isSpecRoot = false;
            _isCalcRoot = false;
            _node = null;
            layout.GetGraphModel().SetProperty(node, layout.NODE_PROPERTY, this);
        }

        /// <summary>
        /// Decides whether a TNodeParameters instance is needed at all.
        /// </summary>
        /// <returns><c>true</c> if this TNodeParameters instance is needed.
        /// False if it is safe to discard it.</returns>
        internal bool IsNeeded() {
            // Each test mirrors a constructor default. A root preference counts as set only when
            // it is 0 or more, so any negative value is treated like the default -1.
            return _rootPreference >= 0
                    || _alignment != 0
                    || _eastNeighbor != null
                    || _westNeighbor != null
                    || _isSpecRoot
                    || _isCalcRoot
                    || _node != null;
        }

        /// <summary>
        /// Dispose this object. Discards the object since it is not needed.
        /// </summary>
        /// <param name = "layout">The layout in which to dispose the parameters.</param>
        /// <param name = "node">The node whose parameters should be discarded.</param>
        internal void Dispose(TreeLayout layout, Object node) {
            // References are cleared before the instance is detached, so the discarded object
            // keeps no node or TNode alive.
            _eastNeighbor = null;
            _westNeighbor = null;
            _node = null;
            // Storing null removes the association. Later Get calls return null, and readers fall
            // back to the defaults.
            layout.GetGraphModel().SetProperty(node, layout.NODE_PROPERTY, null);
        }

        /// <summary>
        /// Stores a pointer to a TNode object which was built or refined by TLayout. Works on demand only.
        /// </summary>
        /// <param name = "layout">The current layout.</param>
        /// <param name = "nodeObj">The node whose parameters we should store the node in.</param>
        /// <param name = "node">The pointer to the TNode object last built or refined by TLayout.</param>
        internal static void BeforeLayout(TreeLayout layout, Object nodeObj, TNode node) {
            // Allocating here gives every node an instance for the length of a run, even when all
            // its values are defaults. AfterLayout releases it again.
            TNodeParameters parameters = GetOrAllocate(layout, nodeObj);
            parameters._node = node;
        }

        /// <summary>
        /// Frees the stored pointer to the last (intermediate) TNode object created or refined by TLayout. Also disposes of the TNodeParameters objects if they are no longer needed, as indicated by the TNodeParameters objects.
        /// </summary>
        /// <param name = "layout">The current tree layout.</param>
        /// <param name = "nodeObj">The node to remove the cached parameters from.</param>
        internal static void AfterLayout(TreeLayout layout, Object nodeObj) {
            TNodeParameters parameters = Get(layout, nodeObj);
            if (parameters != null) {
                // _node must be cleared before IsNeeded runs, or the check would always report the
                // instance as needed.
                parameters._node = null;
                if (!parameters.IsNeeded()) {
                    parameters.Dispose(layout, nodeObj);
                }
            }
        }

        /// <summary>
        /// Gets the priority of the node node in root selection.
        /// </summary>
        /// <remarks>
        /// The value returned should only be considered for nodes which are leaves.
        /// Special values may be returned:
        /// <list type="bullet">
        /// <item>
        /// <description>-1 : no preferences</description>
        /// </item>
        /// <item>
        /// <description>0 : discouraged</description>
        /// </item>
        /// <item>
        /// <description>1 : normal preference</description>
        /// </item>
        /// <item>
        /// <description>2 : higher preference</description>
        /// </item>
        /// </list>
        /// </remarks>
        /// <param name = "layout">The layout.</param>
        /// <param name = "node">The node.</param>
        /// <returns>The root preference.</returns>
        internal static int GetRootPreference(TreeLayout layout, Object node) {
            // A node without parameters reports -1, the same as the constructor default.
            TNodeParameters parameters = Get(layout, node);
            if (parameters != null) {
                return parameters._rootPreference;
            } else {
                return -1;
            }
        }

        /// <summary>
        /// Sets the root preference for node <code>node</code>.
        /// </summary>
        /// <param name = "layout">The layout.</param>
        /// <param name = "node">The node to set the root preference of.</param>
        /// <param name = "pref">The preference to set.</param>
        internal static void SetRootPreference(TreeLayout layout, Object node, int pref) {
            // Allocates even when pref is the default so the previous value can be read. The
            // IsNeeded check below then removes the instance again.
            TNodeParameters parameters = GetOrAllocate(layout, node);
            int prevValue = parameters._rootPreference;
            parameters._rootPreference = pref;
            if (!parameters.IsNeeded()) {
                parameters.Dispose(layout, node);
            }

            // notify of parameter change
            if (prevValue != pref) {
                // Raised only on an actual change, and after a possible Dispose, so a listener
                // that reads the value sees the default fallback.
                layout.OnParameterChanged(node, "RootPreference");
            }
        }

        /// <summary>
        /// Gets the desired place for this node, one of TreeLayout.ALIGNMENT_NONE, TreeLayout.ALIGNMENT_FREE, TreeLayout.ALIGNMENT_CENTER, TreeLayout.ALIGNMENT_START, SL_COMPACT_ALIGNMENT_END, SL_COMPACT_ALIGNMENT_ALWAYS_CENTER, SL_COMPACT_ALIGNMENT_ALWAYS_POSITIVE, SL_COMPACT_CALCULATED_ALIGNMENT.
        /// </summary>
        /// <param name = "layout">The layout to get the alignment from.</param>
        /// <param name = "node">The node to get the alignment from.</param>
        /// <returns>The alignment of the node.</returns>
        internal static int GetAlignment(TreeLayout layout, Object node) {
            TNodeParameters parameters = Get(layout, node);
            if (parameters != null) {
                return parameters._alignment;
            } else {
                return 0;
            }
        }

        /// <summary>
        /// Sets the desired place for this node, one of TreeLayout.ALIGNMENT_NONE, TreeLayout.ALIGNMENT_FREE, TreeLayout.ALIGNMENT_CENTER, TreeLayout.ALIGNMENT_START, SL_COMPACT_ALIGNMENT_END, SL_COMPACT_ALIGNMENT_ALWAYS_CENTER, SL_COMPACT_ALIGNMENT_ALWAYS_POSITIVE, SL_COMPACT_CALCULATED_ALIGNMENT.
        /// </summary>
        /// <param name = "layout">The layout to set the node of.</param>
        /// <param name = "node">The node to set the alignment of.</param>
        /// <param name = "alignment">The alignment to set.</param>
        internal static void SetAlignment(TreeLayout layout, Object node, int alignment) {
            // Same allocate, compare and discard pattern as SetRootPreference. Alignment 0 is the
            // default and, with all else default, releases the instance.
            TNodeParameters parameters = GetOrAllocate(layout, node);
            int prevValue = parameters._alignment;
            parameters._alignment = alignment;
            if (!parameters.IsNeeded()) {
                parameters.Dispose(layout, node);
            }

            // notify of parameter change
            if (prevValue != alignment) {
                layout.OnParameterChanged(node, "Alignment");
            }
        }

        /// <summary>
        /// Gets the parameters of a node. This method hides the details of accessing a param node associated with a node in TLayout instances. Unlike <see cref="GetOrAllocate"/>, this will not allocate new parameters for a node.
        /// </summary>
        /// <returns>The parameters of the node (unless it have none).</returns>
        /// <param name = "layout">The tree-layout we should accces the parameters from.</param>
        /// <param name = "node">The node to get the parameters from.</param>
        internal static TNodeParameters Get(TreeLayout layout, Object node) {
            IGraphModel gr = layout.GetGraphModel();
            // Without a graph model there is nowhere to store parameters, so callers get null and
            // use the defaults.
            if (gr == null) {
                return null;
            }
            // The cast throws if NODE_PROPERTY holds an object of another type. A missing entry
            // comes back as null.
            return (TNodeParameters) gr.GetProperty(node, layout.NODE_PROPERTY);
        }

        /// <summary>
        /// Gets the parameters of a node. This method hides the details of accessing a param node associated with a node in TLayout instances.
        /// </summary>
        /// <returns>The parameters of the node (which by this methods are guaranteed to be non-null).</returns>
        /// <param name = "layout">The tree-layout we should accces the parameters from.</param>
        /// <param name = "node">The node to get the parameters from.</param>
        internal static TNodeParameters GetOrAllocate(TreeLayout layout, Object node) {
            TNodeParameters param = Get(layout, node);
            if (param == null) {
                // The constructor attaches the new instance to the node, so no separate
                // SetProperty is needed here.
                param = new TNodeParameters(layout, node);
            }
            return param;
        }

        internal Object GetEastNeighbor() {
            return _eastNeighbor;
        }

        /// <summary>
        /// The neighbor and root setters neither notify listeners nor dispose an instance left at
        /// defaults. Callers need an instance from GetOrAllocate.
        /// </summary>
        internal void SetEastNeighbor(Object node) {
            _eastNeighbor = node;
        }

        internal Object GetWestNeighbor() {
            return _westNeighbor;
        }

        internal void SetWestNeighbor(Object node) {
            _westNeighbor = node;
        }

        internal bool IsSpecRoot() {
            return _isSpecRoot;
        }

        internal void SetSpecRoot(bool flag) {
            _isSpecRoot = flag;
        }

        internal bool IsCalcRoot() {
            return _isCalcRoot;
        }

        internal void SetCalcRoot(bool flag) {
            _isCalcRoot = flag;
        }

        internal TNode GetNode() {
            return _node;
        }
    } // class TNodeParameters
}
