/*
 * Lets a user edit a path shape's segment list through selection handles: the base class owns
 * handles 0 to 10 and every path point becomes an extra handle from index 11 on. The segments are
 * flattened into handle points, and several methods walk the segment list with the same count per
 * segment type (one for start, arc and close, two for line and quadratic, three for cubic) to map
 * a handle back to its segment and offset. Reselecting toggles between bounds editing and path
 * editing, and showing path handles turns off rotate, move, resize and reparent. A drag goes
 * MoveHandle, then DoMovePoint, which may insert or replace segments, and the interaction start
 * and validate hooks raise the "Data" changing and changed events around it.
 */
namespace ILOG.Diagrammer.Graphic {

    using System.Collections.Generic;
    using System.Windows.Forms;

    using ILOG.Diagrammer.Util;
    using ILOG.Diagrammer.Properties;

    /// <summary>
    /// Selection feedback for a <c>PathData</c> object.
    /// </summary>
    public class PathSelectionGraphic : ReshapeSelectionGraphic {

        #region Constructor

        /// <summary>
        /// Creates a new instance of selection graphic for <paramref name="obj" />.
        /// </summary>
        public PathSelectionGraphic(GraphicObject obj) : base(obj) {
        }

        #endregion

        #region GraphicObject's support

        /// <summary>
        /// The PathData property casts EditedObject to IPathDataShape without a null check, so it
        /// relies on the edited object implementing the interface tested here.
        /// </summary>
        protected override bool IsTypeSupported(System.Type type) {
            return typeof(IPathDataShape).IsAssignableFrom(type);
        }

        /// <summary>
        /// Shared entry to the edited geometry. Every point mapping, visibility test and edit below
        /// reads PathData.Segments and PathData.Transform through this property.
        /// </summary>
        internal PathData PathData {
            get {
                IPathDataShape shape = EditedObject as IPathDataShape;
                return shape.PathData;
            }
        }

        #endregion

        /// <summary>
        /// EditBounds is the initial mode and keeps the base handles in charge. Only EditPath can
        /// expose the per-point handles, and ObjectReselected flips between the two.
        /// </summary>
        [System.Serializable]
        public enum PathEditMode {
            EditBounds,
            EditPath
        }

        /// <summary>
        /// First gate for path editing: the selection style must allow shape editing, the object
        /// must be the primary selection, and the mode must be EditPath. EditPointsVisible adds
        /// further object checks on top of this.
        /// </summary>
        protected virtual bool CanEditSelectedObjectPath {
            get { 
                if (SelectionStyle != null && !SelectionStyle.CanEditShape) {
                    return false;
                }

                if (!IsPrimarySelection)
				{
                    return false;
                }

                return _editMode == PathEditMode.EditPath;
            }
        }

        /// <summary>
        /// Subclass hook read by CanRemovePoint, so returning false disables removing points by
        /// Control+click and merging collinear lines on validation.
        /// </summary>
        protected virtual bool CanRemovePoints {
            get {
                return true;
            }
        }

        /// <summary>
        /// Subclass hook that governs the midpoint "add point" handles. IsPathPointVisible hides
        /// them, and DoMovePoint refuses to insert or convert segments when it returns false.
        /// </summary>
        protected virtual bool CanAddPoints {
            get {
                return true;
            }
        }

        #region Path editing

        /// <summary>
        /// Starts in EditBounds, so a newly selected path shows ordinary bounds handles until it is
        /// reselected.
        /// </summary>
        private PathEditMode _editMode = PathEditMode.EditBounds;

        /// <summary>
        /// The setter compares EditPointsVisible before and after the change and invalidates
        /// geometry only when handle visibility actually flips. Switching mode on an object that
        /// cannot show edit points therefore costs no redraw.
        /// </summary>
        public PathEditMode EditMode {
            get {
                return _editMode;
            }
            set {
                if (_editMode != value) {
                    bool oldMode = this.EditPointsVisible;
                    _editMode = value;
                    if (oldMode != this.EditPointsVisible) {
                        InvalidateGeometry();
                    }
                }
            }
        }

        #endregion

        #region Points as handle

        /// <summary>
        /// Builds the flat handle list in path-data space, then applies PathData.Transform in
        /// place. Start and arc add their end point; a line adds GetCenter of the previous list
        /// entry and its end, then the end; a quadratic adds Point1 and Point2; a cubic adds Point1
        /// to Point3; a close adds GetCenter of the last entry and the figure start. [Start, Line,
        /// Close] therefore yields four points, handles 11 to 14. The order must match
        /// GetPathPointsCount, GetPathSegmentIndex, IsAControlPoint, IsPathPointVisible,
        /// DoMovePoint, DoRemovePoint and PaintCore.
        /// </summary>
        Point2D[] GetPathPoints() {
            Point2D start = Point2D.Empty;

            List<Point2D> list = new List<Point2D>();
            for (int i = 0; i < PathData.Segments.Count; i++) {
                PathSegment segment = PathData.Segments[i];
                if (segment is StartSegment) {
                    Point2D p = ((StartSegment) segment).Point;

                    list.Add(p);
                    start = p;
                }
                else if (segment is LineSegment) {
                    Point2D p2 = ((LineSegment) segment).Point;
                    // The previous list entry is the prior segment's last point. When a line comes
                    // first with nothing before it, Point2D.Empty stands in.
                    Point2D p1 = GeometryUtil.GetCenter(list.Count == 0 ? Point2D.Empty : list[list.Count-1], p2);
                    list.Add(p1);
                    list.Add(p2);
                }
                else if (segment is ArcSegment) {
                    list.Add(((ArcSegment) segment).Point);
                }
                else if (segment is QuadraticBezierSegment) {
                    QuadraticBezierSegment bezier = (QuadraticBezierSegment) segment;
                    list.AddRange(
                        new Point2D[] { bezier.Point1, bezier.Point2 });
                }
                else if (segment is BezierSegment) {
                    BezierSegment bezier = (BezierSegment) segment;
                    list.AddRange(
                        new Point2D[] { bezier.Point1, bezier.Point2, bezier.Point3 });
                }
                else if (segment is CloseSegment) {
                    // A close with no earlier points still adds one entry, so the count stays
                    // equal to GetPathPointsCount.
                    if (list.Count != 0) {
                        Point2D p1 = GeometryUtil.GetCenter(
                            list[list.Count - 1],
                            start);
                        list.Add(p1);
                    }
                    else {
                        list.Add(Point2D.Empty);
                    }
                }
            }

            // Transforming one array after the loop means each segment's points are all expressed
            // in the same space before view conversion in GetHandlePoints.
            Point2D[] result = list.ToArray();
            PathData.Transform.TransformPoints(result);

            return result;
        }

