/*
 * Node of a hierarchy tree that also lies in chains of at most two neighbors, used for marking,
 * coloring, ordering and barycenter passes. Each node counts its children, its represented nodes
 * and its marked leaves; changes to these are pushed up the parent chain. A single _extension
 * field holds state for one pass at a time: a color, order or solve extension. The Alloc methods
 * keep whatever extension is already present, and the typed getters cast, so the field must be
 * cleared between passes. _flags packs the left-neighbor index, the ordered flag, the color and
 * the black-side index.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning
{
  using System.Collections;

  using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;
  using ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic;

  internal sealed class HRPNode : HMANode
  {
    //==========================================================
    // constructor / destructor
    //==========================================================
    internal HRPNode(int numRepresentedNodes)
    {
      _numRepresentedNodes = numRepresentedNodes;
      _numChildren = 0;
      _numMarkedLeaves = 0;
      _parent = null;
      _neighbors = null;
      _extension = null;
      _flags = (short)0;
      SetColor(HRPNode.WHITE);
    }

    /// <summary>
    /// Detaching from the parent first keeps the parent's child count and color counts consistent
    /// before the references are dropped.
    /// </summary>
    internal void Dispose()
    {
      SetParent(null);
      _extension = null;
      _neighbors = null;
    }

    //==========================================================
    // position number
    //==========================================================
    internal void SetPositionNumber(int number)
    {
      SetOrderingNumber(number);
    }

    public int GetPositionNumber()
    {
      return GetOrderingNumber();
    }

    //==========================================================
    // coloring of the nodes
    //==========================================================
    internal const int WHITE = 0;

    internal const int BLACK = 1;

    internal const int GRAY = 2;

    internal const int BLACKWHITE = 3;

    internal const int WHITEBLACK = 4;

    internal const int NOCOLOR = 5;

    /// <summary>
    /// The ordering colors reuse the color codes (BLUE as BLACK, VIOLET as GRAY, RED as
    /// BLACKWHITE), so SetColor and GetColor serve both passes; setting RED also records the
    /// black-side index.
    /// </summary>
    internal const int BLUE = 1;

    internal const int RED = 3;

    internal const int VIOLET = 2;

    internal void SetColor(int color)
    {
      // Values outside the known colors leave _flags unchanged.
      switch (color)
      {
        case BLACK:
          _flags |= (1 << 2) | (1 << 3) | (1 << 4);
          break;
        case WHITE:
          _flags &= ~(1 << 2 | 1 << 3 | 1 << 4);
          break;
        case GRAY:
          _flags = (short)((_flags & ~(1 << 2 | 1 << 3 | 1 << 4)) | (1 << 4));
          break;
        case BLACKWHITE:
          _flags = (short)((_flags & ~(1 << 2 | 1 << 3 | 1 << 4)) | (1 << 3 | 1 << 4));
          // BLACKWHITE records the left neighbor slot as the black side and WHITEBLACK records the
          // right slot.
          SetIndexOfBlackSideNeighbor(GetIndexOfLeftNeighbor());
          break;
        case WHITEBLACK:
          _flags = (short)((_flags & ~(1 << 2 | 1 << 3 | 1 << 4)) | (1 << 2 | 1 << 4));
          SetIndexOfBlackSideNeighbor(GetIndexOfRightNeighbor());
          break;
        default:
          return;
      }
    }

    internal int GetColor()
    {
      int result = _flags & (1 << 2 | 1 << 3 | 1 << 4);
      switch (result)
      {
        case (1 << 2) | (1 << 3) | (1 << 4):
          return BLACK;
        case 0:
          return WHITE;
        case (1 << 4):
          return GRAY;
        case (1 << 3) | (1 << 4):
          return BLACKWHITE;
        case (1 << 2) | (1 << 4):
          return WHITEBLACK;
        default:
          // Any other bit pattern, such as bit 2 alone, reads back as NOCOLOR.
          return NOCOLOR;
      }
    }

    //==========================================================
    // parent
    //==========================================================
    internal HRPNode GetParent()
    {
      return _parent;
    }

    /// <summary>
    /// The new parent is credited before the old one is debited, and a debit can reset the old
    /// parent to white and cascade further up.
    /// </summary>
    internal void SetParent(HRPNode newParent)
    {
      if (_parent == newParent)
      {
        return;
      }
      else
      {
        if (newParent != null)
        {
          newParent._numChildren++;
          newParent.UpdateExtensionOnAddChild(this);
        }
        if (_parent != null)
        {
          _parent._numChildren--;
          _parent.UpdateExtensionOnRemoveChild(this);
        }
        _parent = newParent;
      }
    }

    internal int GetNumberOfChildren()
    {
      return _numChildren;
    }

    //==========================================================
    // marking
    //==========================================================
    internal void Mark()
    {
      // Blackens this node and every ancestor up to the root.
      SetColor(BLACK);
      if (_parent != null)
      {
        _parent.Mark();
      }
    }

    internal void Unmark()
    {
      // Whitens every ancestor as well, regardless of other marked children below them.
      SetColor(WHITE);
      if (_parent != null)
      {
        _parent.Unmark();
      }
    }

    /// <summary>
    /// Returns the nearest black node on the path from this node to the root, or null.
    /// </summary>
    internal HRPNode GetMarkedAncestor()
    {
      if (GetColor() == BLACK)
      {
        return this;
      }
      if (_parent != null)
      {
        return _parent.GetMarkedAncestor();
      }
      return null;
    }

    //==========================================================
    // neighbours
    //==========================================================
    internal bool IsThisOrChainedNeighbor(HRPNode node)
    {
      if (node == this)
      {
        return true;
      }
      if (IsChainedNeighbor(node, this, 0))
      {
        return true;
      }
      if (IsChainedNeighbor(node, this, 1))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// At each step, index becomes the slot of b that does not point back to a, so the walk keeps
    /// going in one direction until a null end.
    /// </summary>
    private bool IsChainedNeighbor(HRPNode node, HRPNode a, int index)
    {
      for (HRPNode b = a.GetNeighbor(index); b != null; b = b.GetNeighbor(index))
      {
        if (node == b)
        {
          return true;
        }
        index = b.GetOppositeNeighborIndex(a);
        a = b;
      }
      return false;
    }

    internal int GetNeighborIndex(HRPNode node)
    {
      if (_neighbors == null)
      {
        // Without a neighbor array, both slots count as empty, so null is reported in slot 0 and
        // any other node as absent (-1).
        return node == null ? 0 : -1;
      }
      else
      {
        if (_neighbors[0] == node)
        {
          return 0;
        }
        else if (_neighbors[1] == node)
        {
          return 1;
        }
        return -1;
      }
    }

    internal int GetOppositeNeighborIndex(HRPNode node)
    {
      // Returns 0 whenever node is not in slot 0, even if it is no neighbor at all.
      if (GetNeighbor(0) == node)
      {
        return 1;
      }
      return 0;
    }

    internal HRPNode GetOppositeNeighbor(HRPNode node)
    {
      return GetNeighbor(GetOppositeNeighborIndex(node));
    }

    internal void ReplaceNeighbor(HRPNode oldNeighbor, HRPNode newNeighbor)
    {
      // oldNeighbor must be present; otherwise the index is -1 and SetNeighbor's array access
      // throws.
      int i = GetNeighborIndex(oldNeighbor);
      SetNeighbor(i, newNeighbor);
    }

    internal HRPNode GetNeighbor(int index)
    {
      if (_neighbors == null)
      {
        return null;
      }
      return _neighbors[index];
    }

    internal void SetNeighbor(int i, HRPNode node)
    {
      if (_neighbors == null)
      {
        _neighbors = new HRPNode[2];
      }
      _neighbors[i] = node;
    }

    /// <summary>
    /// Fills the first empty slot and ignores a node already present; when both slots are taken,
    /// slot 1 is overwritten.
    /// </summary>
    internal void SetNeighbor(HRPNode node)
    {
      if (_neighbors == null)
      {
        _neighbors = new HRPNode[2];
      }
      if (_neighbors[0] == node || _neighbors[1] == node)
      {
        return;
      }
      else if (_neighbors[0] == null)
      {
        _neighbors[0] = node;
      }
      else
      {
        _neighbors[1] = node;
      }
    }

    /// <summary>
    /// Bit 1 of _flags marks the neighbors as ordered and bit 0 stores the slot of the left
    /// neighbor. Example: neighbors [A, null] and a new left node B: B goes into slot 1, the low
    /// bits become 3, so B is left and A is right.
    /// </summary>
    internal void SetLeftNeighbor(HRPNode leftNode)
    {
      if (_neighbors == null)
      {
        _neighbors = new HRPNode[2];
      }
      int i;
      if (_neighbors[0] == leftNode)
      {
        i = 0;
      }
      else if (_neighbors[1] == leftNode)
      {
        i = 1;
      }
      else
      {
        i = 0;
        if (_neighbors[i] != null)
          i = 1;
        _neighbors[i] = leftNode;
      }
      _flags = (short)((_flags & ~3) | (2 | i));
      // Orientation is then pushed outward along the chain on both sides so every node agrees on
      // left and right.
      PropagateToLeft(_neighbors[i], this);
      PropagateToRight(_neighbors[1 - i], this);
    }

    internal void SetRightNeighbor(HRPNode rightNode)
    {
      if (_neighbors == null)
      {
        _neighbors = new HRPNode[2];
      }
      int i;
      if (_neighbors[0] == rightNode)
      {
        i = 0;
      }
      else if (_neighbors[1] == rightNode)
      {
        i = 1;
      }
      else
      {
        i = 0;
        if (_neighbors[i] != null)
          i = 1;
        _neighbors[i] = rightNode;
      }
      // Bit 0 is set to the other slot, since rightNode's slot is i and the left index is 1 - i.
      _flags = (short)((_flags & ~3) | (2 | (1 - i)));
      PropagateToLeft(_neighbors[1 - i], this);
      PropagateToRight(_neighbors[i], this);
    }

    internal HRPNode GetLeftNeighbor()
    {
      if (HasOrderedNeighbors())
      {
        return GetNeighbor(GetIndexOfLeftNeighbor());
      }
      return null;
    }

    internal HRPNode GetRightNeighbor()
    {
      if (HasOrderedNeighbors())
      {
        return GetNeighbor(1 - GetIndexOfLeftNeighbor());
      }
      return null;
    }

    /// <summary>
    /// On an unordered node bit 0 is 0, so the walk goes out through slot 0.
    /// </summary>
    internal HRPNode GetLeftmostOrExtremeNeighbor()
    {
      return GetExtremeNeighbor(GetIndexOfLeftNeighbor());
    }

    /// <summary>
    /// Returns the end of the chain reached through slot index, or this node when that slot is
    /// empty.
    /// </summary>
    internal HRPNode GetExtremeNeighbor(int index)
    {
      HRPNode prev = this;
      HRPNode next = GetNeighbor(index);
      while (next != null)
      {
        index = next.GetOppositeNeighborIndex(prev);
        prev = next;
        next = prev.GetNeighbor(index);
      }
      return prev;
    }

    internal bool IsNeighbored()
    {
      return (GetNeighbor(0) != null || GetNeighbor(1) != null);
    }

    internal bool HasOrderedNeighbors()
    {
      return ((_flags & (1 << 1)) != 0);
    }

    /// <summary>
    /// Copies only the two ordering bits; the neighbor slots themselves are not touched.
    /// </summary>
    internal void CopyOrdering(HRPNode source)
    {
      int a = source._flags & (1 << 0 | 1 << 1);
      _flags = (short)((_flags & ~3) | a);
    }

    private int GetIndexOfLeftNeighbor()
    {
      return _flags & (1 << 0);
    }

    private int GetIndexOfRightNeighbor()
    {
      return 1 - (_flags & (1 << 0));
    }

    internal void EnsureOrderedNeighborsIfNecessary()
    {
      if (HasOrderedNeighbors())
      {
        PropagateToLeft(GetLeftNeighbor(), this);
        PropagateToRight(GetRightNeighbor(), this);
      }
    }

    /// <summary>
    /// Each node to the left gets, as its left index, the slot not pointing at the node to its
    /// right; the walk stops at the first node already oriented that way, so only changed nodes
    /// plus one are visited.
    /// </summary>
    private static void PropagateToLeft(HRPNode leftNode, HRPNode rightNode)
    {
      while (leftNode != null)
      {
        int i = leftNode.GetOppositeNeighborIndex(rightNode);
        if (leftNode.HasOrderedNeighbors() && leftNode.GetIndexOfLeftNeighbor() == i)
        {
          return;
        }
        leftNode._flags = (short)((leftNode._flags & ~3) | (2 | i));
        rightNode = leftNode;
        leftNode = leftNode.GetNeighbor(i);
      }
    }

    /// <summary>
    /// Each node to the right gets, as its left index, the slot pointing back at leftNode, and the
    /// walk moves on through the other slot.
    /// </summary>
    private static void PropagateToRight(HRPNode rightNode, HRPNode leftNode)
    {
      while (rightNode != null)
      {
        int i = rightNode.GetNeighborIndex(leftNode);
        if (rightNode.HasOrderedNeighbors() && rightNode.GetIndexOfLeftNeighbor() == i)
        {
          return;
        }
        rightNode._flags = (short)((rightNode._flags & ~3) | (2 | i));
        leftNode = rightNode;
        rightNode = rightNode.GetNeighbor(1 - i);
      }
    }

    internal HRPNodeIterator GetNeighborChain()
    {
      return new AnonClass_1(this);
    }

    private class AnonClass_1 : HRPNodeIterator
    {
      internal AnonClass_1(HRPNode input__outerThis)
      {
        __outerThis = input__outerThis;
        next = __outerThis;
        // When the start node has an empty slot, prev is null and Next leaves through the filled
        // slot, covering the whole chain; a node with both slots filled starts with prev as its
        // left neighbor, so iteration runs rightward only.
        prev = (__outerThis.GetNeighborIndex(null) != -1) ? null : __outerThis.GetNeighbor(__outerThis.GetIndexOfLeftNeighbor());
      }

      public void Init(HTBaseNode node)
      {
        next = (HRPNode)node;
        if (next == null)
        {
          prev = null;
        }
        else
        {
          prev = (next.GetNeighborIndex(null) != -1) ? null : next.GetNeighbor(next.GetIndexOfLeftNeighbor());
        }
      }

      public bool HasNext()
      {
        return (next != null);
      }

      public bool HasPrev()
      {
        return (prev != null);
      }

      /// <summary>
      /// Leaves next through the slot that does not lead back to prev, returning the node just
      /// passed.
      /// </summary>
      public HRPNode Next()
      {
        int i;
        i = next.GetOppositeNeighborIndex(prev);
        prev = next;
        next = next.GetNeighbor(i);
        return prev;
      }

      public HRPNode Prev()
      {
        int i;
        i = prev.GetOppositeNeighborIndex(next);
        next = prev;
        prev = prev.GetNeighbor(i);
        return next;
      }

      private HRPNode __outerThis;

      internal HRPNode next;

      internal HRPNode prev;
    }

    //==========================================================
    // mark information
    //==========================================================
    internal int GetNumberOfRepresentedNodes()
    {
      return _numRepresentedNodes;
    }

    internal int GetNumberOfMarkedLeaves()
    {
      return _numMarkedLeaves;
    }

    /// <summary>
    /// SetParent does not call this; the caller keeps these totals in step with parent changes.
    /// </summary>
    internal void UpdateMarkedInfoOnAdd(HRPNode child)
    {
      _numRepresentedNodes += child._numRepresentedNodes;
      _numMarkedLeaves += child._numMarkedLeaves;
    }

    internal void UpdateMarkedInfoOnRemove(HRPNode child)
    {
      _numRepresentedNodes -= child._numRepresentedNodes;
      _numMarkedLeaves -= child._numMarkedLeaves;
    }

    /// <summary>
    /// Every node from here to the root counts one more marked leaf and gets a color extension; a
    /// node whose marked leaves equal its represented nodes turns black. Example: a parent
    /// representing 3 nodes turns black on its third marked leaf.
    /// </summary>
    internal void MarkForColoring()
    {
      for (HRPNode current = this; current != null; current = current.GetParent())
      {
        current._numMarkedLeaves++;
        if (current._numMarkedLeaves == current._numRepresentedNodes)
        {
          current.SetColor(HRPNode.BLACK);
        }
        current.AllocColorExtension();
      }
    }

    internal void UnmarkForColoring()
    {
      for (HRPNode current = this; current != null; current = current.GetParent())
      {
        // Stops at the first ancestor already white, extension-free and with no marked leaves,
        // treating everything above it as clean.
        if (current.GetColor() == HRPNode.WHITE && current._extension == null && current._numMarkedLeaves == 0)
        {
          return;
        }
        else
        {
          current._extension = null;
          current._numMarkedLeaves = 0;
          current.SetColor(HRPNode.WHITE);
        }
      }
    }

    internal void AllocColorExtension()
    {
      if (_extension == null)
      {
        _extension = new HRPColorExtension();
      }
    }

    private HRPColorExtension GetColorExtension()
    {
      return (HRPColorExtension)_extension;
    }

    internal int GetNumberOfBlackChildren()
    {
      HRPColorExtension colorExtension = GetColorExtension();
      return (colorExtension != null) ? colorExtension._numBlackChildren : 0;
    }

    /// <summary>
    /// A white node counts all children as white; otherwise the colored counts are subtracted.
    /// Example: 5 children with 2 black and 1 gray leave 2 white.
    /// </summary>
    internal int GetNumberOfWhiteChildren()
    {
      if (GetColor() == HRPNode.WHITE)
      {
        return _numChildren;
      }
      HRPColorExtension colorExtension = GetColorExtension();
      if (colorExtension != null)
      {
        return _numChildren - (colorExtension._numBlackChildren + colorExtension._numGrayChildren + colorExtension._numBlackWhiteChildren + colorExtension._numWhiteBlackChildren);
      }
      else
      {
        return 0;
      }
    }

    internal int GetNumberOfGraytoneChildren()
    {
      HRPColorExtension colorExtension = GetColorExtension();
      if (colorExtension != null)
      {
        return colorExtension._numGrayChildren + colorExtension._numBlackWhiteChildren + colorExtension._numWhiteBlackChildren;
      }
      else
      {
        return 0;
      }
    }

    /// <summary>
    /// Requires a color extension on this node.
    /// </summary>
    internal void UpdateColorInfoFromChild(HRPNode child)
    {
      GetColorExtension()._numColorContributingMarkedLeaves += child.GetNumberOfColorContributingMarkedLeaves();
      UpdateColorCountOnAddChild(child.GetColor());
    }

    private void UpdateExtensionOnAddChild(HRPNode child)
    {
      if (_extension != null && _extension is HRPColorExtension)
      {
        UpdateColorCountOnAddChild(child.GetColor());
      }
    }

    private void UpdateExtensionOnRemoveChild(HRPNode child)
    {
      if (_extension != null && _extension is HRPColorExtension)
      {
        UpdateColorCountOnRemoveChild(child.GetColor());
      }
      int thiscolor = GetColor();
      // A graytoned node left with no black or graytone children falls back to white; it is
      // removed from its parent's counts under the old color and re-added as white, so the
      // parent's counters stay right.
      if (thiscolor != HRPNode.BLACK && thiscolor != HRPNode.WHITE && GetNumberOfGraytoneChildren() == 0 && GetNumberOfBlackChildren() == 0)
      {
        HRPNode parent = GetParent();
        if (parent != null)
        {
          parent.UpdateExtensionOnRemoveChild(this);
        }
        _extension = null;
        SetColor(HRPNode.WHITE);
        if (parent != null)
        {
          parent.UpdateExtensionOnAddChild(this);
        }
      }
    }

    private void UpdateColorCountOnAddChild(int childcolor)
    {
      HRPColorExtension colorExtension = GetColorExtension();
      // White and other colors are not counted; white children are derived by subtraction.
      switch (childcolor)
      {
        case HRPNode.BLACK:
          colorExtension._numBlackChildren++;
          break;
        case HRPNode.GRAY:
          colorExtension._numGrayChildren++;
          break;
        case HRPNode.BLACKWHITE:
          colorExtension._numBlackWhiteChildren++;
          break;
        case HRPNode.WHITEBLACK:
          colorExtension._numWhiteBlackChildren++;
          break;
      }
    }

    private void UpdateColorCountOnRemoveChild(int childcolor)
    {
      HRPColorExtension colorExtension = GetColorExtension();
      switch (childcolor)
      {
        case HRPNode.BLACK:
          colorExtension._numBlackChildren--;
          break;
        case HRPNode.GRAY:
          colorExtension._numGrayChildren--;
          break;
        case HRPNode.BLACKWHITE:
          colorExtension._numBlackWhiteChildren--;
          break;
        case HRPNode.WHITEBLACK:
          colorExtension._numWhiteBlackChildren--;
          break;
      }
    }

    internal int GetNumberOfColorContributingMarkedLeaves()
    {
      // A black leaf contributes all the nodes it represents.
      if (_numChildren == 0 && GetColor() == HRPNode.BLACK)
      {
        return _numRepresentedNodes;
      }
      HRPColorExtension colorExtension = GetColorExtension();
      if (colorExtension == null)
      {
        return 0;
      }
      else
      {
        return colorExtension._numColorContributingMarkedLeaves;
      }
    }

    internal bool IsCompletelyColored()
    {
      HRPColorExtension colorExtension = GetColorExtension();
      if (colorExtension == null)
      {
        return true;
      }
      else
      {
        return (colorExtension._numColorContributingMarkedLeaves == _numMarkedLeaves);
      }
    }

    /// <summary>
    /// Returns false when no consistent color exists. With no graytone children the node becomes
    /// gray, and with one it takes that child's kind. With two it becomes gray only if this subtree
    /// holds every marked leaf. Two or more of one mixed kind, or three graytone children in all,
    /// fail.
    /// </summary>
    internal bool CalcFinalColor(int numAllMarkedLeaves)
    {
      if (GetColor() == HRPNode.BLACK)
      {
        return true;
      }
      HRPColorExtension colorExtension = GetColorExtension();
      if (colorExtension != null)
      {
        int numGraytoned = colorExtension._numGrayChildren;
        int numBlackWhite = colorExtension._numBlackWhiteChildren;
        int numWhiteBlack = colorExtension._numWhiteBlackChildren;
        if (numBlackWhite >= 2)
        {
          return false;
        }
        if (numWhiteBlack >= 2)
        {
          return false;
        }
        switch (numGraytoned + numBlackWhite + numWhiteBlack)
        {
          case 0:
            SetColor(HRPNode.GRAY);
            return true;
          case 1:
            if (numBlackWhite == 1)
            {
              SetColor(HRPNode.BLACKWHITE);
            }
            else if (numWhiteBlack == 1)
            {
              SetColor(HRPNode.WHITEBLACK);
            }
            else
            {
              SetColor(HRPNode.GRAY);
            }
            return true;
          case 2:
            if (numAllMarkedLeaves == _numMarkedLeaves)
            {
              SetColor(HRPNode.GRAY);
              return true;
            }
            else
            {
              return false;
            }

          default:
            return false;
        }
      }
      else
      {
        // Without a color extension the node counts as fine and its color is left as it is.
        return true;
      }
    }

    //==========================================================
    // ordering
    //==========================================================
    private void AllocOrderExtension()
    {
      if (_extension == null)
      {
        _extension = new HRPOrderExtension();
      }
    }

    private HRPOrderExtension GetOrderExtension()
    {
      return (HRPOrderExtension)_extension;
    }

    /// <summary>
    /// A white node takes orderingColor and tells its parent it is a newly colored child; a node
    /// already carrying another color becomes VIOLET and passes violet up without counting as new.
    /// Example: P, when white, gets (BLUE, true), counts 1 and turns blue; then (RED, true) counts
    /// 2 and turns P violet.
    /// </summary>
    internal void MarkForOrdering(int orderingColor, bool newColoredChild)
    {
      if (GetColor() == orderingColor)
      {
        return;
      }
      AllocOrderExtension();
      if (newColoredChild)
      {
        GetOrderExtension()._numOrderingChildren++;
      }
      if (GetColor() == WHITE)
      {
        newColoredChild = true;
      }
      else
      {
        newColoredChild = false;
        orderingColor = HRPNode.VIOLET;
      }
      SetColor(orderingColor);
      HRPNode parent = GetParent();
      if (parent != null)
      {
        parent.MarkForOrdering(orderingColor, newColoredChild);
      }
    }

    internal void UnmarkForOrdering()
    {
      _extension = null;
      SetColor(HRPNode.WHITE);
    }

    internal int GetNumberOfOrderingChildren()
    {
      HRPOrderExtension orderExtension = GetOrderExtension();
      if (orderExtension == null)
      {
        return 0;
      }
      return orderExtension._blueChildren.Count + orderExtension._redChildren.Count + orderExtension._violetChildren.Count;
    }

    /// <summary>
    /// Files the child by its ordering color; once the lists hold as many children as were counted,
    /// this node reports itself to its parent.
    /// </summary>
    internal void UpdateOrderingInfoFromChild(HRPNode child)
    {
      HRPOrderExtension orderExtension = GetOrderExtension();
      if (orderExtension == null)
      {
        return;
      }
      switch (child.GetColor())
      {
        case BLUE:
          orderExtension._blueChildren.Add(child);
          break;
        case RED:
          orderExtension._redChildren.Add(child);
          break;
        case VIOLET:
          orderExtension._violetChildren.Add(child);
          break;
      }
      if (GetNumberOfOrderingChildren() == orderExtension._numOrderingChildren)
      {
        HRPNode parent = GetParent();
        if (parent != null)
        {
          parent.UpdateOrderingInfoFromChild(this);
        }
      }
    }

    /// <summary>
    /// These list getters require an order extension on this node.
    /// </summary>
    internal ArrayList GetBlueChildren()
    {
      HRPOrderExtension orderExtension = GetOrderExtension();
      return orderExtension._blueChildren;
    }

    internal ArrayList GetRedChildren()
    {
      HRPOrderExtension orderExtension = GetOrderExtension();
      return orderExtension._redChildren;
    }

    internal ArrayList GetVioletChildren()
    {
      HRPOrderExtension orderExtension = GetOrderExtension();
      return orderExtension._violetChildren;
    }

    //==========================================================
    // barycenter
    //==========================================================
    private void AllocSolveExtension()
    {
      if (_extension == null)
      {
        _extension = new HRPSolveExtension();
      }
    }

    private HRPSolveExtension GetSolveExtension()
    {
      return (HRPSolveExtension)_extension;
    }

    /// <summary>
    /// Must run on every node of a subtree before barycenters are reported, because the sums and
    /// the reported-child count accumulate from zero.
    /// </summary>
    internal void Init()
    {
      AllocSolveExtension();
      HRPSolveExtension solveExtension = GetSolveExtension();
      solveExtension._numSolvingChildren = 0;
      solveExtension._baryCenterNumerator = 0.0f;
      solveExtension._baryCenterDenomiator = 0.0f;
      solveExtension._nextSiblingInOrder = null;
      solveExtension._firstChildInOrder = null;
      solveExtension._lastChildInOrder = null;
    }

    public void SetBarycenter(float numerator, float denomiator)
    {
      HRPSolveExtension solveExtension = GetSolveExtension();
      solveExtension._baryCenterNumerator = numerator;
      solveExtension._baryCenterDenomiator = denomiator;
      if (_parent != null)
      {
        _parent.UpdateBarycenterFromChild(this);
      }
    }

    /// <summary>
    /// Once every child has reported, the summed weights go to the parent. Example: children (6, 2)
    /// and (4, 2) give the parent 10/4 = 2.5.
    /// </summary>
    private void UpdateBarycenterFromChild(HRPNode child)
    {
      HRPSolveExtension childSolveExtension = child.GetSolveExtension();
      float num = childSolveExtension._baryCenterNumerator;
      float denom = childSolveExtension._baryCenterDenomiator;
      HRPSolveExtension solveExtension = GetSolveExtension();
      solveExtension._baryCenterNumerator += num;
      solveExtension._baryCenterDenomiator += denom;
      solveExtension._numSolvingChildren++;
      if (GetNumberOfChildren() == solveExtension._numSolvingChildren)
      {
        HRPNode parent = GetParent();
        if (parent != null)
        {
          parent.UpdateBarycenterFromChild(this);
        }
      }
    }

    internal float GetBaryCenter()
    {
      HRPSolveExtension solveExtension = GetSolveExtension();
      // A zero denominator yields a barycenter of 0 rather than a division.
      if (solveExtension._baryCenterDenomiator == 0)
      {
        return 0;
      }
      return (solveExtension._baryCenterNumerator / solveExtension._baryCenterDenomiator);
    }

    /// <summary>
    /// Builds a singly linked list through the children's next-sibling fields; the appended child's
    /// own link is not reset here, which Init does.
    /// </summary>
    internal void AppendToOrder(HRPNode child)
    {
      HRPSolveExtension thisSE = GetSolveExtension();
      if (thisSE._firstChildInOrder == null)
      {
        thisSE._firstChildInOrder = child;
      }
      else
      {
        HRPNode lastChild = thisSE._lastChildInOrder;
        lastChild.GetSolveExtension()._nextSiblingInOrder = child;
      }
      thisSE._lastChildInOrder = child;
    }

    internal HRPNode GetFirstChildInOrder()
    {
      HRPSolveExtension solveExtension = GetSolveExtension();
      return solveExtension._firstChildInOrder;
    }

    internal HRPNode GetSiblingInOrder()
    {
      HRPSolveExtension solveExtension = GetSolveExtension();
      return solveExtension._nextSiblingInOrder;
    }

    //==========================================================
    // for tree construction
    //==========================================================
    internal int GetIndexOfBlackSideNeighbor()
    {
      return (_flags & (1 << 5)) >> 5;
    }

    internal void SetIndexOfBlackSideNeighbor(int i)
    {
      // i must be 0 or 1; larger values would spill into higher bits of _flags.
      _flags = (short)((_flags & ~(1 << 5)) | i << 5);
    }

    internal HRPNode GetBlackSplitNode()
    {
      // The black split node and gray chain corner require a color extension on this node.
      return GetColorExtension()._blackSplitNode;
    }

    internal void SetBlackSplitNode(HRPNode blackSplitNode)
    {
      GetColorExtension()._blackSplitNode = blackSplitNode;
    }

    internal HRPNode GetGrayChainBlackCorner()
    {
      return GetColorExtension()._grayChainBlackCorner;
    }

    internal void SetGrayChainBlackCorner(HRPNode blackcorner)
    {
      GetColorExtension()._grayChainBlackCorner = blackcorner;
    }

    //==========================================================
    // next nodes by makeAcyclic
    //==========================================================
    internal HMAEdgeIterator GetOutEdges()
    {
      // Iterates the outgoing edges of this node's adjacency list.
      return new HRPOutEdgeIterator(this);
    }

    //==========================================================
    // fields
    //==========================================================
    private int _numRepresentedNodes;

    private int _numChildren;

    private HRPNode _parent;

    private HRPNode[] _neighbors;

    private int _numMarkedLeaves;

    /// <summary>
    /// Holds an HRPColorExtension, HRPOrderExtension, HRPSolveExtension or null, one pass at a
    /// time.
    /// </summary>
    private object _extension;

    /// <summary>
    /// Bit 0 is the left-neighbor slot, bit 1 the ordered flag, bits 2 to 4 the color and bit 5 the
    /// black-side slot.
    /// </summary>
    private short _flags;
  }
}
