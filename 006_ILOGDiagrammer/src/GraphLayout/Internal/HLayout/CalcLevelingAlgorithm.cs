using System;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic;
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout {
    /// <summary>
    /// A graph partitioning algorithm. Divides the input graph into levels and puts
    /// the nodes of each level in a fixed position between 0 and the number of nodes
    /// in that level.
    /// </summary>
    
    /**
    * A graph partitioning algorithm. Divides the input graph into levels and puts
    * the nodes of each level in a fixed position between 0 and the number of nodes
    * in that level.
    */

    internal sealed class CalcLevelingAlgorithm : HGraphAlgorithm {
        /// <summary>
        /// Upper bound on any edge priority passed to the leveling graph; larger priorities are
        /// clamped to it in AddEdge, and extremity and incremental ordering edges use it directly.
        /// </summary>
        private const float MaxPriority = 10000f;

        private HLVGraph _levelingGraph;
        /// <summary>
        /// Union-find parent array indexed by node NumID; each entry points toward the
        /// representative of its same-level set, and a root has its own index. It is discarded once
        /// CreateLevelingNodes has run.
        /// </summary>
        private int[] _sameLevelFlags;
        private HLVNode[] _levelingNodes;

        private ConstraintManager _constraintManager;
        private bool _incrementalLayout;
        private bool _needFirstBypassLevel;

        private HNode _northExtremityNode;
        private HNode _southExtremityNode;
        private HLVNode _northExtremityLevelingNode;
        private HLVNode _southExtremityLevelingNode;

        internal CalcLevelingAlgorithm(HGraph graph, ConstraintManager constraintManager) {
            Init(graph);
            _levelingGraph = new HLVGraph();
            int nbNodes = graph.GetNumberOfNodes();
            _sameLevelFlags = new int[nbNodes];
            _levelingNodes = new HLVNode[nbNodes];

            _constraintManager = constraintManager;
            _incrementalLayout = graph.IsIncrementalMode();

            _needFirstBypassLevel = false;
        }

        internal override void Clean() {
            base.Clean();

            _levelingGraph = null;
            _sameLevelFlags = null;
            _levelingNodes = null;
            _constraintManager = null;
        }

        public override void Run() {

            System.Collections.ArrayList incrLevels = new System.Collections.ArrayList(2);

            HGraph graph = GetGraph();
            int nbNodes = graph.GetNumberOfNodes();
            int nbLinks = graph.GetNumberOfLinks();
            // Progress budget grows with links in excess of nodes, e.g. 120 links and 20 nodes
            // give (120-20)/5 = 20 extra points; a graph with fewer links than nodes gets none.
            int additionalPts = (nbLinks - nbNodes) / 5;
            if (additionalPts < 0) {
                additionalPts = 0;
            }
            GetPercController().StartStep(graph._percForPartitioning, additionalPts + 50 + nbNodes / 15);

            // NumIDs are the indices into _sameLevelFlags and _levelingNodes, so they must be
            // dense and current before any union or lookup below.
            graph.UpdateNodeIDs();

            IJavaStyleEnumerator constraintsEnum = _constraintManager.GetGroups();
            while (constraintsEnum.HasMoreElements()) {
                // Initialize the hierarchical node groups.
                ((HierarchicalNodeGroup)constraintsEnum.NextElement()).InitializeBeforeLeveling();
            }

            // The union-find array must be reset before incremental leveling and the extremity and
            // same-level passes, since all of them merge nodes into shared sets.
            InitLevelingNodeIndex();

            if(_incrementalLayout) {
                HandleIncrementalLeveling(incrLevels);
            }

            // Extremity pass 1 and same-level constraints only union indices; they must run before
            // CreateLevelingNodes, which turns each set into one shared HLVNode.
            HandleNorthSouthExtremityConstraintsPass1();
            HandleSameLevelConstraints();
            CreateLevelingNodes();   //after this step, a leveling node is availabe for each input node
            if (_northExtremityNode != null) {
                _northExtremityLevelingNode = GetLevelingNode(_northExtremityNode);
            }
            else {
                _northExtremityLevelingNode = null;
            }

            if (_southExtremityNode != null) {
                _southExtremityLevelingNode = GetLevelingNode(_southExtremityNode);
            }
            else {
                _southExtremityLevelingNode = null;
            }

            // In incremental mode, spread constraints are skipped here, while the size-0 ones are
            // still handled through the union-find in HandleSameLevelConstraints.
            if(!_incrementalLayout) {
                HandleGroupSpreadConstraints();
            }

            // This needs the extremity leveling nodes already resolved above, because AddEdge
            // compares against them when reorienting edges.
            HandleNorthSouthExtremityConstraintsPass2();
            HandleRelativeLevelConstraints();
            HandleLinks();

            if(_incrementalLayout) {
                HandleIncrementalLevelingOrder(incrLevels);
            }

            ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic.Algorithm makeAcyclic = new ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic.Algorithm(
                                        GetLevelingGraph(), graph.GetLayout(), GetPercController());
            makeAcyclic.Run();
            // Propagation flags are refreshed after cycle removal and before the min/max level
            // bounds and the leveling run use the graph.
            GetLevelingGraph().UpdatePropagationFlags();
            HandleSpecLevelIndex();
            HandleLevelRangeConstraints();
            makeAcyclic.Clean();

            ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling.Algorithm leveling = new ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling.Algorithm(
                                                  GetLevelingGraph(), graph.GetLayout(), GetPercController());
            leveling.Run();
            leveling.Clean();

            TransferResult();
            // This reads level numbers written by TransferResult, so it must follow it.
            CheckBypassLevel();

            GetPercController().AddPoints(1);
            LayoutStepPerformed();
        }

        /**
        * Returns the graph used during leveling.
        */
        private HLVGraph GetLevelingGraph() {
            return _levelingGraph;
        }

        /**
        * Returns the HLVNode that is being used to represent the given HNode. Note that even though
        * this method returns HLVNodes instead of HTBaseNodes, the level leveling graph might actually
        * have a structure that does not allow HNodes to be mapped to HLVNodes in a 1:1 relationship.
        */
        private HLVNode GetLevelingNode(HNode node) {
            // Valid only after CreateLevelingNodes; before that the array entries are null.
            return _levelingNodes[node.GetNumID()];
        }

        /**
        * Returns the HLVNode that is being used to represent the given object from the input graph.
        * Note that even though this method returns HLVNodes instead of HTBaseNodes, the level leveling
        * graph might actually have a structure that does not allow HNodes to be mapped to HLVNodes in
        * a 1:1 relationship.
        *
        * @param node the node for which the leveling node must be found.
        **/
        private HLVNode GetLevelingNode(Object node) {
            return _levelingNodes[GetGraph().GetNode(node).GetNumID()];
        }

        /**
        * Returns true if the partitioning algorithm has determined that a bypass level is needed.
        * If the bypass level is needed, all links that are connected to a node's top or bottom must
        * be bypassable in that they must have at least one bend in the segment that is connected to
        * the target node.
        */
        public bool NeedFirstBypassLevel() {
            return _needFirstBypassLevel;
        }

        private void InitLevelingNodeIndex() {
            int nbNodes = GetGraph().GetNumberOfNodes();
            for (int i = 0; i < nbNodes; i++) {
                _sameLevelFlags[i] = i;
            }
        }

        /// <summary>
        /// Links the root with the larger index under the smaller, so every root is the smallest
        /// NumID in its set; nothing happens when both are already in the same set.
        /// </summary>
        private void UnionLevelNodeIndex(HNode node1, HNode node2) {
            int num1 = FindLevelingNodeIndex(node1);
            int num2 = FindLevelingNodeIndex(node2);
            if (num1 < num2) {
                _sameLevelFlags[num2] = num1;
            }
            else if (num1 > num2) {
                _sameLevelFlags[num1] = num2;
            }
        }

        private int FindLevelingNodeIndex(HNode node) {
            return FindLevelingNodeIndex(node.GetNumID());
        }

        /// <summary>
        /// Follows parents to the root, then points numID straight at it. Only the queried entry is
        /// compressed, not the nodes in between.
        /// </summary>
        private int FindLevelingNodeIndex(int numID) {
            int temp = numID;
            while (_sameLevelFlags[temp] != temp) {
                temp = _sameLevelFlags[temp];
            }
            _sameLevelFlags[numID] = temp;
            return temp;
        }

        /// <summary>
        /// Relies on roots being the smallest index in their set: by the time index i is a
        /// non-root, its root (a smaller index) already has its node, so members share that
        /// instance.
        /// </summary>
        private void CreateLevelingNodes() {
            for (int i = 0; i < _levelingNodes.Length; i++) {
                if (_sameLevelFlags[i] == i) {
                    _levelingNodes[i] = new HLVNode();
                    GetLevelingGraph().AddNode(_levelingNodes[i]);
                }
                else {
                    int index = FindLevelingNodeIndex(i);
                    _levelingNodes[i] = _levelingNodes[index];
                }
            }
            // The union-find becomes unusable from here, so any later UnionLevelNodeIndex call
            // would fail.
            _sameLevelFlags = null;

        }

        private void HandleSameLevelConstraints() {
            HGraph g = GetGraph();
            IJavaStyleEnumerator gc = _constraintManager.GetConstraints();

            // Process the same level constraints and group spread level constraints
            // with size 0. 
            while (gc.HasMoreElements()) {
                HierarchicalConstraint c = (HierarchicalConstraint)gc.NextElement();

                if (c.IsValidForLayout()) {
                    if (c is HierarchicalSameLevelConstraint) {
                        HierarchicalSameLevelConstraint csl = (HierarchicalSameLevelConstraint)c;
                        HNode node1 = g.GetNode(csl.GetFirstNode());
                        HNode node2 = g.GetNode(csl.GetSecondNode());

                        // In incremental mode, a constraint applies only if at least one end is
                        // marked; unmarked-to-unmarked pairs keep their previous placement.
                        if (!_incrementalLayout || node1.IsMarkedForIncremental() || node2.IsMarkedForIncremental()) {
                            UnionLevelNodeIndex(node1, node2);
                        }
                    }
                    else if (c is HierarchicalGroupSpreadConstraint) {
                        HierarchicalGroupSpreadConstraint cgs = (HierarchicalGroupSpreadConstraint)c;
                        HierarchicalNodeGroup gp = cgs.GetGroup();
                        if (cgs.SpreadSize == 0 && gp != null) {
                            // Spread size 0 means the whole group shares one level. In incremental
                            // mode this applies only when at most one member is unmarked.
                            if (!_incrementalLayout || gp.Count - GetMarkedForIncrementalSize(gp) <= 1) {
                                HNode firstNode = null;
                                IJavaStyleEnumerator membersEnum = new JavaStyleEnumerator(cgs.GetGroup().GetEnumerator());
                                while (membersEnum.HasMoreElements()) {
                                    if (firstNode == null) {
                                        firstNode = g.GetNode(membersEnum.NextElement());
                                    }
                                    else {
                                        UnionLevelNodeIndex(firstNode, g.GetNode(membersEnum.NextElement()));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            GetPercController().AddPoints(1);
            LayoutStepPerformed();
        }

        private int GetMarkedForIncrementalSize(HierarchicalNodeGroup g) {
            HGraph graph = this.GetGraph();
            int nbMarked = 0;
            IJavaStyleEnumerator membersEnum = new JavaStyleEnumerator(g.GetEnumerator());
            while (membersEnum.HasMoreElements()) {
                HNode node = graph.GetNode(membersEnum.NextElement());
                if (node.IsMarkedForIncremental()) {
                    nbMarked++;
                }
            }
            return nbMarked;
        }

        /* This method handles all group spread constraints
        * with size > 0. Size 0 constraints are done by HandleSameLevelConstraints()
        */
        private void HandleGroupSpreadConstraints() {
            IJavaStyleEnumerator gc = _constraintManager.GetConstraints();
            while (gc.HasMoreElements()) {

                HierarchicalConstraint c = (HierarchicalConstraint)gc.NextElement();
                if (c.IsValidForLayout() && c is HierarchicalGroupSpreadConstraint) {
                    HierarchicalGroupSpreadConstraint gsc = (HierarchicalGroupSpreadConstraint)c;
                    HierarchicalNodeGroup group = gsc.GetGroup();
                    int spreadSize = gsc.SpreadSize;

                    if (spreadSize > 0) {
                        if (!_incrementalLayout || (group.Count - GetMarkedForIncrementalSize(group) <= 1)) {
                            // Entry and exit nodes are shared per group, so repeated calls reuse
                            // the same nodes and only raise their priority.
                            HLVNode groupPredecessorNode = GetGroupEntryNode(group, MaxPriority);
                            HLVNode groupSuccessorNode = GetGroupExitNode(group, MaxPriority);
                            // The pair of opposite-signed connections bounds the group to
                            // spreadSize levels between entry and exit.
                            groupPredecessorNode.ConnectToOtherGroupNode(groupSuccessorNode, spreadSize);
                            groupSuccessorNode.ConnectToOtherGroupNode(groupPredecessorNode, -spreadSize);
                        }
                    }
                }
            }
            GetPercController().AddPoints(1);
            LayoutStepPerformed();
        }

        /**
         * Handles same level relative constraints
         */
        private void HandleRelativeLevelConstraints() {
            HGraph g = GetGraph();
            IJavaStyleEnumerator gc = _constraintManager.GetConstraints();

            while (gc.HasMoreElements()) {
                HierarchicalConstraint c = (HierarchicalConstraint)gc.NextElement();
                if (c.IsValidForLayout() && c is HierarchicalRelativeLevelConstraint) {
                    HLVNode lowerSubjNode, higherSubjNode;
                    Object lowerSubj = null, highSubj = null;
                    // Groups count as marked, so in incremental mode a group end never blocks the
                    // edge on its own.
                    bool lowerMarked = true, higherMarked = true;
                    float priority;

                    HierarchicalRelativeLevelConstraint crl = (HierarchicalRelativeLevelConstraint)c;

                    lowerSubj = crl.GetLowerSubject();
                    highSubj = crl.GetHigherSubject();
                    priority = crl.Priority;
                    if (lowerSubj is HierarchicalNodeGroup) {
                        lowerSubjNode = GetGroupExitNode((HierarchicalNodeGroup)lowerSubj, priority);
                    }
                    else {
                        lowerSubjNode = GetLevelingNode(lowerSubj);
                        lowerMarked = g.GetNode(lowerSubj).IsMarkedForIncremental();
                    }

                    if (highSubj is HierarchicalNodeGroup) {
                        higherSubjNode = GetGroupEntryNode((HierarchicalNodeGroup)highSubj, priority);
                    }
                    else {
                        higherSubjNode = GetLevelingNode(highSubj);
                        higherMarked = g.GetNode(highSubj).IsMarkedForIncremental();
                    }
                    AddEdge(lowerSubjNode, higherSubjNode, lowerMarked, higherMarked, priority, 1);
                }
            }
            GetPercController().AddPoints(1);
            LayoutStepPerformed();
        }


        /**
        * Handle input links
        */
        private void HandleLinks() {
            HLinkIterator li = GetGraph().GetLinks();
            while (li.HasNext()) {
                HLink l = li.Next();

                int sourcePortSide = l.GetFromPortSide();
                int targetPortSide = l.GetToPortSide();

                HLVNode source;
                HLVNode target;
                int minSpan;

                // A link leaving from TOP, or arriving at BOTTOM, unless both ends share that
                // side, runs against the flow, so it is reversed to keep its ends on distinct
                // levels.
                if ((sourcePortSide == HLink.TOP && targetPortSide != HLink.TOP) ||
                    (sourcePortSide != HLink.BOTTOM && targetPortSide == HLink.BOTTOM)) {
                    // the link goes against the flow: reverse it
                    source = GetLevelingNode(l.GetTo());
                    target = GetLevelingNode(l.GetFrom());
                    minSpan = 1;
                }
                else if ((sourcePortSide == HLink.TOP && targetPortSide == HLink.TOP) ||
                         (sourcePortSide == HLink.BOTTOM && targetPortSide == HLink.BOTTOM)) {
                    source = null;
                    target = null;
                    minSpan = 0;
                }
                else {
                    source = GetLevelingNode(l.GetFrom());
                    target = GetLevelingNode(l.GetTo());
                    minSpan = 1;
                }
                AddEdge(source, target,
                    l.GetFrom().IsMarkedForIncremental(), l.GetTo().IsMarkedForIncremental(),
                    l.GetStartSegment().GetPriority(), minSpan);
            }

            GetPercController().AddPoints(1);
            LayoutStepPerformed();
        }

        private void AddEdge(HLVNode source, HLVNode target,
                              bool sourceMarkedForIncremental, bool targetMarkedForIncremental,
                              float priority, int minSpan) {

            // The north node can only be a source and the south node only a target; edges pointing
            // the other way are reoriented. A null end carried over by the swap still drops the
            // edge below.
            if (target == _northExtremityLevelingNode) {
                // we have target == north -> source, we need to modify it to be
                // north -> target
                target = source;
                source = _northExtremityLevelingNode;
            }
            if (source == _southExtremityLevelingNode) {
                // we have target -> south == source, we need to modify it to be
                // target -> south
                source = target;
                target = _southExtremityLevelingNode;
            }

            // Self-loops are dropped, including links between nodes merged into one leveling node
            // by same-level constraints.
            if (source != null && target != null && source != target) {
                if (!_incrementalLayout || sourceMarkedForIncremental || targetMarkedForIncremental) {
                    //If we have a constraint with |INFINITY|, we change it to the max value
                    if (priority > MaxPriority) {
                        priority = MaxPriority;
                    }
                    GetLevelingGraph().AddEdgeWithGroupCheck(new HLVEdge(priority, minSpan), source, target);
                }
            }
        }


        /**
        * Finds the nodes that need to be to the north or south edge of the diagram
        * and finds a common node representing the groups of all nodes that need to be
        * in those positions.
        */
        private void HandleNorthSouthExtremityConstraintsPass1() {
            _northExtremityNode = null;
            _southExtremityNode = null;

            HGraph g = GetGraph();
            IJavaStyleEnumerator gc = _constraintManager.GetConstraints();

            while (gc.HasMoreElements()) {

                HierarchicalConstraint c = (HierarchicalConstraint)gc.NextElement();

                HNode node;
                if (c.IsValidForLayout() && c is HierarchicalExtremityConstraint) {
                    HierarchicalExtremityConstraint cEx = (HierarchicalExtremityConstraint)c;
                    if (cEx.Side == HierarchicalLayoutSide.North) {
                        node = g.GetNode(cEx.GetNode());
                        if (node.IsMarkedForIncremental() || !_incrementalLayout) {
                            if (_northExtremityNode == null) {
                                _northExtremityNode = node;
                            }
                            else {
                                // Every north-constrained node joins one same-level set, so all of
                                // them end up on a single level.
                                UnionLevelNodeIndex(node, _northExtremityNode);
                            }
                        }
                    }
                    else if (cEx.Side == HierarchicalLayoutSide.South) {
                        node = g.GetNode(cEx.GetNode());
                        if (node.IsMarkedForIncremental() || !_incrementalLayout) {
                            if (_southExtremityNode == null) {
                                _southExtremityNode = node;
                            }
                            else {
                                UnionLevelNodeIndex(node, _southExtremityNode);
                            }
                        }
                    }
                }
            }
            GetPercController().AddPoints(1);
            LayoutStepPerformed();
        }

        /**
        * Finds all nodes that need to be to the north or south edge of the diagram
        * and adds an edge between those nodes and the north or south node groups that
        * were set up in the first pass of handling such edge constraints.
        */
        private void HandleNorthSouthExtremityConstraintsPass2() {
            HLVGraph g = GetLevelingGraph();

            if (_northExtremityNode != null) {
                HLVNode nNode = GetLevelingNode(_northExtremityNode);

                // Each other leveling node gets a minSpan-1 edge from the north node, forcing it
                // strictly above everything. Group entry and exit nodes made later are not
                // covered.
                HLVNodeIterator ni = g.GetNodes(false);

                while (ni.HasNext()) {
                    HLVNode n = ni.Next();
                    if (n != nNode) {
                        HLVEdge edge = new HLVEdge(MaxPriority, 1);
                        g.AddEdge(edge, nNode, n);
                    }
                }
            }

            if (_southExtremityNode != null) {
                HLVNode sNode = GetLevelingNode(_southExtremityNode);
                HLVNodeIterator ni = g.GetNodes(false);
                while (ni.HasNext()) {
                    HLVNode n = ni.Next();
                    if (n != sNode) {
                        HLVEdge edge = new HLVEdge(MaxPriority, 1);
                        g.AddEdgeWithGroupCheck(edge, n, sNode);
                    }
                }

            }
            GetPercController().AddPoints(1);
            LayoutStepPerformed();
        }

        /**
        * Handles level range constraints
        */
        // minLevel <= actual level <= maxLevel
        private void HandleLevelRangeConstraints() {

            IJavaStyleEnumerator gc = _constraintManager.GetConstraints();
            HierarchicalConstraint c;
            IJavaStyleEnumerator membersEnum;
            HGraph g = GetGraph();
            while (gc.HasMoreElements()) {
                c = (HierarchicalConstraint)gc.NextElement();
                if (c.IsValidForLayout() && c is HierarchicalLevelRangeConstraint) {
                    HierarchicalLevelRangeConstraint clr = (HierarchicalLevelRangeConstraint)c;
                    int minLevel = clr.MinLevel;
                    int maxLevel = clr.MaxLevel;
                    Object obj = clr.GetSubject();
                    if (obj is HierarchicalNodeGroup) {
                        membersEnum = new JavaStyleEnumerator(((HierarchicalNodeGroup)obj).GetEnumerator());
                        while (membersEnum.HasMoreElements()) {
                            SetMinMaxLevel(g.GetNode(membersEnum.NextElement()), minLevel, maxLevel);
                        }
                    }
                    else {
                        SetMinMaxLevel(g.GetNode(obj), minLevel, maxLevel);
                    }
                }
            }
            GetPercController().AddPoints(1);
            LayoutStepPerformed();
        }

        /// <summary>
        /// Applies fixed levels from GetSpecLevelNumber; negative values leave the bound unset,
        /// which is how incremental leveling marks unmarked nodes.
        /// </summary>
        private void HandleSpecLevelIndex() {
            HNodeIterator ni = GetGraph().GetNodes();
            while (ni.HasNext()) {
                HNode n = ni.Next();
                int op = n.GetSpecLevelNumber();
                SetMinMaxLevel(n, op, op);
            }
            GetPercController().AddPoints(1);
            LayoutStepPerformed();
        }

        private void SetMinMaxLevel(HNode node, int minLevel, int maxLevel) {
            if (!_incrementalLayout || node.IsMarkedForIncremental()) {
                HLVNode n = GetLevelingNode(node);

                // Negative bounds mean no bound on that side, e.g. (-1, 3) only caps the level at
                // 3.
                if (minLevel >= 0) {
                    n.SetMinLevelNumber(minLevel);
                }
                if (maxLevel >= 0) {
                    n.SetMaxLevelNumber(maxLevel);
                }
            }
        }

        /**
        * Get a leveling node that is representative of a diagrammer group's top of the hierarchy.
        * In order to represent a group as top of hierarchy, all input nodes that are in the
        * group must point to the same HLVNode and must be graph-connected to each other without
        * links connected to any nodes that are outside of the group.
        *
        * node1.1 -------,
        *                |
        * node1.2 ------,|
        *               ||
        * node2.1 --- groupEntry
        *               ||
        * node3.1 ------/|
        *                |
        * node4.1 -------/
        **/
        private HLVNode GetGroupEntryNode(HierarchicalNodeGroup g, float priority) {
            if (g.GetEntryNode() == null) {
                HLVNode n = new HLVNode();
                GetLevelingGraph().AddNode(n);

                g.SetEntryNode(n);

                IJavaStyleEnumerator membersEnum = new JavaStyleEnumerator(g.GetEnumerator());
                while (membersEnum.HasMoreElements()) {
                    HLVNode groupMemberNode = GetLevelingNode(membersEnum.NextElement());
                    // Zero-priority, zero-span unbreakable edges tie each member to the group node
                    // without requiring a level gap, and cycle removal cannot drop them.
                    HLVEdge e = new HLVEdge(0, 0);
                    e.MakeUnbreakable();
                    GetLevelingGraph().AddEdge(e, n, groupMemberNode);
                }
            }
            else {
                // On reuse only the priority is raised; the member edges already exist.
                g.GetEntryNode().SetMinOutPriority(priority);
            }
            return g.GetEntryNode();
        }

        /**
        * Get a leveling node that is representative of a diagrammer group's bottom of the hierarchy.
        * In order to represent a group as bottom of hierarchy, all input nodes that are in the
        * group must point to the same HLVNode and must be graph-connected to each other without
        * links connected to any nodes that are outside of the group.
        *
        * node1.1 -------\
        *                |
        * node1.2 ------\|
        *               ||
        * node2.1 --- groupExit
        *               ||
        * node3.1 ------\|
        *                |
        * node4.1 -------\
        **/
        private HLVNode GetGroupExitNode(HierarchicalNodeGroup g, float priority) {
            if (g.GetExitNode() == null) {
                HLVNode n = new HLVNode();
                GetLevelingGraph().AddNode(n);

                g.SetExitNode(n);

                IJavaStyleEnumerator membersEnum = new JavaStyleEnumerator(g.GetEnumerator());
                while (membersEnum.HasMoreElements()) {
                    HLVNode groupMemberNode = GetLevelingNode(membersEnum.NextElement());
                    HLVEdge e = new HLVEdge(0, 0);
                    e.MakeUnbreakable();
                    GetLevelingGraph().AddEdge(e, groupMemberNode, n);
                }
            }
            else {
                g.GetExitNode().SetMinInPriority(priority);
            }
            return g.GetExitNode();
        }


        private void TransferResult() {
            HNodeIterator ni = GetGraph().GetNodes();
            int level;
            while (ni.HasNext()) {
                HNode n = ni.Next();
                level = GetLevelingNode(n).GetLevelNumber();
                n.SetLevelNumber(level);
            }
            GetPercController().AddPoints(1);
            LayoutStepPerformed();
        }

        /**Find out whether a bypass level is needed or not,
        * A bypass level is needed when one or more links are connected to
        * a node's top or bottom but do not have any bend in the segment
        * that connected to the node.
        */
        private void CheckBypassLevel() {
            _needFirstBypassLevel = false;
            HLinkIterator lIter = GetGraph().GetLinks();

            while (lIter.HasNext()) {
                HLink l = lIter.Next();
                //check source
                if (l.GetFrom().GetLevelNumber() == 0 && l.GetFromPortSide() == HLink.TOP) {
                    _needFirstBypassLevel = true;
                }
                //check sink
                if (l.GetTo().GetLevelNumber() == 0 && l.GetToPortSide() == HLink.TOP) {
                    _needFirstBypassLevel = true;
                }

                // Exits at the first hit. This also skips the progress points and the step
                // notification at the end.
                if (_needFirstBypassLevel) {
                    return;
                }
            }
            GetPercController().AddPoints(1);
            LayoutStepPerformed();
        }

        internal sealed class IncrementalLevel {
            internal CalcLevelingAlgorithm __outerThis;
            /**
             * Creates a new incremental level based on the given node.
             */
            internal IncrementalLevel(CalcLevelingAlgorithm input__outerThis, HNode node) {
                this.__outerThis = input__outerThis;
                HGraph g = node.GetOwnerGraph();
                _dir = g.GetEdgeFlow();

                // Min and max sums are accumulated so that MayContain can compare against the
                // average extent of the level's nodes.
                float nSize = node.GetOldSizeInEdgeFlow();
                float qMin = node.GetCenter(_dir) - 0.5f * nSize;
                this._sumMinCoords = qMin;
                qMin += nSize;
                this._sumMaxCoords = qMin;
                this._sumCenterCoords = node.GetCenter(_dir);
                this._numberOfNodes = 1;
                this._referenceNode = node;
            }


            /**
             * Adds the given node to this incremental level, unioning the inputted node's level node with the
             * reference node's level node.
             */
            internal void AddNode(HNode node) {
                float nSize = node.GetOldSizeInEdgeFlow();
                float nMin = node.GetCenter(_dir) - 0.5f * nSize;
                this._sumMinCoords += nMin;
                nMin += nSize;
                this._sumMaxCoords += nMin;
                this._sumCenterCoords += node.GetCenter(_dir);
                this._numberOfNodes++;
                __outerThis.UnionLevelNodeIndex(node, this._referenceNode);
            }

            internal float GetReferenceCoord() {
                return (float)(this._sumCenterCoords / this._numberOfNodes);
            }

            internal HNode GetReferenceNode() {
                return this._referenceNode;
            }

            /**
             * Tells whether or not the given node has coordinates that would allow it to possible level
             * with the nodes contained in this level.
             */
            internal bool MayContain(HNode node, float levelRange) {
                //Check for overlap
                float nSize = node.GetOldSizeInEdgeFlow();
                float nMin = node.GetCenter(_dir) - 0.5f * nSize;
                float nMax = nMin + nSize;
                // A node fits if it overlaps the averaged extent, e.g. averages 10..30 and node
                // 25..45. Otherwise it fits if it lies within levelRange of the mean centre.
                if (this._sumMinCoords / this._numberOfNodes <= nMax
                    && nMin <= this._sumMaxCoords / this._numberOfNodes)
                    return true;
                //Check for level
                float levelMin = GetReferenceCoord() - levelRange;
                float levelMax = levelMin + 2 * levelRange;
                if (levelMin <= nMax
                    && nMin <= levelMax)
                    return true;
                return false;
            }

            private HNode _referenceNode;
            private int _dir;
            private int _numberOfNodes;
            private double _sumMinCoords;
            private double _sumMaxCoords;
            private double _sumCenterCoords;
        }

        private void HandleIncrementalLeveling(System.Collections.ArrayList incrLevels) {
            HGraph g = GetGraph();
            int dir = g.GetEdgeFlow();
            //Level Range
            float levelRange = 0.5f * g.GetMinDistBetweenNodes(dir);
            HNode[] nodes = g.GetNodesSortedByCoordForIncremental(dir);
            LayoutStepPerformed();

            int i;
            {
                HNode currNode;

                IncrementalLevel currLevel, bestLevel;
                float diff, bestDiff;
                int start = 0;
                for (i = 0; i < nodes.Length; i++) {
                    currNode = nodes[i];

                    if (!currNode.IsMarkedForIncremental()) {
                        // Unmarked nodes lose any fixed level or position, so their level comes
                        // from grouping with their old coordinates.
                        currNode.SetSpecLevelNumber(-1);
                        currNode.SetSpecPositionInLevel(-1);

                        bestLevel = null;
                        bestDiff = 0;

                        // Nodes are sorted by coordinate, so a level that fails MayContain is
                        // skipped for later nodes through start. A later match can still reset
                        // start past it.
                        for (int j = start; j < incrLevels.Count; j++) {
                            currLevel = (IncrementalLevel)(incrLevels[j]);

                            if (currLevel.MayContain(currNode, levelRange)) {
                                diff = currLevel.GetReferenceCoord() - currNode.GetCenter(dir);

                                if (diff < 0) {
                                    diff = -diff;
                                }
                                if (bestLevel == null) {
                                    bestLevel = currLevel;
                                    bestDiff = diff;
                                }
                                else {
                                    if (diff < bestDiff) {
                                        bestLevel = currLevel;
                                        bestDiff = diff;
                                    }
                                }
                            }
                            else {
                                start = j + 1;
                            }
                        }
                        if (bestLevel != null) {
                            bestLevel.AddNode(currNode);
                        }
                        else {
                            // New levels are appended in coordinate order;
                            // HandleIncrementalLevelingOrder relies on this order.
                            incrLevels.Add(new IncrementalLevel(this, currNode));
                        }
                    }
                    GetPercController().AddPoints(1);
                    LayoutStepPerformed();
                }
            }

        }

        private void HandleIncrementalLevelingOrder(System.Collections.ArrayList incrementalLevels) {
            IJavaStyleEnumerator gc = TranslateUtil.Collection2JavaStyleEnum(incrementalLevels);
            HLVGraph g = GetLevelingGraph();

            //Handle marked nodes
            HLVNode previous = null;
            while (gc.HasMoreElements()) {
                IncrementalLevel inl = (IncrementalLevel)gc.NextElement();
                HLVNode current = GetLevelingNode(inl.GetReferenceNode());
                if (previous != null) {
                    // Consecutive levels are chained with unbreakable max-priority span-1 edges,
                    // keeping their old order with each one at least a level below the one before.
                    HLVEdge ledge = new HLVEdge(MaxPriority, 1);
                    ledge.MakeUnbreakable();
                    g.AddEdgeWithGroupCheck(ledge, previous, current);
                }
                previous = current;
            }

            GetPercController().AddPoints(3);
            LayoutStepPerformed();
        }



    }
}