        /// <summary>
        /// Decrements the flat index across segments with the same per-type counts as GetPathPoints
        /// until the index lands on a segment. On-curve and curve-control handles are always
        /// visible. Midpoint handles on lines and closes are visible only when points can be added
        /// and the edge is long enough on screen.
        /// </summary>
        bool IsPathPointVisible(int index) {
            Point2D start = Point2D.Empty;
            Point2D prev = Point2D.Empty;
            bool firstSegment = true;

            foreach (PathSegment segment in PathData.Segments) {
                if (index < 0) {
                    break;
                }

                if (segment is StartSegment) {
                    if (index == 0) {
                        return true;
                    }
                    index--;
                    start = ((StartSegment) segment).Point;
                }
                else if (segment is ArcSegment) {
                    if (index == 0) {
                        return true;
                    }
                    index--;
                }
                else if (segment is LineSegment) {
                    if (index == 0) {
                        if (!CanAddPoints) {
                            return false;
                        }
                        // The segment end and the previous end go through the path transform and
                        // then into view space, so the 30 threshold is measured in view units
                        // rather than path units.
                        Point2D[] pta3 = new Point2D[] { segment.EndPoint, prev };
                        Transform t = PathData.Transform;
                        t.TransformPoints(pta3);
                        TransformSelectedObjectToViewPoints(pta3);
                        float distance = GeometryUtil.GetDistance(pta3[0], pta3[1]);
                        // Hides the add-point midpoint on edges of 30 or fewer view pixels, where
                        // it would crowd the end handles.
                        return distance > 30 /* pixels */;
                    }
                    if (index == 1) {
                        return true;
                    }
                    index -= 2;
                }
                else if (segment is QuadraticBezierSegment) {
                    if (index == 0 || index == 1) {
                        return true;
                    }
                    index -= 2;
                }
                else if (segment is BezierSegment) {
                    if (index == 0 || index == 1 || index == 2) {
                        return true;
                    }
                    index -= 3;
                }
                else if (segment is CloseSegment) {
                    // The closing edge runs from the figure start to the previous end. Its
                    // midpoint uses the same 30-pixel rule plus the firstSegment and CanAddPoints
                    // checks.
                    if (index == 0) {
                        if (firstSegment || !CanAddPoints) {
                            return false;
                        }
                        Point2D[] points = new Point2D[] { start, prev };
                        PathData.Transform.TransformPoints(points);
                        TransformSelectedObjectToViewPoints(points);
                        float distance = GeometryUtil.GetDistance(points[0], points[1]);
                        return distance > 30 /* pixels */;
                    }
                    index--;
                    firstSegment = true;
                    start = Point2D.Empty;
                }
                // prev carries each segment's end point forward so the next line or close can
                // measure its own edge.
                firstSegment = false;
                prev = segment.EndPoint;
            }
            return false;
        }
        
        /// <summary>
        /// Classifies a path handle index (already minus 11). Midpoint and curve-control handles
        /// return true, and on-curve points (start, arc end, line end, quadratic Point2, cubic
        /// Point3) return false. Indexes past the last point also return false.
        /// </summary>
        bool IsAControlPoint(int index) {
            foreach (PathSegment segment in PathData.Segments) {
                if (index < 0) {
                    break;
                }

                if (segment is StartSegment || segment is ArcSegment) {
                    if (index == 0) {
                        return false;
                    }
                    index--;
                }
                else if (segment is LineSegment) {
                    if (index == 0) {
                        return true;
                    }
                    if (index == 1) {
                        return false;
                    }
                    index -= 2;
                }
                else if (segment is QuadraticBezierSegment) {
                    if (index == 0) {
                        return true;
                    }
                    if (index == 1) {
                        return false;
                    }
                    index -= 2;
                }
                else if (segment is BezierSegment) {
                    if (index == 0)
                        return true;
                    if (index == 1)
                        return true;
                    if (index == 2)
                        return false;
                    index -= 3;
                }
                else if (segment is CloseSegment) {
                    if (index == 0) {
                        return true;
                    }
                    index--;
                }
            }
            return false;
        }

        /// <summary>
        /// Convenience overload for callers that need only the segment, not the offset within it.
        /// </summary>
        int GetPathSegmentIndex(int pointIndex) {
            int index;
            return GetPathSegmentIndex(pointIndex, out index);
        }

        /// <summary>
        /// Maps a flat point index to a segment index and returns the remaining offset through the
        /// out parameter. For [Start, Line, Bezier, Close] and pointIndex 4, Start leaves 3, Line
        /// leaves 1, and the Bezier matches, giving segment 2 with offset 1. Negative or too large
        /// indexes return -1.
        /// </summary>
        int GetPathSegmentIndex(int pointIndex, out int index) {
            index = pointIndex;
            for (int i = 0; i < PathData.Segments.Count; i++) {
                PathSegment segment = PathData.Segments[i];
                // Also catches a negative pointIndex on the first pass, so callers can pass
                // "handle minus 11" without checking the range first.
                if (index < 0) {
                    return -1;
                }

                if (segment is StartSegment || segment is ArcSegment) {
                    if (index == 0) {
                        return i;
                    }
                    index--;
                }
                else if (segment is LineSegment) {
                    if (index == 0 || index == 1) {
                        return i;
                    }
                    index -= 2;
                }
                else if (segment is QuadraticBezierSegment) {
                    if (index == 0 || index == 1) {
                        return i;
                    }
                    index -= 2;
                }
                else if (segment is BezierSegment) {
                    if (index == 0 || index == 1 || index == 2) {
                        return i;
                    }
                    index -= 3;
                }
                else if (segment is CloseSegment) {
                    if (index == 0) {
                        return i;
                    }
                    index--;
                }
            }
            return -1;
        }

        /// <summary>
        /// Counts path handles with the same per-type rule as GetPathPoints. GetHandlePoints uses
        /// it to reserve slots when points are hidden, and OnMouseClick uses it to bound the
        /// removable index.
        /// </summary>
        int GetPathPointsCount() {
            int count = 0;
            foreach (PathSegment segment in PathData.Segments) {
                if (segment is StartSegment || segment is ArcSegment ||
                    segment is CloseSegment) {
                    count++;
                }
                else if (segment is LineSegment || segment is QuadraticBezierSegment) {
                    count += 2;
                }
                else if (segment is BezierSegment) {
                    count += 3;
                }
            }
            return count;
        }

