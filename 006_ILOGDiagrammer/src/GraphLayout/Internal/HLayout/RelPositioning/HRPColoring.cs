using System.Collections;
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning {

  /// <summary>
  /// Implements the modified HVTPP algorithm.
  /// </summary>
  internal sealed class HRPColoring {
    private const int BLACK = 1;
    private const int WHITE = 0;
    private const int GRAY = 2;
    private const int BLACKWHITE = 3;
    private const int WHITEBLACK = 4;
    /// <summary>
    /// NOCOLOR signals a contradiction. The two GRAY_EXPECT states exist only inside
    /// GetNeighborChainColor and are never returned.
    /// </summary>
    private const int NOCOLOR = 5;
    private const int GRAY_EXPECT_WHITE = 100;
    private const int GRAY_EXPECT_BLACK = 101;

    internal HRPGraph _graph;
    internal int _numMarkedLeaves;
    /// <summary>
    /// Creates a new instance of the coloring implementation for the specified
    /// graph.
    /// </summary>
    ///
    /// <param name="graph">the graph to operate on</param>
    internal HRPColoring(HRPGraph graph) {
      Init(graph);
    }

    /// <summary>
    /// Initializes the instance of the coloring implementation for the
    /// specified graph.
    /// </summary>
    ///
    /// <param name="graph">the graph to operate on</param>
    public void Init(HRPGraph graph) {
      _graph = graph;
      _numMarkedLeaves = 0;
    }

    /// <summary>
    /// Calculates the coloring for a set of leaf nodes.
    /// </summary>
    ///
    /// <param name="nodes">a collection of nodes to operate coloring on</param>
    ///
    /// <returns><c>true</c> if calculation succeeded, <c>false</c>
    /// otherwise</returns>
    public bool Run(System.Collections.ArrayList nodes) {
      bool success = true;

      // A group of zero or one node cannot contradict itself, and nothing is marked for it.
      if (nodes.Count <= 1) return success;
      _numMarkedLeaves = nodes.Count;
      // All leaves are marked before any coloring, because propagation compares marked-leaf counts
      // against the whole group.
      IJavaStyleEnumerator e = TranslateUtil.Collection2JavaStyleEnum(nodes);
      while (e.HasMoreElements()) {
        HRPNode n = (HRPNode)e.NextElement();
        n.MarkForColoring();
      }
      e = TranslateUtil.Collection2JavaStyleEnum(nodes);
      // Coloring stops at the first contradiction.
      while (success && e.HasMoreElements())
        success = this.Color((HRPNode)e.NextElement());
      // Marks are removed only on failure. On success they stay for HRPTransform.Run, which
      // removes them.
      if (!success) {
        e = TranslateUtil.Collection2JavaStyleEnum(nodes);
        while (e.HasMoreElements()) {
          HRPNode n = (HRPNode)e.NextElement();
          n.UnmarkForColoring();
        }
      }
      return success;
    }

    #region private methods
    /// <summary>
    /// Calculates the coloring for one node.
    /// </summary>
    ///
    /// <remarks>
    /// If a node has got a color it will be processed completely (subtree).
    /// Else the coloring engine
    /// determines the node's own color and propagates the color
    /// upwards(subgraph) to its parent.
    /// </remarks>
    ///
    /// <param name="node">the node to operate coloring on</param>
    ///
    /// <returns><c>true</c> if calculation succeeded, <c>false</c>
    /// otherwise</returns>
    private bool Color(HRPNode node) {
      // A false result here means the node's leaf counts contradict each other.
      if (!node.CalcFinalColor(this._numMarkedLeaves)) return false;
      return this.PropagateColor(node);
    }

    /// <summary>
    /// Tries upwards propagation of color while the parent can
    /// determine the final color.
    /// </summary>
    ///
    /// <param name="node">the node to operate coloring on</param>
    ///
    /// <returns><c>true</c> if calculation succeeded, <c>false</c>
    /// otherwise</returns>
    private bool PropagateColor(HRPNode node) {
      // Propagation stops at the node covering the whole group, so nothing above it is colored.
      if (this.IsGroupComplete(node)) return true;
      HRPNode parent = node.GetParent();
      if (parent == null) return true;
      parent.UpdateColorInfoFromChild(node);
      // The parent is colored only once all of its children have reported a color.
      if (parent.IsCompletelyColored()) {
        // Children in a chain decide the parent's color by their order. Otherwise the parent's own
        // leaf counts decide it.
        if (node.IsNeighbored()) {
          int nodeColor = this.GetNeighborChainColor(node);
          if(nodeColor == NOCOLOR)
	          return false;
          parent.SetColor(nodeColor);
          return this.PropagateColor(parent);
        }
        return this.Color(parent);
      }
      return true;
    }

    /// <summary>
    /// Determines the color of a node with neighbored siblings from their
    /// child colors.
    /// </summary>
    ///
    /// <param name="node">a neighbored node to operate coloring on</param>
    ///
    /// <returns>color; NOCOLOR if sibling colors produce a contradiction</returns>
    private int GetNeighborChainColor(HRPNode node) {
      // The walk starts at one end of the chain, and n accumulates marked leaves along it. For
      // example, black, black, gray, white gives BLACKWHITE when ordered and GRAY when unordered.
      node = node.GetLeftmostOrExtremeNeighbor();
      HRPNode last = null;
      int lastdirection = 0;
      int direction = node.GetNeighborIndex(null);
      bool ordered = node.HasOrderedNeighbors();
      int blackness = NOCOLOR;
      int curcolor;
      int n = 0;
      while (node != null) {
        curcolor = node.GetColor();
        n += node.GetNumberOfMarkedLeaves();
        // This is the side facing back to the previous node. The next step leaves through the
        // opposite side.
        direction = node.GetNeighborIndex(last);
        switch (blackness) {
          case NOCOLOR:
            blackness = curcolor;
            break;
          case BLACK:
            switch (curcolor) {
              case BLACK:
                break;
              case GRAY:
                // After black, a gray node's black side faces the node just visited.
                node.SetIndexOfBlackSideNeighbor(direction);
                blackness = ordered ? BLACKWHITE : GRAY_EXPECT_WHITE;
                break;
              case WHITE:
                blackness = ordered ? BLACKWHITE : GRAY_EXPECT_WHITE;
                break;
              case BLACKWHITE:
                blackness = BLACKWHITE;
                break;
              default:
                return NOCOLOR;
            }
            break;
          case WHITE:
            switch (curcolor) {
              case WHITE:
                break;
              case GRAY:
                // After white, a gray node's black side faces away from the node just visited.
                node.SetIndexOfBlackSideNeighbor(1 - direction);
                blackness = ordered ? WHITEBLACK : GRAY_EXPECT_BLACK;
                break;
              case BLACK:
                blackness = ordered ? WHITEBLACK : GRAY_EXPECT_BLACK;
                break;
              case WHITEBLACK:
                blackness = WHITEBLACK;
                break;
              default:
                return NOCOLOR;
            }
            break;
          case GRAY:
            switch (curcolor) {
              case BLACK:
                // A gray followed by black has its black side facing forward.
                last.SetIndexOfBlackSideNeighbor(lastdirection);
                blackness = ordered ? WHITEBLACK : GRAY_EXPECT_BLACK;
                break;
              case WHITE:
                last.SetIndexOfBlackSideNeighbor(1 - lastdirection);
                blackness = ordered ? BLACKWHITE : GRAY_EXPECT_WHITE;
                break;
              case GRAY:
              case BLACKWHITE:
                // Such a sequence is only valid if all marked leaves of the
                // group are already contained in the chain.
                if (n == _numMarkedLeaves) {
                  last.SetIndexOfBlackSideNeighbor(lastdirection);
                  node.SetIndexOfBlackSideNeighbor(direction);
                  return GRAY;
                }
                return NOCOLOR;
              default:
                return NOCOLOR;
            }
            break;
          case WHITEBLACK:
          case GRAY_EXPECT_BLACK:
            switch (curcolor) {
              case BLACK:
                blackness = ordered ? WHITEBLACK : GRAY_EXPECT_BLACK;
                break;
              case WHITE:
              case GRAY:
              case BLACKWHITE:
                // Such a sequence is only valid if all marked leaves of the
                // group are already contained in the chain.
                if (n == _numMarkedLeaves) {
                  node.SetIndexOfBlackSideNeighbor(direction);
                  return GRAY;
                }
                return NOCOLOR;
              default:
                return NOCOLOR;
            }
            break;
          case BLACKWHITE:
          case GRAY_EXPECT_WHITE:
            // After a black-to-white transition, only white may follow.
            switch (curcolor) {
              case WHITE:
                blackness = ordered ? BLACKWHITE : GRAY_EXPECT_WHITE;
                break;
              default:
                return NOCOLOR;
            }
            break;
          default:
            return NOCOLOR;
        }
        last = node;
        lastdirection = 1 - direction;
        node = node.GetNeighbor(lastdirection);
      }
      // An unordered chain with both colors is reported as plain GRAY.
      if (blackness == GRAY_EXPECT_WHITE ||
          blackness == GRAY_EXPECT_BLACK)
        return GRAY;
      return blackness;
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
      return node.GetNumberOfMarkedLeaves() == this._numMarkedLeaves;
    }    
    #endregion

  }
}
