namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning {
  using System;
  using System.Collections;

  /// <summary>
  /// Implements the transformation algorithm (without the copy).
  /// </summary>
  internal sealed class HRPTransform {
    /// <summary>
    /// These codes must match the colors that HRPColoring stores on nodes, which uses the same
    /// numbers.
    /// </summary>
    private const int BLACK       = 1;
    private const int WHITE       = 0;
    private const int GRAY        = 2;
    private const int BLACKWHITE  = 3;
    private const int WHITEBLACK  = 4;

    internal HRPGraph                           _graph;
    /// <summary>
    /// This is the size of the current group. IsGroupComplete compares a node's marked-leaf count
    /// against it.
    /// </summary>
    internal int                                _numMarkedLeaves;

    /// <summary>
    /// Creates a new instance of the transformer.
    /// </summary>
    ///
    /// <param name="graph">the graph owning the nodes the transformer should
    /// work on</param>
    internal HRPTransform(HRPGraph graph) {
      Init(graph);
    }

    /// <summary>
    /// Initializes the instance of the transformer.
    /// </summary>
    ///
    /// <param name="graph">the graph owning the nodes the transformer should
    /// work on</param>
    public void Init(HRPGraph graph) {
      _graph           = graph;
      _numMarkedLeaves = 0;
    }

    /// <summary>
    /// Repairs the layout dependences such that no further layout crossings are
    /// possible.
    /// </summary>
    ///
    /// <remarks>
    /// Pre: <c>nodes</c> holds all the leaf nodes to manipulate. The nodes of
    /// <c>nodes</c> form a closed group.
    /// <p>
    /// Post: contradictions repaired using the transformation algorithm.
    /// </remarks>
    ///
    /// <param name="nodes">the leaf nodes the transformation algorithm should
    /// start from</param>
    public void Run(System.Collections.ArrayList nodes) {
      // Coloring never marks groups of zero or one node, so there is nothing to transform or
      // unmark.
      if (nodes.Count <= 1) return;
      // This must be set before any Transform call, because every IsGroupComplete check during the
      // pass reads it.
      _numMarkedLeaves = nodes.Count;
      IJavaStyleEnumerator e = TranslateUtil.Collection2JavaStyleEnum(nodes);
      HRPNode n;
      while (e.HasMoreElements()) {
        n = (HRPNode)e.NextElement();
        Transform(n);
        Trace("\n");
      }
      // Marks are removed only after all leaves are transformed, because marked-leaf counts drive
      // IsGroupComplete throughout the pass.
      e = TranslateUtil.Collection2JavaStyleEnum(nodes);
      while (e.HasMoreElements()) {
        n = (HRPNode)e.NextElement();
        n.UnmarkForColoring();
      }
    }

    #region private methods

    /// <summary>
    /// The (recursive) algorithm.
    /// </summary>
    ///
    /// <param name="node">the node which should be transformed</param>
    private void Transform(HRPNode node) {
      HRPNode parent = node.GetParent();
      if (IsGroupComplete(node)) return;
      if (parent == null) return;
      // A black parent is treated as a whole, so the work continues one level up.
      if (parent.GetColor() == BLACK) {
        Transform(parent);
        return;
      }
      if (node.IsNeighbored()) {
        HRPNode gp = parent.GetParent();
        if (parent.GetNumberOfGraytoneChildren() != 0) return;
        if (IsGroupComplete(parent)) return;
        if (gp == null) return;
        HRPNode blackconer = node.GetExtremeNeighbor(0);
        HRPNode othercorner = node.GetExtremeNeighbor(1);
        // The chain end that is black becomes blackconer. If extreme neighbor 0 is not black, the
        // two ends are swapped.
        if (blackconer.GetColor() != BLACK) {
          HRPNode t = blackconer; blackconer = othercorner; othercorner = t;
        }
        // A grandparent whose only child is the parent is redundant. It is eliminated first, so
        // the parent takes its place, parent links and neighbors before the checks below.
        if (gp.GetNumberOfChildren() == 1)
          TransformSingleChild(parent);
        if (parent.IsNeighbored())
          TransformSubchain(parent, blackconer, othercorner);
        else
          TransformFreeGrayChain(parent, blackconer, othercorner);
      } else {
        // A parent holding only this node is eliminated first, so the node is moved relative to
        // its former grandparent.
        if (parent.GetNumberOfChildren() == 1)
          TransformSingleChild(node);
        TransformFreeBlackChild(node);
      }
    }

    /// <summary>
    /// Returns the black split node of the specified node if it exists.
    /// Otherwise, a new split node will be created.
    /// </summary>
    ///
    /// <param name="node">the node for which its black split node should be
    /// retrieved</param>
    ///
    /// <returns>the black split node</returns>
    private HRPNode GetOrCreateBlackSplitNode(HRPNode node) {
      HRPNode blacksplitnode = node.GetBlackSplitNode();
      if (blacksplitnode != null) return blacksplitnode;
      CreateBlackSplitNode(node);
      return node.GetBlackSplitNode();
    }

    /// <summary>
    /// Create the black split node. For details, see the description of the
    /// transformation scheme.
    /// </summary>
    ///
    /// <param name="node">the node for which the black split node is to be
    /// created</param>
    private void CreateBlackSplitNode(HRPNode node) {
      // The node itself serves as its split node when it has no black children or when neither
      // split case applies.
      HRPNode blackSplitNode = node;
      if (node.GetNumberOfBlackChildren() > 0) {
        // For a complete group, or exactly one graytone child alongside white children, a new
        // black child is created under the node.
        if (IsGroupComplete(node) ||
           (node.GetNumberOfGraytoneChildren() == 1
            && node.GetNumberOfWhiteChildren() > 0)) {
          // the original node is split into a big white node with all the white
          // children and a new black node
          blackSplitNode = NewNode();
          blackSplitNode.SetColor(BLACK);
          blackSplitNode.AllocColorExtension();
          blackSplitNode.SetParent(node);
        } else if (node.GetNumberOfGraytoneChildren() == 0) {
          // the original node is split into two new gray nodes and a new black
          // node
          HRPNode blackAndMergenode;
          // A free node gets a new merge node of its own color between it and its parent. The node
          // and the new black node then become siblings under it.
          if (!node.IsNeighbored()) {
            blackAndMergenode = NewNode();
            blackAndMergenode.SetColor(node.GetColor());
            blackAndMergenode.AllocColorExtension();
            // The merge node takes over the node's marked leaves, so IsGroupComplete still holds
            // above it.
            blackAndMergenode.UpdateMarkedInfoOnAdd(node);
            blackAndMergenode.SetParent(node.GetParent());
            node.SetParent(blackAndMergenode);
            blackSplitNode = NewNode();
            blackSplitNode.AllocColorExtension();
            blackSplitNode.SetColor(BLACK);
            blackSplitNode.SetParent(blackAndMergenode);
          } else {
            blackSplitNode = NewNode();
            blackSplitNode.AllocColorExtension();
            blackSplitNode.SetColor(BLACK);
            blackSplitNode.SetParent(node.GetParent());
          }
          // The black node is spliced in on the node's black side. For example, the chain old-node
          // becomes old-black-node.
          int idx = node.GetIndexOfBlackSideNeighbor();
          HRPNode old = node.GetNeighbor(idx);
          node.SetNeighbor(idx, blackSplitNode);
          blackSplitNode.SetNeighbor(1 - idx, node);
          // The new chain member takes over the node's ordering flag.
          blackSplitNode.CopyOrdering(node);
          if (old != null) {
            blackSplitNode.SetNeighbor(idx,old);
            old.ReplaceNeighbor(node, blackSplitNode);
          }
        }
      }
      // The result is recorded even when it is the node itself, so later calls return it without
      // splitting again.
      node.SetBlackSplitNode(blackSplitNode);
    }

    /// <summary>
    /// Eliminates a free gray node with a single gray child node.
    /// </summary>
    ///
    /// <param name="node">the (free) node to eliminate</param>
    private void TransformSingleChild(HRPNode node) {
      HRPNode parent = node.GetParent();

      // A root has no parent to eliminate.
      if (parent == null) return;
      Trace("T1 ");
      // The node takes over the parent's neighbors, parent link and ordering before the parent is
      // removed.
      ReplaceNode(parent, node); // remove parent node
      RemoveNode(parent);
      // This repeats while the new parent has only this child, so a whole single-child path
      // collapses.
      if (node.GetParent() != null &&
          node.GetParent().GetNumberOfChildren() == 1)
        TransformSingleChild(node);
    }

    /// <summary>
    /// Eliminates a (free) gray node with a gray chain between black corner and
    /// other corner by merging the gray chain with the parent node.
    /// </summary>
    ///
    /// <param name="node">the gray (free) node holding the gray chain</param>
    /// <param name="blackcorner">the black corner of the gray chain</param>
    /// <param name="othercorner">the "white" corner of the gray chain</param> 
    private void TransformSubchain(HRPNode node, HRPNode blackcorner,
      HRPNode othercorner) {
      Trace("T2 ");
      // Both sides are read before RemoveNode disposes the node.
      HRPNode nb         = node.GetLeftNeighbor();
      HRPNode ob         = node.GetRightNeighbor();
      // The chain members are lifted to the node's parent, replacing the node.
      SetParentOfChain(blackcorner, node.GetParent());
      int     idx        = node.GetIndexOfBlackSideNeighbor();
      HRPNode outerknobb = node.GetNeighbor(idx);
      HRPNode outerknobo = node.GetNeighbor(1-idx);
      // The chain ends inherit the node's outer neighbors. The black corner is attached on the
      // node's black side and the other corner on the opposite side.
      if (outerknobb != null) {
        blackcorner.ReplaceNeighbor(null, outerknobb);
        outerknobb.ReplaceNeighbor(node, blackcorner);
      }
      if (outerknobo != null) {
        othercorner.ReplaceNeighbor(null, outerknobo);
        outerknobo.ReplaceNeighbor(node, othercorner);
      }
      RemoveNode(node);
      // Ordering is re-established from one surviving outer neighbor, and then at both corners.
      if (nb != null)
        nb.EnsureOrderedNeighborsIfNecessary();
      else if (ob != null)
        ob.EnsureOrderedNeighborsIfNecessary();
      blackcorner.EnsureOrderedNeighborsIfNecessary();
      othercorner.EnsureOrderedNeighborsIfNecessary();
      // Processing continues from the black corner, which now sits one level higher.
      Transform(blackcorner);
    }

    /// <summary>
    /// Moves a free black child node to the black split node of its parent.
    /// </summary>
    ///
    /// <param name="node">the black child node</param>
    private void TransformFreeBlackChild(HRPNode node) {
      HRPNode parent = node.GetParent();
      if (parent == null) return;
      HRPNode blacksplitnode = GetOrCreateBlackSplitNode(parent);
      // When the parent is its own split node, nothing moves.
      if (blacksplitnode != parent) {
        Trace("Move Black (T3,T6,T8) ");
        node.SetParent(blacksplitnode);
        // How marked-leaf counts are adjusted depends on where the split node sits: below the
        // parent, beside it, or below a new merge node.
        if (blacksplitnode.GetParent() == parent)
          blacksplitnode.UpdateMarkedInfoOnAdd(node);
        else if (blacksplitnode.GetParent() == parent.GetParent()) {
          parent.UpdateMarkedInfoOnRemove(node);
          blacksplitnode.UpdateMarkedInfoOnAdd(node);
        } else {
          blacksplitnode.GetParent().UpdateMarkedInfoOnAdd(node);
          blacksplitnode.UpdateMarkedInfoOnAdd(node);
        }
        // Once the parent has no black children left, work continues upward. A split node holding
        // only this node collapses into it, and the node then becomes the parent's split node
        // unless the parent is white.
        if (parent.GetNumberOfBlackChildren() == 0) {
          if (blacksplitnode.GetNumberOfChildren() == 1) {
            TransformSingleChild(node);
            if (parent.GetColor() != WHITE)
              parent.SetBlackSplitNode(node);
            Transform(node);
          } else
            Transform(blacksplitnode);
        }
      }
    }

    /// <summary>
    /// Eliminates a free gray node with a gray-node chain between black
    /// corner and other corner.
    /// </summary>
    ///
    /// <param name="node">the free gray node holding the chain</param>
    /// <param name="blackcorner">the black corner of the gray chain</param>
    /// <param name="othercorner">the white corner of the gray chain</param>
    private void TransformFreeGrayChain(HRPNode node, HRPNode blackcorner,
      HRPNode othercorner) {
      HRPNode parent = node.GetParent();
      if (parent == null) return;
      HRPNode blacksplitnode = GetOrCreateBlackSplitNode(parent);
      if (blacksplitnode == parent) {
        HRPNode target;
        // With a single graytone child, the parent and the node swap levels. The node takes the
        // parent's slot, and the parent hangs off the target end of the chain.
        if (parent.GetNumberOfGraytoneChildren() == 1) {
          if (parent.GetNumberOfBlackChildren() > 0) {  // case T4
            target = blackcorner;
            Trace("T4 ");
          } else {                                      // case T5
            target = othercorner;
            Trace("T5 ");
          }
          // The parent drops the node's leaves before the node absorbs the parent's count.
          // Otherwise the node's own leaves would be added back into it.
          parent.UpdateMarkedInfoOnRemove(node);
          node.UpdateMarkedInfoOnAdd(parent);
          ReplaceNode(parent, node);
          parent.SetParent(node);
          // The parent becomes the new chain end after the target. Its other side stays free.
          parent.SetNeighbor(0, target);
          parent.SetNeighbor(1, null);
          target.ReplaceNeighbor(null, parent);
          target.EnsureOrderedNeighborsIfNecessary();
          // If the node is still in a chain below an incomplete group, the extended chain is
          // lifted further, with the parent as the new corner.
          if (node.IsNeighbored() && !IsGroupComplete(node))
            if (target == blackcorner)
              TransformSubchain(node,parent,othercorner);
            else
              TransformSubchain(node,blackcorner,parent);
          else
            Transform(blackcorner);
          return;
        } else if (parent.GetGrayChainBlackCorner() == null) {
          parent.SetGrayChainBlackCorner(blackcorner);
          return;
        } else {                                        // case T7
          // The two chains are joined black end to black end, under the first chain's parent.
          Trace("T7 ");
          HRPNode oldb    = parent.GetGrayChainBlackCorner();
          HRPNode blackgp = oldb.GetParent();
          blackgp.UpdateMarkedInfoOnAdd(node);
          SetParentOfChain(blackcorner, blackgp);
          oldb.ReplaceNeighbor(null, blackcorner);
          blackcorner.ReplaceNeighbor(null, oldb);
          oldb.EnsureOrderedNeighborsIfNecessary();
          blackcorner.EnsureOrderedNeighborsIfNecessary();
          RemoveNode(node);
          if (parent.GetNumberOfWhiteChildren() == 0)
            TransformSingleChild(node);
        }
      } else if (parent.GetNumberOfGraytoneChildren() == 1) { // case T6
        Trace("T6 ");
        node.UpdateMarkedInfoOnAdd(blacksplitnode);
        blacksplitnode.SetParent(node);
        blacksplitnode.SetNeighbor(0, blackcorner);
        blackcorner.ReplaceNeighbor(null, blacksplitnode);
        blackcorner.EnsureOrderedNeighborsIfNecessary();
        // Unless the parent covers the whole group, the parent also swaps below the node at the
        // other corner.
        if (!IsGroupComplete(parent)) {             // case T5
          Trace("T5inT6 ");
          parent.UpdateMarkedInfoOnRemove(node);
          node.UpdateMarkedInfoOnAdd(parent);
          ReplaceNode(parent, node);
          parent.SetParent(node);
          parent.SetNeighbor(0, othercorner);
          parent.SetNeighbor(1, null);
          othercorner.ReplaceNeighbor(null, parent);
          othercorner.EnsureOrderedNeighborsIfNecessary();
          if (node.IsNeighbored())
            TransformSubchain(node, blacksplitnode, parent);
          else
            Transform(blacksplitnode);
          return;
        }
      } else {
        if (parent.GetGrayChainBlackCorner() == null) {
          parent.SetGrayChainBlackCorner(blackcorner);
          return;
        } else {                                      // case T8
          // The two chains are joined through the split node, giving blackcorner-split-oldb, under
          // the first chain's parent.
          Trace("T8 ");
          HRPNode oldb    = parent.GetGrayChainBlackCorner();
          HRPNode blackgp = oldb.GetParent();
          blackgp.UpdateMarkedInfoOnAdd(node);
          blackgp.UpdateMarkedInfoOnAdd(blacksplitnode);
          SetParentOfChain(blackcorner, blackgp);
          blacksplitnode.SetParent(blackgp);
          blacksplitnode.SetNeighbor(0, blackcorner);
          blacksplitnode.SetNeighbor(1, oldb);
          oldb.ReplaceNeighbor(null, blacksplitnode);
          blackcorner.ReplaceNeighbor(null, blacksplitnode);
          oldb.EnsureOrderedNeighborsIfNecessary();
          blackcorner.EnsureOrderedNeighborsIfNecessary();
          RemoveNode(node);
          if (parent.GetNumberOfWhiteChildren() == 0)
            TransformSingleChild(node);
        }
      }
    }

    /// <summary>
    /// Creates a new node and adds it to the underlying graph.
    /// </summary>
    ///
    /// <returns>the new node</returns>
    private HRPNode NewNode() {
      HRPNode node = new HRPNode(0);
      // Every created node is registered with the graph, so RemoveNode can take it out again.
      _graph.AddNode(node);
      return node;
    }

    /// <summary>
    /// Remove the specified node from the underlying graph.
    ///
    /// @param node the node to remove
    /// </summary>
    private void RemoveNode(HRPNode node) {
      _graph.RemoveNode(node);
      node.Dispose();
    }

    /// <summary>
    /// Whether a group of nodes has been processed or not.
    /// </summary>
    ///
    /// <param name="node">the node defining the group on which the decision is
    /// based on</param>
    ///
    /// <returns><c>true</c> if all leaf nodes build from the same source are
    /// contained in the group, <c>false</c>otherwise</returns>
    private bool IsGroupComplete(HRPNode node) {
      return node.GetNumberOfMarkedLeaves() == _numMarkedLeaves;
    }

    /// <summary>
    /// Sets the parent of all nodes in the neighbor chain of a node.
    /// </summary>
    ///
    /// <param name="chainNode">the node in whose neighbor chain the new parent
    /// node should be set</param>
    /// <param name="parent">the new parent node</param>
    private void SetParentOfChain(HRPNode chainNode, HRPNode parent) {
      HRPNodeIterator e = chainNode.GetNeighborChain();
      while (e.HasNext()) {
        e.Next().SetParent(parent);
      }
    }

    /// <summary>
    /// Replace one node by a new node.
    /// </summary>
    ///
    /// <param name="source">the old node</param>
    /// <param name="target">the new node</param>
    private void ReplaceNode(HRPNode source, HRPNode target) {
      // The source keeps its own links. The caller must remove the source or re-attach it.
      HRPNode nb = source.GetNeighbor(0);
      HRPNode ob = source.GetNeighbor(1);
      target.SetNeighbor(0, nb);
      target.SetNeighbor(1, ob);
      target.SetParent(source.GetParent());
      target.CopyOrdering(source);
      if (nb != null)
        nb.ReplaceNeighbor(source, target);
      if (ob != null)
        ob.ReplaceNeighbor(source, target);
    }

    /// <summary>
    /// Prints a message on the standard output stream. Does nothing in this
    /// implementation.
    ///
    /// @param msg the message to output
    /// </summary>
    private void Trace(string msg) {
    }
    #endregion

  }
}