        /// <summary>
        /// Indexes 0 to 10 belong to the base; the rest are mapped to a segment and offset to pick
        /// tooltip, transaction and status-bar text. An index outside the path returns null.
        /// </summary>
        protected override string GetHandleDescription(int index, HandleDescriptionType type) {
            if (index <= 10) {
                return base.GetHandleDescription(index, type);
            }

            // Converts the handle index to a flat path-point index, the offset used by every path
            // helper here.
            index -= 11;
            int offset;
            int segmentIndex = GetPathSegmentIndex(index, out offset);
            if (segmentIndex == -1) {
                return null;
            }
            PathSegment segment = PathData.Segments[segmentIndex];

            // On-curve points get "move" text. Line midpoints and close midpoints (the else-if
            // below, where a LineSegment can only be offset 0 by then) get line add-point text. A
            // quadratic control gets quadratic text, and cubic offsets 0 and 1 get cubic text.
            if (segment is StartSegment || segment is ArcSegment ||
                (segment is LineSegment && offset == 1) ||
                (segment is QuadraticBezierSegment && offset == 1) ||
                (segment is BezierSegment && offset == 2)
                ) {
                switch (type) {
                    case HandleDescriptionType.ToolTip:
                        return Resources.PathDataSelectionGraphic_MoveHandleToolTip;
                    case HandleDescriptionType.Transaction:
                        return Resources.PathDataSelectionGraphic_MoveHandleDescription;
                    default:
                        return Resources.PathDataSelectionGraphic_MoveHandleStatusBarText;
                }
            }
            else if (segment is LineSegment || (segment is CloseSegment && offset == 0)) {
                switch (type) {
                    case HandleDescriptionType.ToolTip:
                        return Resources.PathDataSelectionGraphic_LineSegmentAddPointToolTip;
                    case HandleDescriptionType.Transaction:
                        return Resources.PathDataSelectionGraphic_LineSegmentAddPointDescription;
                    default:
                        return Resources.PathDataSelectionGraphic_LineSegmentAddPointStatusBarText;
                }
            }
            else if (segment is QuadraticBezierSegment && offset == 0) {
                switch (type) {
                    case HandleDescriptionType.ToolTip:
                        return Resources.PathDataSelectionGraphic_QuadSegmentAddPointToolTip;
                    case HandleDescriptionType.Transaction:
                        return Resources.PathDataSelectionGraphic_QuadSegmentAddPointDescription;
                    default:
                        return Resources.PathDataSelectionGraphic_QuadSegmentAddPointStatusBarText;
                }
            }
            else if (segment is BezierSegment) {
                if (offset == 0 || offset == 1) {
                    switch (type) {
                        case HandleDescriptionType.ToolTip:
                            return Resources.PathDataSelectionGraphic_BezierSegmentAddPointToolTip;
                        case HandleDescriptionType.Transaction:
                            return Resources.PathDataSelectionGraphic_BezierSegmentAddPointDescription;
                        default:
                            return Resources.PathDataSelectionGraphic_BezierSegmentAddPointStatusBarText;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Clears the cached handle list when the selected object changes, so stale positions are
        /// not reused.
        /// </summary>
        protected override void OnSelectedObjectChanged(GraphicChangeEventArgs args) {
            base.OnSelectedObjectChanged(args);
            _handlePointsCache = null;
        }

        /// <summary>
        /// Holds the list last built by GetHandlePoints. It is cleared on object change and on
        /// every handle move.
        /// </summary>
        List<Point2D> _handlePointsCache;

        /// <summary>
        /// Appends path handles after the base handles, so list index 11 is path point 0.
        /// </summary>
        public override List<Point2D> GetHandlePoints() {
            // Clearing the cache first means the test below always passes and the list is rebuilt
            // on each call.
            _handlePointsCache = null;

            if (_handlePointsCache == null) {
                List<Point2D> list = base.GetHandlePoints();

                if (EditPointsVisible) {
                    Point2D[] points = GetPathPoints();
                    TransformSelectedObjectToViewPoints(points);
                    list.AddRange(points);
                } else {
                    // When edit points are hidden, default-valued placeholders still fill the path
                    // slots. The list length and the handle numbering stay the same in both modes,
                    // and IsHandleVisible hides those slots.
                    list.AddRange(new Point2D[GetPathPointsCount()]);
                }
                _handlePointsCache = list;
            }
            return _handlePointsCache;
        }

        /// <summary>
        /// Path handles draw as a small diamond when IsAControlPoint says they are a midpoint or
        /// curve control, and as a circle for on-curve points.
        /// </summary>
        public override SelectionHandleType GetHandleType(int index) {
            if (index <= 10) {
                return base.GetHandleType(index);
            }
            if (!IsAControlPoint(index - 11)) {
                return SelectionHandleType.Circle;
            }
            return SelectionHandleType.SmallDiamond;
        }

        /// <summary>
        /// Path handles show a hand cursor while hovering; base handles keep the base cursor.
        /// </summary>
        protected override Cursor GetHandleCursor(int index) {
            if (index <= 10) {
                return base.GetHandleCursor(index);
            }
            return Cursors.Hand;
        }

        /// <summary>
        /// While a path handle is being dragged the cursor becomes a cross.
        /// </summary>
        protected override Cursor GetHandleMovingCursor(int index) {
            if (index <= 10) {
                return base.GetHandleMovingCursor(index);
            }
            return Cursors.Cross;
        }

        #endregion

        #region Edit path

        /// <summary>
        /// All conditions must hold: the path-edit gate, a Path object's own CanEditPath (other
        /// shapes skip that test), and permission to change size both horizontally and vertically.
        /// Many overrides read this to switch between path editing and normal manipulation.
        /// </summary>
        internal bool EditPointsVisible {
            get {
                return CanEditSelectedObjectPath
                    && (!(SelectedObject is Path) || ((Path) SelectedObject).CanEditPath)
                    && DiagramUtil.CanChangeSize(SelectedObject, ILOG.Diagrammer.Orientation.Horizontal)
                    && DiagramUtil.CanChangeSize(SelectedObject, ILOG.Diagrammer.Orientation.Vertical);
            }
        }

        /// <summary>
        /// Base handles disappear for paths with at most one segment. Path handles need
        /// EditPointsVisible and then defer to IsPathPointVisible for the per-point rule.
        /// </summary>
        protected override bool IsHandleVisible(int index) {
            if (index <= 10) {
                if (PathData.Segments.Count <= 1) {
                    return false;
                }
                return base.IsHandleVisible(index);
            }
            if (!EditPointsVisible) {
                return false;
            }
            return IsPathPointVisible(index - 11);
        }

        /// <summary>
        /// This and the three overrides below turn off rotate, move, resize and reparent while path
        /// points are shown, so a drag on the object cannot compete with point editing.
        /// </summary>
        protected override bool CanRotateSelectedObject {
            get {
                return base.CanRotateSelectedObject && !EditPointsVisible;
            }
        }

        protected override bool CanMoveSelectedObject {
            get {
                return base.CanMoveSelectedObject && !EditPointsVisible;
            }
        }

        protected override bool CanResizeSelectedObject {
            get {
                return base.CanResizeSelectedObject && !EditPointsVisible;
            }
        }

        protected override bool CanReparentSelectedObject {
            get {
                return base.CanReparentSelectedObject && !EditPointsVisible;
            }

        }


        /// <summary>
        /// Each reselection of an already selected object toggles EditPath and EditBounds. The
        /// EditMode setter redraws only if handle visibility changes.
        /// </summary>
        protected override void ObjectReselected()
        {
            EditMode = EditMode == PathEditMode.EditPath ?
                PathEditMode.EditBounds :
                PathEditMode.EditPath;
        }

        /// <summary>
        /// Point removal also needs more than one segment, so a bare start segment cannot be
        /// deleted.
        /// </summary>
        bool CanRemovePoint {
            get {
                return EditPointsVisible && CanRemovePoints && PathData.Segments.Count > 1;
            }
        }

        /// <summary>
        /// Handles 0 to 10 go to the base. For path handles the view point is brought into the
        /// selected object's space and then through the inverse path transform, so DoMovePoint
        /// receives path-data coordinates.
        /// </summary>
        protected override void MoveHandle(int index, Point2D startPoint, 
                                           Point2D lastPoint, Point2D point) {
            // Positions change with every move, so the cache is dropped before anything else.
            _handlePointsCache = null;
            if (index <= 10) {
                base.MoveHandle(index, startPoint, lastPoint, point);
                return;
            }
            index -= 11;
            point = TransformViewToSelectedObjectPoint(point);
            Transform transform = PathData.Transform;
            point = transform.Inverse().TransformPoint(point);
            DoMovePoint(index, point);
        }

        /// <summary>
        /// Control+left-click on a path handle removes that point. A click that is part of an
        /// already started interaction is ignored.
        /// </summary>
        protected override void OnMouseClick(ObjectMouseEventArgs e) {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left || HasStartedInteraction) {
                return;
            }
            int handle = HitTestHandle(e.Location);
            // Handles below 11, and negative hit-test results, fall outside the range test after
            // subtracting 11. Only path points qualify.
            if (CanRemovePoint && (System.Windows.Forms.Control.ModifierKeys & Keys.Control) != 0) {
                handle -= 11;
                if (handle >= 0 && handle < GetPathPointsCount()) {
                    // The removal is wrapped in its own interaction so the start and validate
                    // hooks raise the "Data" changing and changed events around it.
                    StartInteraction();
                    DoRemovePoint(handle);
                    ValidateInteraction();
                }
            }
        }

        /// <summary>
        /// Subclass hook for the property name. RaisePathDataChanging and RaisePathDataChanged
        /// below pass the literal "Data" instead of reading it.
        /// </summary>
        protected virtual string PathDataPropertyName {
            get {
                return "Data";
            }
        }

        /// <summary>
        /// Only a path-handle interaction announces a change to the data. Re-arming
        /// _moveStartSegmentAllowed lets the first end-point move of this drag also carry a
        /// matching start point.
        /// </summary>
        protected override void OnInteractionStarted() {
            base.OnInteractionStarted();
            if (InteractiveHandle > 10) {
                RaisePathDataChanging();
            }
            _moveStartSegmentAllowed = true;
        }

        /// <summary>
        /// After a drag without Alt, checks whether the handled line and the following line make
        /// the handled line's end point redundant. With [Start A, Line B, Line C], dragging a
        /// handle of B tests B's end against A's end and C's point in view space, and removes B
        /// when PointInLine reports true.
        /// </summary>
        protected override void OnInteractionValidated() {
            if (CanRemovePoint && HasStartedMoving && (System.Windows.Forms.Control.ModifierKeys & Keys.Alt) == 0) {
                int index = InteractiveHandle - 11;
                // After a midpoint insert, InteractiveHandle already points at the new segment's
                // end handle, so the lookup finds the inserted line.
                int segmentIndex = GetPathSegmentIndex(index);
                LineSegment segment = segmentIndex != -1 ?
                    (PathData.Segments[segmentIndex] as LineSegment) : null;
                if (segment != null) {
                    LineSegment next = segmentIndex + 1 < PathData.Segments.Count ?
                        (PathData.Segments[segmentIndex + 1] as LineSegment) : null;
                    if (next != null) {
                        PathSegment q = segmentIndex != 0 ?                              
                                PathData.Segments[segmentIndex-1] : null;

                        // With no earlier segment the previous end falls back to Point2D.Empty.
                        Point2D prev = (q != null) ? q.EndPoint : Point2D.Empty;
                        Point2D p = segment.Point;
                        Point2D n = next.Point;
                        Point2D[] pts = new Point2D[] { p, prev, n };
                        PathData.Transform.TransformPoints(pts);
                        TransformSelectedObjectToViewPoints(pts);
                        if (GeometryUtil.PointInLine(pts[0], pts[1], pts[2])) {
                            DoRemoveSegment(segmentIndex);
                        }
                    }
                }
            }
            // Paired with the changing event raised in OnInteractionStarted for the same handle
            // range.
            if (InteractiveHandle > 10) {
                RaisePathDataChanged();
            }
            base.OnInteractionValidated();
        }

        /// <summary>
        /// Raised before a path-handle edit starts; override to report under another property.
        /// </summary>
        protected virtual void RaisePathDataChanging() {
            RaiseComponentChanging("Data");
        }

        /// <summary>
        /// Raised after a path-handle edit is validated, after any collinear merge, so listeners
        /// see the final segments.
        /// </summary>
        protected virtual void RaisePathDataChanged() {
            RaiseComponentChanged("Data");
        }

        /// <summary>
        /// Finds the figure around segment index. Start walks back to a StartSegment or to the
        /// segment right after a close; end walks forward to a close or to the segment before the
        /// next start. For [Start, Line, Line, Close, Start, Line], index 2 gives 0 and 3 and
        /// returns true, and index 5 gives 4 and 5 and returns false. The return value tells
        /// whether the figure ends with an explicit close.
        /// </summary>
        bool GetFigureIndices(int index, out int start, out int end) {
            start = end = index;
            // Stops at index 0 even without a start segment, so a path that begins with another
            // segment type still yields a figure.
            while (start > 0 && !(PathData.Segments[start] is StartSegment)) {
                if (PathData.Segments[start - 1] is CloseSegment) {
                    break;
                }
                start--;
            }
            while (end + 1 < PathData.Segments.Count &&
                   !(PathData.Segments[end] is CloseSegment) &&
                   !(PathData.Segments[end + 1] is StartSegment)) {
                end++;
            }

            // Callers treat true as a closed figure that may wrap around.
            return PathData.Segments[end] is CloseSegment;
        }

        /// <summary>
        /// Finds the segment before index for tangent linking. In a closed figure whose start point
        /// equals the end of the segment before the close, the first drawing segment wraps to that
        /// last drawing segment. For [Start, Line, Line, Close] with matching ends, index 1 returns
        /// 2. Otherwise it returns index - 1, or -1 at the figure start.
        /// </summary>
        int GetPreviousSegmentIndex(int index) {
            int start;
            int end;
            bool explicitClose = GetFigureIndices(index, out start, out end);

            // Special case for figures with only one point or
            // single-point lines

            if (start >= end) {
                return -1;
            }

            // Special case for everything other than closed figures

            if (!explicitClose) {
                return index != start ? index - 1 : -1;
            }

            // Special case for the first point of a closed figure

            if (!(PathData.Segments[start] is StartSegment &&
                ((StartSegment) PathData.Segments[start]).Point
                    == PathData.Segments[end - 1].EndPoint)) {
                // A closed figure whose start and last end differ does not wrap, so it behaves
                // like an open figure.
                return index != start ? index - 1 : -1;
            }

            // For index start + 1 this step lands on the start segment, and the fall-through then
            // returns the last drawing segment end - 1.
            if (index != start) {
                index--;
            }
            if (index != start) {
                return index;
            }

            return end - 1;
        }

        /// <summary>
        /// Mirror of GetPreviousSegmentIndex. In a closed figure with matching ends, the last
        /// drawing segment (end - 1) wraps to start + 1. In the [Start, Line, Line, Close] example,
        /// index 2 returns 1. Otherwise it returns index + 1, or -1 at the figure end.
        /// </summary>
        int GetNextSegmentIndex(int index) {
            int start;
            int end;
            bool explicitClose = GetFigureIndices(index, out start, out end);

            // Special case for figures with only one point or
            // single-point lines

            if (start >= end) {
                return -1;
            }

            // Special case for everything other than closed figures

            if (!explicitClose) {
                return index != end ? index + 1 : -1;
            }

            // Special case for the first point of a closed figure

            if (!((PathData.Segments[start] is StartSegment &&
                ((StartSegment) PathData.Segments[start]).Point
                == PathData.Segments[end - 1].EndPoint))) {
                return index != end ? index + 1 : -1;
            }

            if (index != end) {
                index++;
            }
            if (index != end) {
                return index;
            }

            // Skips the start segment itself, which carries no tangent controls.
            return start + 1;
        }

        /// <summary>
        /// Applies the geometry of the dragged ghost, which must be a Path, back onto the edited
        /// path data.
        /// </summary>
        protected override void ValidateGhostGraphic(GraphicObject ghost) {
            base.ValidateGhostGraphic(ghost);
            PathData.SetGeometry(((Path) ghost).Data);
        }

        /// <summary>
        /// Per-interaction flag: true from OnInteractionStarted until an end-point move of this
        /// drag cannot carry a start point with it. After that, start points are not dragged along
        /// for the rest of the drag.
        /// </summary>
        bool _moveStartSegmentAllowed;

        /// <summary>
        /// Walks the segments with the per-type counts until the flat index lands, then applies the
        /// edit for that handle kind and stops. base_ tracks the current figure's start point,
        /// lastStartIndex its start segment, and lastStart the pre-move end of the segment being
        /// examined. last is set when an on-curve end point moved, which triggers the joint work
        /// after the loop.
        /// </summary>
        protected virtual void DoMovePoint(int index, Point2D point) {
            int ii = index;
            Point2D base_ = Point2D.Empty;
            Point2D lastStart = Point2D.Empty;
            int lastStartIndex = -1;
            bool last = false;
            // Despite the names, shiftPressed holds the Control key state and controlPressed holds
            // the Shift key state. Control adds points; Shift leaves neighbouring tangents alone.
            bool shiftPressed = ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) != 0);
            bool controlPressed = ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) != 0);

