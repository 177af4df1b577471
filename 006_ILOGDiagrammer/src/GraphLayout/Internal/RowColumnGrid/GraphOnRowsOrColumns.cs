/*
 * Tiles the graph's nodes into rows or columns. DoLayout sorts out the nodes, sorts the floating
 * ones and hands them to a RowsCollection, which fills the rows and then handles the fixed nodes.
 * The RowsCollection is created on the first DoLayout and reused on later runs. Detach and Dispose
 * drop it, so the row queries fall back to zero or null. The abstract MayContinue hook is checked
 * between steps, so the run can stop early.
 */
using System;
using System.Collections;
namespace ILOG.Diagrammer.GraphLayout.Internal.RowColumnGrid {
    internal abstract class GraphOnRowsOrColumns : Graph {
        public const int TILE_TO_ROWS = 0;
        public const int TILE_TO_COLUMNS = 1;
        private RowsCollection _rowsCollection;
        private float _hGap;
        private float _vGap;
        protected internal abstract override int GetVerticalIndividualAlignment(object arg0);
        protected internal abstract override int GetNodeIndex(object arg0);
        protected internal abstract override int GetHorizontalIndividualAlignment(object arg0);
        protected internal abstract override bool MayContinue();
        protected internal abstract override void LayoutStepPerformed();
        internal GraphOnRowsOrColumns(GraphLayout graphLayout) : base(graphLayout) { }
        public override void Detach() {
            base.Detach();
            _rowsCollection = null;
        }
        public override void Dispose() {
            base.Dispose();
            _rowsCollection = null;
        }
        protected internal override bool IsSupportedLayoutMode(int mode) { return mode == TILE_TO_ROWS || mode == TILE_TO_COLUMNS; }
        public virtual bool IsFloatingNodeValid(object node) { return true; }
        public virtual bool IsFixedNodeValid(object node) { return true; }
        public virtual bool IsReversedOrder(int rowIndex, int nNodesOnRow, InternalRect bboxFirstNode, float availableWidthOnRow) { return false; }
        /// <summary>
        /// These queries return 0 before any layout has run, or after Detach or Dispose, because
        /// _rowsCollection is null then.
        /// </summary>
        public int GetRowsCount() { if (_rowsCollection == null) { return 0; } return _rowsCollection.GetRowsCount(); }
        public float GetRowHeight(int rowIndex) { if (_rowsCollection == null) { return 0.0f; } return _rowsCollection.GetRow(rowIndex).GetMaxHeight(); }
        public float GetMaxTotalWidth() { if (_rowsCollection == null) { return 0.0f; } return _rowsCollection.GetMaxTotalWidth(); }
        protected internal override void DoLayout(bool redraw) {
            IGraphModel model = GetGraphModel();
            object node;
            GraphLayout gl = GetLayout();
            bool shouldTakeFixedPosIntoAccount = gl.SupportsPreserveFixedNodes() && gl.PreserveFixedNodes;
            bool isIncrementalLayout = IsIncrementalMode();
            // On later runs the existing rows go through Update before nodes are sorted out. The
            // node loop below tests the properties left by that update.
            if (_rowsCollection == null) { _rowsCollection = new RowsCollection(); }
            else { _rowsCollection.Update(this, redraw); }
            if (!MayContinue()) { return; }
            ArrayList floatingNodesVector = new ArrayList(500); 
            // When fixed positions are ignored this stays null, and ProcessFixedNodes receives
            // null.
            ArrayList fixedNodesVector = shouldTakeFixedPosIntoAccount ? new ArrayList(500) : null;
            IJavaStyleEnumerator nodes = TranslateUtil.Collection2JavaStyleEnum(GetGraphModel().Nodes);
            while (nodes.HasMoreElements()) {
                node = nodes.NextElement();
                // In incremental mode a node that the row update kept in its row (ATTACH_PROPERTY
                // set to RowsCollection) only has the property cleared; it is neither fixed nor
                // floating for this run. A value left by the grid mode does not count.
                if (isIncrementalLayout && gl.GetProperty(model, node, ATTACH_PROPERTY) == (object) typeof(RowsCollection)) { gl.SetProperty(model, node, ATTACH_PROPERTY, null); }
                else if (shouldTakeFixedPosIntoAccount && IsFixedNodeValid(node) && IsFixed(node)) { fixedNodesVector.Add(node);  }
                else if (IsFloatingNodeValid(node)) { floatingNodesVector.Add(node); }                
            }
            if (!MayContinue()) { return; }
            // With no floating nodes the run normally ends here. In incremental mode with
            // preserved fixed nodes it goes on, so the kept rows and the fixed nodes are still
            // processed. For example, incremental true and preserve true means continue; either
            // one false means stop.
            if (floatingNodesVector.Count < 1) {
                if (!isIncrementalLayout || !shouldTakeFixedPosIntoAccount) { LayoutStepPerformed(); return; }
            }
            // Sorting comes before filling, so the sorted order is the order in which
            // RowsCollection receives the nodes.
            SortNodes(floatingNodesVector);
            if (!MayContinue()) { return; }
            _rowsCollection.FillWithNodes(floatingNodesVector, this, redraw);
            if (!MayContinue()) { return; }
            _rowsCollection.ProcessFixedNodes(fixedNodesVector, this, redraw);
            LayoutStepPerformed();
        }
        public float GetAvailableWidthOnRow() { return GetMaxDimension(); }
        public void SetHGap(float gap) { _hGap = gap; }
        /// <summary>
        /// With inverted coordinates the stored gaps swap roles: the horizontal getter returns
        /// _vGap, and the vertical getter below returns _hGap.
        /// </summary>
        public float GetHGap() { if (!IsInvertedCoords()) { return _hGap; } return _vGap; }
        public void SetVGap(float gap) { _vGap = gap; }
        public float GetVGap() { if (!IsInvertedCoords()) { return _vGap; } return _hGap; }
        /// <summary>
        /// Returns null when there are no rows. rowIndex is passed to GetRow unchecked, so it must
        /// lie within 0 to GetRowsCount() minus 1.
        /// </summary>
        public object GetFirstNode(int rowIndex) {
            if (_rowsCollection == null || _rowsCollection.GetRowsCount() == 0) { return null; }
            Row row = _rowsCollection.GetRow(rowIndex);
            return row.ElementAt(0);
        }
        public object GetLastNode(int rowIndex) {
            if (_rowsCollection == null || _rowsCollection.GetRowsCount() == 0) { return null; }
            Row row = _rowsCollection.GetRow(rowIndex);
            // Takes the element at index Size() minus 1, so a row with three nodes yields the one
            // at index 2.
            return row.ElementAt(row.Size() - 1);
        }
    }
}
