/*
 * Lets the user edit a points-based shape's vertices through selection handles, in two modes
 * toggled by reselecting the object. Handle indices up to 10 go to the base class; from 11 come
 * one handle per point (point i at 11+i), then one midpoint handle per segment, which inserts a
 * point when dragged. Dragging moves points through DoMovePoint, Ctrl-drag or a midpoint drag
 * inserts through DoAddPoint, and Ctrl-click or dropping a point onto the line between its
 * neighbours removes through DoRemovePoint. Point interactions are wrapped in "Points"
 * component-changing and changed notifications.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing.Drawing2D;

using ILOG.Diagrammer.Util;

using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Properties;
using System.Collections.ObjectModel;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// Selection appearance for lines, polygons and curves.
    /// </summary>
    public class PolyPointsSelectionGraphic : ReshapeSelectionGraphic {
		private PolyPointsEditMode _editMode;

		/// <summary>
		/// Indicates the mode which is used when a selected object is displayed.
		/// </summary>
		[Serializable]
		public enum PolyPointsEditMode {
			/// <summary>
			/// Edit the bounds.
			/// </summary>
			EditBounds,

			/// <summary>
			/// Edit the points.
			/// </summary>
			EditPoints 
		}

		///<exclude/>
		public PolyPointsSelectionGraphic(GraphicObject obj) 
			: base(obj)
		{ }

		///<exclude/>					
		protected override bool IsTypeSupported(Type type) {
			return typeof(IPolyPointsShape).IsAssignableFrom(type);
		}

		internal IPolyPointsShape PolyPoints {
			get { return EditedObject as IPolyPointsShape; }
		}
		
		/// <summary>
		/// Checks if the selected object's points can be edited.
		/// </summary>
		protected virtual bool CanEditSelectedObjectPoints {
			get { 
				// Point editing needs a style that allows shape editing, the primary selection and
				// EditPoints mode.
				if (SelectionStyle != null && !SelectionStyle.CanEditShape) return false;
				if (!IsPrimarySelection) return false;
				return (_editMode == PolyPointsEditMode.EditPoints);					
			}
		}

		/// <summary>
		/// Checks if points may be removed.
		/// </summary>
		protected virtual bool CanRemoveSelectedObjectPoints {
			get { 
				return !PolyPoints.HasFixedNumberOfPoints;
			}
		}

		/// <summary>
		/// Checks if points may be added.
		/// </summary>
		protected virtual bool CanAddSelectedObjectPoints {
			get { 
				return !PolyPoints.HasFixedNumberOfPoints;
			}
		}

		/// <summary>
		/// <para>Sets/Returns the editing mode.</para>
		/// </summary>
		public PolyPointsEditMode EditMode {
			get { return _editMode; }
			set { 
				if (_editMode != value) {
					// Geometry is invalidated only when handle visibility really flips; other
					// conditions may already hide point handles, so a mode change alone may show
					// nothing new.
					bool old = EditPointsVisible;
					_editMode = value;
					if (old != EditPointsVisible)
						InvalidateGeometry();
				}
			}
		}
		
		///<exclude/>
		protected override string GetHandleDescription(int index, HandleDescriptionType type) {
			if (index <= 10)
				return base.GetHandleDescription(index, type);
			// Example with 4 points: 11–14 are point handles, 15 and up are midpoint handles.
			int count = PolyPoints.Points.Count;
			if (index <= count + 10) {
				switch (type) {
				case HandleDescriptionType.ToolTip: return Resources.PolyPointsSelectionGraphic_MoveHandleToolTip;							
				case HandleDescriptionType.Transaction: return Resources.PolyPointsSelectionGraphic_MoveHandleDescription;
				default : return Resources.PolyPointsSelectionGraphic_MoveHandleStatusBarText;
				}
			}
			switch (type) {
			case HandleDescriptionType.ToolTip: return Resources.PolyPointsSelectionGraphic_AddPointHandleToolTip;
			case HandleDescriptionType.Transaction: return Resources.PolyPointsSelectionGraphic_AddPointHandleDescription;
			default :  return Resources.PolyPointsSelectionGraphic_AddPointHandleStatusBarText;
			}						
		}		

		///<exclude/>
		public override List<Point2D> GetHandlePoints() {
			List<Point2D> points = base.GetHandlePoints();
			Point2D[] tmp = PolyPoints.Points.ToArray();
			TransformSelectedObjectToViewPoints(tmp);
			points.AddRange(tmp);
			// An open shape with n points gets n-1 midpoints; a closed one also gets the
			// last-to-first midpoint, giving n.
			for (int i = 0; i < tmp.Length; i++) {
				if (i == tmp.Length - 1) {
					if (PolyPoints.IsClosed) {
						points.Add(GeometryUtil.GetCenter(tmp[i], tmp[0]));
					}
				} else {
					points.Add(GeometryUtil.GetCenter(tmp[i], tmp[i + 1]));
				}
			}
			return points;
		}

		///<exclude/>
		public override SelectionHandleType GetHandleType(int index) {
			if (index <= 10)
				return base.GetHandleType(index);
			int count = PolyPoints.Points.Count;
			// Midpoint handles are drawn as small diamonds, point handles as circles.
			if (index > count + 10)
				return SelectionHandleType.SmallDiamond;
			return SelectionHandleType.Circle;
		}
		
		///<exclude/>
		protected override Cursor GetHandleCursor(int index) {
			if (index <= 10)
				return base.GetHandleCursor(index);
			return Cursors.Hand;
		}

		///<exclude/>
		protected override Cursor GetHandleMovingCursor(int index) {
			if (index <= 10)
				return base.GetHandleMovingCursor(index);
			return Cursors.Cross;			
		}
		
		// The test contained in this method is used also to show/hide handles 
		// related to the editing of points in the interior of the selected object.
		internal bool EditPointsVisible {			
			get { 
				// Shapes that are not PolyPoints skip the CanEditPoints test; both size
				// orientations must be changeable.
				if (CanEditSelectedObjectPoints &&
					(!(SelectedObject is PolyPoints) || ((PolyPoints)SelectedObject).CanEditPoints) &&
					DiagramUtil.CanChangeSize(SelectedObject, Orientation.Horizontal) &&
					DiagramUtil.CanChangeSize(SelectedObject, Orientation.Vertical))
					return true; 
				return false;
			}
		}

		///<exclude/>
		protected override bool IsHandleVisible(int index) {
			if (index <= 10) {
				// With one point or none, the base handles are hidden.
				if (PolyPoints.Points.Count <= 1)
					return false;
				return base.IsHandleVisible (index);
			}
			if (!EditPointsVisible)
				return false;
			int count = PolyPoints.Points.Count;
			if (index <= count + 10)
				return true;
			if (!CanAddSelectedObjectPoints)
				return false;
			// Midpoint handle k spans points k and k+1, wrapping to point 0 for a closed shape's
			// last segment; e.g. count 4, index 18 gives points 3 and 0.
			int pointIndex1 = index - count - 11;
			int pointIndex2 = (pointIndex1 + 1 < count) ? pointIndex1 + 1: 0; 
			Point2D p1 = TransformSelectedObjectToViewPoint(PolyPoints.Points[pointIndex1]);
			Point2D p2 = TransformSelectedObjectToViewPoint(PolyPoints.Points[pointIndex2]);
			// The distance is measured in view coordinates, so zooming can make a midpoint handle
			// appear or vanish.
			float distance = GeometryUtil.GetDistance(p1, p2);
			// Don't show a new point if there are already points very near each other.
			return distance > 30f;
		}

		///<exclude/>					
		protected override bool CanReparentSelectedObject {
			get { 
				// While point handles are shown, the object cannot be reparented, rotated, moved
				// or resized through this selection; the three properties below follow the same
				// rule.
				if (EditPointsVisible) return false;
				return base.CanReparentSelectedObject;
			}
		}
		
		///<exclude/>					
		protected override bool CanRotateSelectedObject {
			get { 
				if (EditPointsVisible) return false;
				return base.CanRotateSelectedObject;
			}
		}
		
		///<exclude/>					
		protected override bool CanMoveSelectedObject {
			get { 
				if (EditPointsVisible) return false;
				return base.CanMoveSelectedObject;
			}
		}
	
		///<exclude/>					
		protected override bool CanResizeSelectedObject {
			get { 
				if (EditPointsVisible) return false;
				return base.CanResizeSelectedObject;
			}
		}
				
		///<exclude/>
		protected override void ObjectReselected() {
			// Reselecting an already selected object switches between bounds and points editing.
			EditMode = (EditMode == PolyPointsEditMode.EditBounds) ? PolyPointsEditMode.EditPoints: PolyPointsEditMode.EditBounds;
		}
		
		private bool CanRemovePoint {
			get { 
				// At least one point must remain after a removal.
				return EditPointsVisible && CanRemoveSelectedObjectPoints && PolyPoints.Points.Count > 1;  
			}
		}
		
		///<exclude/>
		protected virtual void DoMovePoint (int index, Point2D point) {
			PolyPoints.Points[index] = point;
		}
		
		///<exclude/>
		protected override void MoveHandle(int index, Point2D startPoint, Point2D lastPoint, Point2D point) {
			if (index <= 10) {
				base.MoveHandle (index, startPoint, lastPoint, point);
				return;
			}
			// The index is now a point index when below count, otherwise count plus a segment
			// index.
			index -= 11;
			point = TransformViewToSelectedObjectPoint (point);

			int count = PolyPoints.Points.Count; 
			if (index < count) {
				// Ctrl pressed at the first move of a point handle inserts a point instead of
				// moving one, and the drag continues on the new point.
				if (!HasStartedMoving && CanAddSelectedObjectPoints && 	
					(System.Windows.Forms.Control.ModifierKeys & Keys.Control) != 0)
				{						
					// On an open shape, Ctrl-dragging the first point inserts before it; the
					// interactive handle keeps its number, which now refers to the new point 0.
					if (!PolyPoints.IsClosed && index == 0) {
						DoAddPoint(index, point);
						return;
					}

					DoAddPoint(index + 1, point);
					// The new point sits at index+1, so the handle number is advanced to keep
					// dragging it rather than the old point.
					++InteractiveHandle;
				} else
					DoMovePoint (index, point);
				return;
			}
			if (CanAddSelectedObjectPoints) {				
				// Example: count 4, handle 16 → index 5 → segment 1 → insert at 2, and the
				// interactive handle becomes 13, the new point's own handle.
				int newIndex = index - count + 1;
				// Add a point in the middle of the line shape.
				DoAddPoint(newIndex, point); 
				InteractiveHandle = newIndex + 10 + 1;
			}
		}

		///<exclude/>
		protected override void OnMouseClick(ObjectMouseEventArgs e) {
			base.OnMouseClick (e);
			if (e.Button != MouseButtons.Left || HasStartedInteraction)
				return;
			int handle = HitTestHandle(e.Location);
			if (CanRemovePoint && (System.Windows.Forms.Control.ModifierKeys & Keys.Control) != 0) {
				// Base handles and a failed hit give a negative value after this shift and are
				// ignored.
				handle -= 11;
				if (handle >= 0 && handle < PolyPoints.Points.Count) {
					// Removal runs inside its own interaction so it gets the same start and
					// validation handling as a drag.
					StartInteraction();
					DoRemovePoint(handle);
					ValidateInteraction();
				}
			}
		}

		///<exclude/>
		protected override void OnInteractionStarted() {
			base.OnInteractionStarted ();
			if (InteractiveHandle > 10)
				RaisePointsChanging (); 
		}

		///<exclude/>
		protected override void OnInteractionValidated() {						
			// Holding Alt keeps a dragged point even when it ends up collinear with its
			// neighbours.
			if (CanRemovePoint && HasStartedMoving && 
				(System.Windows.Forms.Control.ModifierKeys & Keys.Alt) == 0) {
				// Check for points to remove.
				int index = InteractiveHandle - 11;					
				// An open shape's end points are never removed this way; for closed shapes
				// neighbours wrap around the ends.
				if (PolyPoints.IsClosed || (index != 0 && index != PolyPoints.Points.Count - 1)) {
					if (index >= 0 && index < PolyPoints.Points.Count) {			
						Util.Collection<Point2D> points = PolyPoints.Points;
						int indexB = (index > 0) ? index - 1 : points.Count - 1;
						int indexC = (index < points.Count - 1) ? index + 1 : 0;
						Point2D[] tmp = new Point2D[] {points[index], points[indexB], points[indexC]};
						TransformSelectedObjectToViewPoints(tmp);
						// The collinearity test uses view coordinates, matching what the user
						// sees.
						if (GeometryUtil.PointInLine(tmp[0], tmp[1], tmp[2]))
							DoRemovePoint(index);
					}
				} 
			}
			// Removal happens before this notification, so the changed event covers it too.
			if (InteractiveHandle > 10)
				RaisePointsChanged (); 
			base.OnInteractionValidated();
		}
		
		///<exclude/>
		protected virtual void RaisePointsChanging() {
			RaiseComponentChanging("Points");
		}

		///<exclude/>
		protected virtual void RaisePointsChanged() {
			RaiseComponentChanged("Points");
		}

		///<exclude/>
		protected override void ValidateGhostGraphic(GraphicObject ghost) {
			base.ValidateGhostGraphic (ghost);
			// Copy points from ghost object to real object :
			PolyPoints.Points.Clear();
			PolyPoints.Points.AddRange(((IPolyPointsShape)ghost).Points);
		}

		///<exclude/>
		protected virtual void DoAddPoint (int index, Point2D point) {
			// Every insertion made by handle interaction goes through this virtual method, so
			// subclasses can intercept it.
			PolyPoints.Points.Insert(index, point);
		}
		
		///<exclude/>
		protected virtual void DoRemovePoint (int index) {
			PolyPoints.Points.RemoveAt(index);
		}
    }
}