            int i = 0;
            for (; i < PathData.Segments.Count; i++) {
                PathSegment segment = PathData.Segments[i];
                if (index < 0) {
                    break;
                }

                // Read before the segment is changed, so after the loop it still holds the old end
                // point used for the move delta and the start-point match.
                lastStart = segment.EndPoint;
                if (segment is StartSegment) {
                    if (index == 0) {
                        // Control on an on-curve point at the start of a drag inserts a new line
                        // after the segment. Adding 2 moves the drag onto that line's end handle,
                        // past its midpoint handle.
                        if (!HasStartedMoving && shiftPressed && CanAddPoints) {
                            DoAddSegment(i + 1, new LineSegment(point));
                            InteractiveHandle += 2;
                            break;
                        }
                        ((StartSegment) segment).Point = point;
                        break;
                    }
                    index--;
                    base_ = ((StartSegment) segment).Point;
                    lastStartIndex = i;
                }
                else if (segment is LineSegment) {
                    // A line's midpoint handle never moves anything. Without Control the line is
                    // split by inserting a line to the drag point before it. The new line takes
                    // flat indexes ii and ii + 1, so the handle becomes ii + 1 + 11, its end
                    // point.
                    if (index == 0) {
                        if (!CanAddPoints) {
                            break;
                        }
                        if (!shiftPressed) {
                            DoAddSegment(i, new LineSegment(point));
                            InteractiveHandle = ii + 11 /* ResizeHandlesCount */ + 1;
                            break;
                        }
                        else {
                            // With Control the line becomes a quadratic curve whose control is the
                            // drag point and whose end is kept. Handle numbering is unchanged, so
                            // the drag continues on the new control.
                            DoReplaceSegment(i,
                                new QuadraticBezierSegment(point, ((LineSegment) segment).Point));
                            break;
                        }
                    }
                    else if (index == 1) {
                        if (!HasStartedMoving && shiftPressed && CanAddPoints) {
                            DoAddSegment(i + 1, new LineSegment(point));
                            InteractiveHandle += 2;
                            break;
                        }
                        else {
                            ((LineSegment) segment).Point = point;
                            last = true;
                            break;
                        }
                    }
                    index -= 2;
                }
                else if (segment is ArcSegment) {
                    if (index == 0) {
                        if (!HasStartedMoving && shiftPressed && CanAddPoints) {
                            DoAddSegment(i + 1, new LineSegment(point));
                            InteractiveHandle += 2;
                            break;
                        }
                        else {
                            ((ArcSegment) segment).Point = point;
                            last = true;
                            break;
                        }
                    }
                    index--;
                }
                else if (segment is QuadraticBezierSegment) {
                    // Dragging a quadratic control with Control at the start of a drag upgrades it
                    // to a cubic (old control, drag point, end). Adding 1 moves the drag to the
                    // new middle control.
                    if (index == 0) {
                        if (!HasStartedMoving && shiftPressed && CanAddPoints) {
                            QuadraticBezierSegment q = (QuadraticBezierSegment) segment;
                            DoReplaceSegment(i, new BezierSegment(q.Point1, point, q.Point2));
                            InteractiveHandle += 1;
                            break;
                        }
                        else {
                            ((QuadraticBezierSegment) segment).Point1 = point;
                            if (controlPressed) {
                                break;
                            }
                            // Handles relationship
                            int previousIndex = GetPreviousSegmentIndex(i);
                            if (previousIndex >= 0) {
                                if (PathData.Segments[previousIndex]
                                        is QuadraticBezierSegment) {
                                    QuadraticBezierSegment previous = 
                                        (QuadraticBezierSegment) PathData.Segments[previousIndex];
                                    float d = GeometryUtil.GetDistance(point, previous.Point2);
                                    float f = GeometryUtil.GetDistance(previous.Point2, previous.Point1);
                                    if (!GeometryUtil.IsNear0(d)) {
                                        float factor = (d + f)/d;
                                        previous.Point1 = GeometryUtil.GetPointOnSegment(
                                            point, previous.Point2, factor);
                                    }
                                }
                                else if (PathData.Segments[previousIndex]
                                        is BezierSegment) {
                                    BezierSegment previous =
                                        (BezierSegment) PathData.Segments[previousIndex];
                                    float d = GeometryUtil.GetDistance(point, previous.Point3);
                                    float f = GeometryUtil.GetDistance(previous.Point3, previous.Point2);
                                    if (!GeometryUtil.IsNear0(d)) {
                                        float factor = (d + f)/d;
                                        previous.Point2 = GeometryUtil.GetPointOnSegment(
                                            point, previous.Point3, factor);
                                    }
                                }
                            }
                            // The same collinear rule is applied forward: the next curve's first
                            // control is realigned through this segment's end, at its old distance
                            // f from that end.
                            int nextIndex = GetNextSegmentIndex(i);
                            if (nextIndex < 0) {
                                break;
                            }
                            if (PathData.Segments[nextIndex] is QuadraticBezierSegment) {
                                QuadraticBezierSegment next =
                                    (QuadraticBezierSegment ) PathData.Segments[nextIndex];
                                float d = GeometryUtil.GetDistance(point, ((QuadraticBezierSegment) segment).Point2);
                                float f = GeometryUtil.GetDistance(((QuadraticBezierSegment) segment).Point2, next.Point1);
                                if (GeometryUtil.IsNear0(d)) {
                                    break;
                                }
                                float factor = (d + f)/d;
                                next.Point1 = GeometryUtil.GetPointOnSegment(
                                    point, ((QuadraticBezierSegment) segment).Point2, factor);
                            }
                            else if (PathData.Segments[nextIndex] is BezierSegment) {
                                BezierSegment next =
                                    (BezierSegment) PathData.Segments[nextIndex];
                                float d = GeometryUtil.GetDistance(point, ((QuadraticBezierSegment) segment).Point2);
                                float f = GeometryUtil.GetDistance(((QuadraticBezierSegment)segment).Point2, next.Point1);
                                if (GeometryUtil.IsNear0(d)) {
                                    break;
                                }
                                float factor = (d + f)/d;
                                next.Point1 = GeometryUtil.GetPointOnSegment(
                                    point, ((QuadraticBezierSegment) segment).Point2, factor);
                            }
                            break;
                        }
                    }
                    else if (index == 1) {
                        if (!HasStartedMoving && shiftPressed && CanAddPoints) {
                            DoAddSegment(i+1, new LineSegment(point));
                            InteractiveHandle += 2;
                            break;
                        }
                        else {
                            ((QuadraticBezierSegment) segment).Point2 = point;
                            last = true;
                            break;
                        }
                    }
                    index -= 2;
                }
                else if (segment is BezierSegment) {
                    // Cubic controls are only moved, never converted. Point1 is linked to the
                    // previous curve through the figure start joint, and Point2 is linked to the
                    // next curve through Point3.
                    if (index == 0) {
                        ((BezierSegment) segment).Point1 = point;
                        if (controlPressed) {
                            break;
                        }
                        // Handles relationship
                        int previousIndex = GetPreviousSegmentIndex(i);
                        if (previousIndex < 0) {
                            break;
                        }
                        if (PathData.Segments[previousIndex] is QuadraticBezierSegment) {
                            QuadraticBezierSegment previous = (QuadraticBezierSegment) PathData.Segments[previousIndex];
                            float d = GeometryUtil.GetDistance(point, previous.Point2);
                            float f = GeometryUtil.GetDistance(previous.Point2, previous.Point1);
                            if (GeometryUtil.IsNear0(d)) {
                                break;
                            }
                            float factor = (d + f) / d;
                            previous.Point1 = GeometryUtil.GetPointOnSegment(
                                point, previous.Point2, factor);
                        }
                        else if (PathData.Segments[previousIndex] is BezierSegment) {
                            BezierSegment previous =
                                (BezierSegment) PathData.Segments[previousIndex];
                            float d = GeometryUtil.GetDistance(point, previous.Point3);
                            float f = GeometryUtil.GetDistance(previous.Point3, previous.Point2);
                            if (GeometryUtil.IsNear0(d)) {
                                break;
                            }
                            float factor = (d + f) / d;
                            previous.Point2 = GeometryUtil.GetPointOnSegment(
                                point, previous.Point3, factor);
                        }
                        break;
                    }
                    else if (index == 1) {
                        ((BezierSegment) segment).Point2 = point;
                        if (controlPressed) {
                            break;
                        }
                        // Handles relationship
                        int nextIndex = GetNextSegmentIndex(i);
                        if (nextIndex < 0) {
                            break;
                        }
                        if (PathData.Segments[nextIndex] is QuadraticBezierSegment) {
                            QuadraticBezierSegment next = (QuadraticBezierSegment) PathData.Segments[nextIndex];
                            float d = GeometryUtil.GetDistance(point, ((BezierSegment) segment).Point3);
                            float f = GeometryUtil.GetDistance(((BezierSegment) segment).Point3, next.Point1);
                            if (GeometryUtil.IsNear0(d)) {
                                break;
                            }
                            float factor = (d + f) / d;
                            next.Point1 = GeometryUtil.GetPointOnSegment(
                                point, ((BezierSegment) segment).Point3, factor);
                        }
                        else if (PathData.Segments[nextIndex] is BezierSegment) {
                            BezierSegment next = (BezierSegment) PathData.Segments[nextIndex];
                            float d = GeometryUtil.GetDistance(point, ((BezierSegment) segment).Point3);
                            float f = GeometryUtil.GetDistance(((BezierSegment) segment).Point3, next.Point1);
                            if (GeometryUtil.IsNear0(d)) {
                                break;
                            }
                            float factor = (d + f) / d;
                            next.Point1 = GeometryUtil.GetPointOnSegment(
                                point, ((BezierSegment) segment).Point3, factor);
                        }
                        break;
                    }
                    else if (index == 2) {
                        if (!HasStartedMoving && shiftPressed && CanAddPoints) {
                            DoAddSegment(i + 1, new LineSegment(point));
                            InteractiveHandle += 2;
                            break;
                        }
                        else {
                            ((BezierSegment) segment).Point3 = point;
                            last = true;
                            break;
                        }
                    }
                    index -= 3;
                }
                else if (segment is CloseSegment) {
                    // A close's midpoint handle works like a line's: without Control it inserts a
                    // line before the close and moves the drag to that line's end handle.
                    if (index == 0) {
                        if (!CanAddPoints) {
                            break;
                        }
                        if (!shiftPressed) {
                            DoAddSegment(i, new LineSegment(point));
                            InteractiveHandle = ii + 11 /* ResizeHandlesCount */ + 1;
                            break;
                        }
                        else {
                            // With Control it inserts a quadratic instead, controlled by the drag
                            // point and ending at the figure start base_. The handle keeps its
                            // number, which now refers to the new control.
                            DoAddSegment(i, new QuadraticBezierSegment(point, base_));
                            break;
                        }
                    }
                    else {
                        index--;
                        // Passing a close ends the figure, so the start tracking is reset before
                        // the next figure.
                        lastStartIndex = -1;
                        base_ = Point2D.Empty;
                    }
                }
            }

