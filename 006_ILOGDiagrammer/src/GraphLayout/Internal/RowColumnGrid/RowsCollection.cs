/*
 * Lays nodes out in horizontal rows stacked downward from the graph's position. Each row sits one
 * VGap below the tallest node of the row above, and is laid out from the left edge, or from the
 * right edge of the available width when reversed. FillWithNodes consumes a list of floating nodes
 * in order: in incremental mode it first tops up existing rows, then it appends new rows. Update
 * either prunes and relays the existing rows or clears them. ProcessFixedNodes pulls out nodes
 * that touch fixed nodes and re-adds them below the fixed nodes' bounding box.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.RowColumnGrid
{
    using System;
    using System.Collections;

    internal sealed class RowsCollection
    {
        /// <summary>
        /// Rows in top-to-bottom order.
        /// </summary>
        private ArrayList _vectRows = new ArrayList(50);

        internal RowsCollection()
        {
        }

        internal int GetRowsCount()
        {
            if (_vectRows != null)
                return _vectRows.Count;
            else
                return 0;
        }

        internal Row GetRow(int rowIndex)
        {
            return (Row)_vectRows[rowIndex];
        }

        /// <summary>
        /// The widest total width over all rows, or 0 when there are none.
        /// </summary>
        internal float GetMaxTotalWidth()
        {
            var dMaxTotalWidth = 0f;
            var countRow = this.GetRowsCount();
            for (int rowIndex = 0; rowIndex < countRow; rowIndex++)
            {
                var row = (Row)_vectRows[rowIndex];
                dMaxTotalWidth = Math.Max(dMaxTotalWidth, row.GetTotalWidth());
            }
            return dMaxTotalWidth;
        }

        /// <summary>
        /// Floating nodes are consumed by position. oldNumOfFNodes counts how many have been
        /// placed; each Row.FillWithNodes call starts taking nodes at that count and returns the
        /// new count.
        /// </summary>
        internal void FillWithNodes(ArrayList floatingNodes, GraphOnRowsOrColumns graph, bool redraw)
        {
            var dHGap = graph.GetHGap();
            var dVGap = graph.GetVGap();
            var globAlign = graph.GetGlobalVerticalAlignment();
            var availableWidth = graph.GetAvailableWidthOnRow();
            var bIncr = graph.IsIncrementalMode();

            var dLeftX = graph.GetPositionX();
            var dRightX = dLeftX + availableWidth;
            var dPosY = graph.GetPositionY();

            var oldNumOfFNodes = 0;
            // In incremental mode each existing row may take more nodes. From the first row that
            // gained nodes, that row and every later row are laid out again, because their content
            // or Y may have changed. An empty row also forces relayout of the rows after it,
            // because it adds no height.
            if (bIncr)
            {
                var nRows = _vectRows.Count;
                var bPlacedNewNodeInLastUpdatedRow = false;
                for (int nRow = 0; nRow < nRows; nRow++)
                {
                    var row = (Row)_vectRows[nRow];
                    if (!graph.MayContinue())
                        return;
                    var prevNumOfFNodes = oldNumOfFNodes;
                    oldNumOfFNodes = row.FillWithNodes(floatingNodes, graph, oldNumOfFNodes, dHGap, availableWidth, redraw);
                    if (prevNumOfFNodes != oldNumOfFNodes)
                    {
                        bPlacedNewNodeInLastUpdatedRow = true;
                    }
                    if (bPlacedNewNodeInLastUpdatedRow)
                    {
                        var bReverse = this.IsReversedOrder(graph, row, nRow, availableWidth);
                        if (bReverse)
                        {
                            row.Layout(graph, dRightX, dPosY, dHGap, globAlign, bReverse, redraw);
                        }
                        else
                        {
                            row.Layout(graph, dLeftX, dPosY, dHGap, globAlign, bReverse, redraw);
                        }
                    }
                    if (row.Size() > 0)
                    {
                        // Example: starting at Y 0 with VGap 10, rows 30 and 40 high put the next
                        // row at Y 40 and the one after at Y 90.
                        dPosY += row.GetMaxHeight() + dVGap;
                    }
                    else
                    {
                        bPlacedNewNodeInLastUpdatedRow = true;
                    }
                }
            }

            Row newRow;

            var nUnplacedFloatingNodes = floatingNodes.Count;
            // The index of the last existing row, so new rows continue the row numbering passed to
            // the reversal check.
            var nRows2 = _vectRows.Count - 1;
            // A new row is kept only if it took at least one node. The loop runs until every
            // floating node is placed, or returns when MayContinue is false.
            while (oldNumOfFNodes < nUnplacedFloatingNodes)
            {
                newRow = new Row();
                if (!graph.MayContinue())
                    return;
                var prevNumOfFNodes = oldNumOfFNodes;
                oldNumOfFNodes = newRow.FillWithNodes(floatingNodes, graph, oldNumOfFNodes, dHGap, availableWidth, redraw);
                if (prevNumOfFNodes != oldNumOfFNodes)
                {
                    nRows2++;
                    var bReverse = this.IsReversedOrder(graph, newRow, nRows2, availableWidth);
                    // A reversed row is laid out starting from the right edge of the available
                    // width.
                    if (bReverse)
                    {
                        newRow.Layout(graph, dRightX, dPosY, dHGap, globAlign, bReverse, redraw);
                    }
                    else
                    {
                        newRow.Layout(graph, dLeftX, dPosY, dHGap, globAlign, bReverse, redraw);
                    }
                    _vectRows.Add(newRow);
                    dPosY += newRow.GetMaxHeight() + dVGap;
                }
            }
        }

        /// <summary>
        /// Non-incremental mode discards every row, so the next fill starts from an empty layout.
        /// </summary>
        internal void Update(GraphOnRowsOrColumns graph, bool redraw)
        {
            if (graph.IsIncrementalMode())
                this.UpdateIncremental(graph, redraw);
            else
                this.Reinitialize();
        }

        void Reinitialize()
        {
            _vectRows.Clear();
        }

        /// <summary>
        /// Rebuilds each row in place from its own nodes and lays it out again at the running Y. It
        /// drops entries the model no longer reports as nodes, and fixed nodes that are to be
        /// preserved.
        /// </summary>
        void UpdateIncremental(GraphOnRowsOrColumns graph, bool redraw)
        {
            var hgap = graph.GetHGap();
            var vgap = graph.GetVGap();
            var globAlign = graph.GetGlobalVerticalAlignment();
            var availableWidth = graph.GetAvailableWidthOnRow();
            // Keeps at least one node per row, even when the graph reports 0 or less.
            var max = Math.Max(1, graph.GetMaxNumberOfNodesPerRowOrColumn());
            var countRows = _vectRows.Count;
            var model = graph.GetGraphModel();

            Row row;
            object node;
            Int32 size, nNodes;
            float dLength;

            var leftX = graph.GetPositionX();
            var rightX = leftX + availableWidth;
            var topY = graph.GetPositionY();

            // Fixed nodes are skipped when they must be preserved.
            var layout = graph.GetLayout();
            var preserveFixedNodes = layout.SupportsPreserveFixedNodes() && layout.PreserveFixedNodes;
            Boolean reverse;

            var graphNodes = new ArrayList(50);
            ArrayList nodesWithNoRowAssigned = null;
            for (var nRow = 0; nRow < countRows; nRow++)
            {
                if (!graph.MayContinue())
                    return;
                row = (Row)_vectRows[nRow];
                size = row.Size();
                graphNodes.Clear();

                dLength = 0;
                nNodes = 0;
                for (var idxNode = 0; idxNode < size; idxNode++)
                {
                    node = row.ElementAt(idxNode);
                    if (!model.IsNode(node))
                        continue;
                    if (preserveFixedNodes && graph.IsFixedNodeValid(node) && graph.IsFixed(node))
                        continue;

                    // Make sure that we don't have too much elements.
                    nNodes++;

                    // The row is cut at the first node that exceeds the count or pushes the length
                    // past the available width; that node and every later node in the row are not
                    // kept. Example: width 100, gap 10 and nodes 40, 40, 30 give lengths 40, 90
                    // and 130, so the third node is dropped.
                    if (nNodes > max)
                        break;

                    dLength += graph.GetWidth(graph.GetNodeBox(node));
                    // Include gap in size.
                    if (nNodes > 1)
                    {
                        dLength += hgap;
                    }

                    if (dLength > availableWidth)
                        break;

                    // Attach the nodes kept in the row.
                    layout.SetProperty(model, node, Graph.ATTACH_PROPERTY, typeof(RowsCollection));
                    graphNodes.Add(node);
                }

                row.Clear();
                size = graphNodes.Count;
                for (var idxNode = 0; idxNode < size; idxNode++)
                {
                    node = graphNodes[idxNode];
                    row.AddNode(graph, node, graph.GetNodeBox(node), hgap);
                }

                // Rows left empty add no height. They are removed only after the loop, so nRow
                // keeps matching the positions of the rows not yet processed.
                if (row.Size() < 1)
                {
                    if (nodesWithNoRowAssigned == null)
                    {
                        nodesWithNoRowAssigned = new ArrayList(50);
                    }
                    nodesWithNoRowAssigned.Add(row);
                    continue;
                }

                reverse = this.IsReversedOrder(graph, row, nRow, availableWidth);
                if (reverse)
                {
                    row.Layout(graph, rightX, topY, hgap, globAlign, reverse, redraw);
                }
                else
                {
                    row.Layout(graph, leftX, topY, hgap, globAlign, reverse, redraw);
                }
                topY += row.GetMaxHeight() + vgap;
            }

            if (nodesWithNoRowAssigned != null)
            {
                for (int i = nodesWithNoRowAssigned.Count, j = 0; j < i; j++)
                {
                    TranslateUtil.Remove(_vectRows, nodesWithNoRowAssigned[j]);
                }
            }
        }

        /// <summary>
        /// Moves nodes that touch any fixed node out of the rows, then re-adds them below the fixed
        /// nodes through the regular fill and layout steps.
        /// </summary>
        internal void ProcessFixedNodes(ArrayList fixedNodes, GraphOnRowsOrColumns graph, bool redraw)
        {
            // Returns at once when there is no fixed-node list or no row.
            if (fixedNodes == null || fixedNodes.Count < 1 && this._vectRows == null || this._vectRows.Count < 1)
                return;

            var dHGap = graph.GetHGap();
            var dVGap = graph.GetVGap();
            var globAlign = graph.GetGlobalVerticalAlignment();
            var availableWidth = graph.GetAvailableWidthOnRow();

            var dLeftX = graph.GetPositionX();
            var dRightX = dLeftX + availableWidth;
            var dPosY = graph.GetPositionY();

            Row row;
            object node;
            int nNodes;
            bool reverse;

            var nodesToBeReAdded = new ArrayList(200);
            var nRows = this._vectRows.Count;
            Int32 i;
            var invertedCoords = graph.IsInvertedCoords();

            for (int nRow = 0; nRow < nRows; nRow++)
            {
                row = (Row)this._vectRows[nRow];
                if (!graph.MayContinue())
                    return;
                nNodes = row.Size();

                // Remove fixed nodes from row (ugly, but makes code structure simpler:
                // we actually reuse the main code to add nodes, then call it again)
                var removedNodes = 0;
                // Touching nodes are appended to nodesToBeReAdded during the scan and removed from
                // the row only afterwards, so the row does not change while it is indexed. The
                // last removedNodes entries of the list are exactly this row's nodes.
                for (var j = 0; j < nNodes; j++)
                {
                    node = row.ElementAt(j);
                    if (!IsOverlappingFixedNodes(graph, node, fixedNodes, invertedCoords))
                        continue;
                    nodesToBeReAdded.Add(node);

                    removedNodes++;
                }
                if (removedNodes > 0)
                {
                    // Remove from arrays
                    nNodes = nodesToBeReAdded.Count;
                    for (i = nNodes - 1; i >= (nNodes - removedNodes); i--)
                    {
                        node = nodesToBeReAdded[i];
                        row.RemoveElement(node);
                    }
                }
            }

            nNodes = nodesToBeReAdded.Count;

            // Recomputes the Y just below all rows; a trailing empty row adds no height.
            for (int nRow = 0; nRow < nRows; nRow++)
            {
                row = (Row)this._vectRows[nRow];
                if (!graph.MayContinue())
                    return;
                if (nRow < nRows - 1 || row.Size() > 0)
                     dPosY += row.GetMaxHeight() + dVGap;
            }
            if (nNodes > 0)
            {
                // Now re-add all nodes that were removed previously, using
                // the regular fill/layout mechanism
                var databox = new InternalRect(0, 0, 0, 0);
                // dFixedBottomY lies one VGap below the fixed nodes' bounding box.
                LayoutUtil.BoundingBox(graph.GetGraphModel(), TranslateUtil.Collection2JavaStyleEnum(fixedNodes), databox);
                var oldNumOfFNodes = 0;
                var dFixedBottomY = graph.GetY(databox) + graph.GetHeight(databox) + dVGap;
                // First try to fill any possible space left in last row
                if (nRows > 0)
                {
                    row = (Row)this._vectRows[nRows - 1];
                    var dRowHeight = row.GetMaxHeight();
                    // dPosY - dRowHeight - dVGap is the top of the last row. That row is refilled
                    // in place only when the fixed nodes end above its top, so refilling cannot
                    // overlap them. It is then laid out again at the same Y, and dPosY moves to
                    // its new bottom.
                    if (dFixedBottomY <= dPosY - dRowHeight - dVGap)
                    {
                        var prevNumOfFNodes = oldNumOfFNodes;
                        oldNumOfFNodes = row.FillWithNodes(nodesToBeReAdded, graph, oldNumOfFNodes, dHGap, availableWidth, redraw);
                        if (oldNumOfFNodes != prevNumOfFNodes)
                        {
                            var newY = dPosY - dRowHeight - dVGap;
                            reverse = this.IsReversedOrder(graph, row, nRows - 1, availableWidth);
                            if (reverse)
                            {
                                row.Layout(graph, dRightX, newY, dHGap, globAlign, reverse, redraw);
                            }
                            else
                            {
                                row.Layout(graph, dLeftX, newY, dHGap, globAlign, reverse, redraw);
                            }
                            dPosY = newY + (row.GetMaxHeight() + dVGap);
                        }
                    }
                }
                // Make sure there is no overlap with fixed nodes
                dPosY = Math.Max(dPosY, dFixedBottomY);

                // New rows continue the numbering after the last existing row, and start no higher
                // than the fixed nodes' bottom.
                var nRowsToBeUpdated = this._vectRows.Count - 1;
                while (oldNumOfFNodes < nNodes)
                {
                    row = new Row();
                    if (!graph.MayContinue())
                        return;
                    var prevNumOfFNodes = oldNumOfFNodes;

                    nRowsToBeUpdated++;
                    oldNumOfFNodes = row.FillWithNodes(nodesToBeReAdded, graph, oldNumOfFNodes, dHGap, availableWidth, redraw);
                    if (prevNumOfFNodes != oldNumOfFNodes)
                    {
                        reverse = this.IsReversedOrder(graph, row, nRowsToBeUpdated, availableWidth);
                        if (reverse)
                        {
                            row.Layout(graph, dRightX, dPosY, dHGap, globAlign, reverse, redraw);
                        }
                        else
                        {
                            row.Layout(graph, dLeftX, dPosY, dHGap, globAlign, reverse, redraw);
                        }
                        dPosY += row.GetMaxHeight() + dVGap;
                        this._vectRows.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// Gives the graph the row's node count and its first node's box, or null for an empty row,
        /// to decide the row's direction.
        /// </summary>
        Boolean IsReversedOrder(GraphOnRowsOrColumns graph, Row row, Int32 rowIndex, Single availableWidthOnRow)
        {
            var nNodes = row.Size();
            return graph.IsReversedOrder(rowIndex, nNodes, nNodes < 1 ? null : graph.GetNodeBox(row.ElementAt(0)), availableWidthOnRow);
        }

        /// <summary>
        /// Grows the node's box by the horizontal gap on the left and right and by the vertical gap
        /// on top and bottom, with the two gaps swapped when coordinates are inverted. It then
        /// tests that box against each fixed node's box. Edges that only touch count as overlap: a
        /// node at X 0 with width 20 and HGap 5 spans -5 to 25, so a fixed node starting at X 25
        /// matches.
        /// </summary>
        static bool IsOverlappingFixedNodes(GraphOnRowsOrColumns graph, object node, ArrayList fixedNodes, bool invertedCoords)
        {
            var nFixed = fixedNodes.Count;
            var nodeBox = graph.GetNodeBox(node);
            if (invertedCoords)
            {
                nodeBox.X -= graph.GetVGap();
                nodeBox.Width += 2 * graph.GetVGap();
                nodeBox.Y -= graph.GetHGap();
                nodeBox.Height += 2 * graph.GetHGap();
            }
            else
            {
                nodeBox.X -= graph.GetHGap();
                nodeBox.Width += 2 * graph.GetHGap();
                nodeBox.Y -= graph.GetVGap();
                nodeBox.Height += 2 * graph.GetVGap();
            }
            for (int nFixedNode = 0; nFixedNode < nFixed; nFixedNode++)
            {
                var fixedNode = fixedNodes[nFixedNode];
                var fixedNodeBox = graph.GetNodeBox(fixedNode);
                if (nodeBox.X <= fixedNodeBox.X + fixedNodeBox.Width && fixedNodeBox.X <= nodeBox.X + nodeBox.Width && nodeBox.Y <= fixedNodeBox.Y + fixedNodeBox.Height && fixedNodeBox.Y <= nodeBox.Y + nodeBox.Height)
                    return true;
            }
            return false;
        }
    }
}