            // When the moved end point is followed by a close, the figure's start segment exists,
            // and its point equalled the old end point, the start point moves too so the closed
            // figure stays joined.
            if (last) {  // Moving start
                if (_moveStartSegmentAllowed && (i+1) < PathData.Segments.Count
                    && PathData.Segments[i+1] is CloseSegment && lastStartIndex != -1
                    && PathData.Segments[lastStartIndex].EndPoint == lastStart) {
                    StartSegment start = PathData.Segments[lastStartIndex] as StartSegment;                    
                    start.Point = point;
                }
                else {
                    // Once the joint cannot be carried, it is not carried for the rest of the
                    // drag, even if the points coincide again.
                    _moveStartSegmentAllowed = false;
                }

                // Handles relationship

                if ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == 0) {
                    // Without Shift, the controls on both sides of the moved end follow it by the
                    // same delta (new end minus old end). These are this segment's last control
                    // and the next segment's first control, so the tangents keep their shape.
                    float dx = PathData.Segments[i].EndPoint.X - lastStart.X;
                    float dy = PathData.Segments[i].EndPoint.Y - lastStart.Y;

                    int previousIndex = i;
                    if (previousIndex != -1) {
                        if (PathData.Segments[previousIndex] is QuadraticBezierSegment) {
                            QuadraticBezierSegment previous = (QuadraticBezierSegment) PathData.Segments[previousIndex];
                            previous.Point1 = new Point2D(previous.Point1.X + dx, previous.Point1.Y + dy);
                        }
                        else if (PathData.Segments[previousIndex] is BezierSegment) {
                            BezierSegment previous = (BezierSegment) PathData.Segments[previousIndex];
                            previous.Point2 = new Point2D(previous.Point2.X + dx, previous.Point2.Y + dy);
                        }
                    }

                    int nextIndex = GetNextSegmentIndex(i);
                    if (nextIndex != -1) {
                        if (PathData.Segments[nextIndex] is QuadraticBezierSegment) {
                            QuadraticBezierSegment next = (QuadraticBezierSegment) PathData.Segments[nextIndex];
                            next.Point1 = new Point2D(next.Point1.X +
                                dx, next.Point1.Y + dy);
                        }
                        else if (PathData.Segments[nextIndex] is BezierSegment) {
                            BezierSegment next = (BezierSegment) PathData.Segments[nextIndex];
                            next.Point1 = new Point2D(next.Point1.X + dx, next.Point1.Y + dy);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes one point by editing segments. A start point takes over the next segment's end
        /// and that segment is removed. A start directly followed by a close is removed together
        /// with it, except when those two are the whole path. Line and arc ends, quadratic Point2
        /// and cubic Point3 remove their segment. A curve control demotes the curve one degree.
        /// Line and close midpoints do nothing.
        /// </summary>
        protected virtual void DoRemovePoint(int index) {
            for (int i = 0; i < PathData.Segments.Count; i++) {
                PathSegment segment = PathData.Segments[i];
                if (index < 0) {
                    return;
                }

                if (segment is StartSegment) {
                    if (index == 0) {
                        // A lone trailing start segment has no neighbour to absorb, so it is kept.
                        if (i+1 >= PathData.Segments.Count) {
                            break;
                        }
                        PathSegment next = PathData.Segments[i+1];
                        if (next is CloseSegment) {
                            // Removing at i twice drops both the start and its close, because the
                            // close shifts into position i after the first removal.
                            if (PathData.Segments.Count == 2) {
                                break;
                            }
                            DoRemoveSegment(i);
                            DoRemoveSegment(i);                            
                        }
                        else {
                            // The start jumps to the end of the next segment before that segment
                            // is removed, so the figure keeps every other point.
                            if (next is StartSegment) {
                                ((StartSegment) segment).Point = ((StartSegment) next).Point;
                            }
                            else if (next is LineSegment) {
                                ((StartSegment) segment).Point = ((LineSegment) next).Point;
                            }
                            else if (next is ArcSegment) {
                                ((StartSegment) segment).Point = ((ArcSegment) next).Point;
                            }
                            else if (next is QuadraticBezierSegment) {
                                ((StartSegment) segment).Point = ((QuadraticBezierSegment) next).Point2;
                            }
                            else if (next is BezierSegment) {
                                ((StartSegment) segment).Point = ((BezierSegment) next).Point3;
                            }
                            DoRemoveSegment(i + 1);
                        }
                    }
                    else {
                        index--;
                        continue;
                    }
                }
                else if (segment is LineSegment) {
                    // Midpoint handles only insert points, so removing one has no effect.
                    if (index == 0) {
                        break;
                    }
                    if (index == 1) {
                        DoRemoveSegment(i);
                    }
                    else {
                        index -= 2;
                        continue;
                    }
                }
                else if (segment is ArcSegment) {
                    if (index == 0) {
                        DoRemoveSegment(i);
                    }
                    else {
                        index--;
                        continue;
                    }
                }
                else if (segment is QuadraticBezierSegment) {
                    // A quadratic without its control becomes a straight line to the same end. A
                    // cubic loses Point1 or Point2 and becomes a quadratic built from the
                    // remaining control and the end.
                    if (index == 0) {
                        QuadraticBezierSegment s = (QuadraticBezierSegment) segment;
                        DoReplaceSegment(i, new LineSegment(s.Point2));
                    }
                    else if (index == 1) {
                        DoRemoveSegment(i);
                    }
                    else {
                        index -= 2;
                        continue;
                    }
                }
                else if (segment is BezierSegment) {
                    if (index == 0) {
                        BezierSegment s = (BezierSegment) segment;
                        DoReplaceSegment(i, 
                            new QuadraticBezierSegment(s.Point2, s.Point3));
                    }
                    else if (index == 1) {
                        BezierSegment s = (BezierSegment) segment;
                        DoReplaceSegment(i, 
                            new QuadraticBezierSegment(s.Point1, s.Point3));
                    }
                    else if (index == 2) {
                        DoRemoveSegment(i);
                    }
                    else {
                        index -= 3;
                        continue;
                    }
                }
                else if (segment is CloseSegment) {
                    if (index == 0) {
                        break;
                    }
                    else {
                        index--;
                        continue;
                    }
                }
                // Reached after the matching segment was handled; every non-matching case
                // continues with a reduced index.
                break;
            }
            return;
        }

        /// <summary>
        /// Overridable hook for every segment insertion made by DoMovePoint.
        /// </summary>
        protected virtual void DoAddSegment(int index, PathSegment segment) {
            PathData.Segments.Insert(index, segment);
        }

        /// <summary>
        /// Overridable hook for in-place segment conversions such as line to quadratic, quadratic
        /// to cubic and the reverse demotions.
        /// </summary>
        protected virtual void DoReplaceSegment(int index, PathSegment segment) {
            PathData.Segments[index] = segment;
        }

        /// <summary>
        /// Overridable hook for segment removals from DoRemovePoint and the collinear merge on
        /// validation.
        /// </summary>
        protected virtual void DoRemoveSegment(int index) {
            PathData.Segments.RemoveAt(index);
        }

        #endregion

        #region Painting

        /// <summary>
        /// In path-edit mode, draws tangent lines for curves before the base painting. Quadratics
        /// get one line from the previous point to the control and one from the control to the end.
        /// Cubics get lines from the previous point to Point1 and from Point2 to Point3.
        /// </summary>
        protected override void PaintCore(DrawingContext context) {
            if (EditPointsVisible) {
                using (System.Drawing.Pen pen = new System.Drawing.Pen(ForeColor)) {
                    pen.DashStyle = DashStyle;
                    pen.Width = 0;
                    List<Point2D> pts = GetHandlePoints();
                    // Starting at 10 means that after each segment's increment, pts[i] is that
                    // segment's last handle. For [Start, Bezier], start is pts[11] and the cubic's
                    // points are pts[12] to pts[14].
                    int i = 10;
                    // The initial previous point is the path origin mapped to view space. It is
                    // used only when a curve is the first segment.
                    Point2D p1 = PathData.Transform.TransformPoint(Point2D.Empty);
                    p1 = TransformSelectedObjectToViewPoint(p1);
                    foreach (PathSegment segment in PathData.Segments) {
                        if (segment is StartSegment || segment is CloseSegment || segment is ArcSegment) {
                            i++;
                        }
                        else if (segment is LineSegment) {
                            i += 2;
                        }
                        else if (segment is QuadraticBezierSegment) {
                            context.Graphics.DrawLine(pen, (System.Drawing.PointF) p1, (System.Drawing.PointF) pts[i + 1]);
                            context.Graphics.DrawLine(pen, (System.Drawing.PointF) pts[i + 1], (System.Drawing.PointF) pts[i + 2]);
                            i += 2;
                        }
                        else if (segment is BezierSegment) {
                            context.Graphics.DrawLine(pen, (System.Drawing.PointF) p1, (System.Drawing.PointF) pts[i + 1]);
                            context.Graphics.DrawLine(pen, (System.Drawing.PointF) pts[i + 2], (System.Drawing.PointF) pts[i + 3]);
                            i += 3;
                        }
                        // Carries the segment's last handle forward as the starting point for the
                        // next segment's tangent line.
                        p1 = pts[i];
                    }
                }
            }

            base.PaintCore(context);
        }
        #endregion
    }
}
