using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Windows.Forms;
using ILOG.Diagrammer.Util;

using ILOG.Diagrammer.Windows.Forms;

namespace ILOG.Diagrammer
{
	/// 
	///  Provides default user interactions with a graphic object.
	/// 
	public class DefaultSelectionGraphic : SelectionGraphic
	{
		// the indexes of the different handles managed by the SelectionGraphic class
		/// 
		/// Gets the index of the move rotation center handle. This member is constant.
		/// 
		public const int FirstHandleIndex = 0;
		/// 
		/// Gets the index of the move rotation center handle. This member is constant.
		/// 
		public const int MoveRotationCenterHandleIndex = 0;
		/// 
		/// Gets the index of the rotate handle. This member is constant.
		/// 
		public const int RotateHandleIndex = 1;
		/// 
		/// Gets the index of the move handle. This member is constant.
		/// 
		public const int MoveHandleIndex = 2;
		/// 
		/// Gets the index of the last handle managed by the SelectionGraphic class.
		/// This member is constant.
		/// 
		public const int LastHandleIndex = 2;

		/// 
		///  Describes the type of the values returned by the SelectionGraphic.GetHandleDescription
		///  method.
		/// 
		[Serializable]
		public enum HandleDescriptionType {
			/// 
			///  Tip text for a handle.
			/// 
			ToolTip,
			/// 
			///  Status bar text for a handle.
			/// 
			StatusBar,
			/// 
			///  Transaction description for a handle.
			/// 
			Transaction
		};

		private static Cursor _rotationCursor;

		private static Cursor _rotationNCursor;

		private static Cursor _rotationECursor;

		private static Cursor _rotationSCursor;

		private static Cursor _rotationWCursor;

		private static Cursor _rotationNWCursor;

		private static Cursor _rotationNECursor;

		private static Cursor _rotationSECursor;

		private static Cursor _rotationSWCursor;

		private static Cursor _copyCursor;

		private static Cursor _reparentCursor;

		private static Cursor _copyAndReparentCursor;

		private DesignerTransaction _currentTransaction;

		private bool _isMoving;

		private bool _copying;

		private bool _reparenting;

		private bool _instantMoving;

		private Point2D _mouseDownPoint;

		private Point2D _lastMovePoint;

		private Point2D _lastNonSnappedMovePoint;

		private Point2D _handleDelta;

		private int _interactionStarted;

		private bool _wasPrimarySelection;

		private Point2D _rotationCenter;

		private Rectangle2D _geometryBounds;

		private bool _geometryBoundsValid;

		private SelectionGraphicSize _smallSize;

		private Point2D _rotationReference;

		private int _endingTransaction = -1;

		static internal Cursor GetCursorFromResources(byte[] bytes) {
			using (Stream s = new MemoryStream(bytes)) {
				return new Cursor(s);
			}
		}

		/// <summary>
		/// The cursors are loaded once for the type and shared by all instances.
		/// </summary>
		static DefaultSelectionGraphic() {            
			_rotationCursor = GetCursorFromResources(
				ILOG.Diagrammer.Properties.Resources.rotation);
			_rotationNCursor = GetCursorFromResources(
				ILOG.Diagrammer.Properties.Resources.rotationN);
			_rotationECursor = GetCursorFromResources(
				ILOG.Diagrammer.Properties.Resources.rotationE);
			_rotationSCursor = GetCursorFromResources(
				ILOG.Diagrammer.Properties.Resources.rotationS);
			_rotationWCursor = GetCursorFromResources(
				ILOG.Diagrammer.Properties.Resources.rotationW);
			_rotationNWCursor = GetCursorFromResources(
				ILOG.Diagrammer.Properties.Resources.rotationNW);
			_rotationNECursor = GetCursorFromResources(
				ILOG.Diagrammer.Properties.Resources.rotationNE);
			_rotationSECursor = GetCursorFromResources(
				ILOG.Diagrammer.Properties.Resources.rotationSE);
			_rotationSWCursor = GetCursorFromResources(
				ILOG.Diagrammer.Properties.Resources.rotationSW);
			_copyCursor = GetCursorFromResources(
				ILOG.Diagrammer.Properties.Resources.copysel);
			_reparentCursor = GetCursorFromResources(
				ILOG.Diagrammer.Properties.Resources.reparent);
			_copyAndReparentCursor = GetCursorFromResources(
				ILOG.Diagrammer.Properties.Resources.reparentcopy);
		}

		/// 
		///  Constructs a DefaultSelectionGraphic for the graphic.
		/// 
		/// the selected graphic object
		public DefaultSelectionGraphic(GraphicObject obj)
			: base(obj) {
		}

		/// 
		///  Releases the unmanaged resources used by the SelectionGraphic
		///  and optionally releases the managed resources.
		/// 
		///  true to release both managed and unmanaged 
		///  resources; false to release only unmanaged resources.
		protected override void Dispose(bool disposing) {
			try {
				//Cancel interaction and dispose of members only if the Dispose call
				//comes from the client program. During a C# garbage collection the CLR
				//calls Finalize on managed objects and on value types with a base type
				//that has a finalizer. This call chain is not under C# programmer's
				//control: thus if this is called by the CLR  (Finalize we must
				//not execute any C# code on this object, since the managed side
				//may have already been removed.
				if (disposing) {
					if (_ghost != null && _ghost != SelectedObject)
						_ghost.Dispose();
					// The transaction is cancelled only when no validate or cancel has begun,
					// since StartTransaction resets the flag to -1. Without this check, disposing
					// during an ending interaction could cancel the transaction a second time.
					if (_endingTransaction == -1) {
						StopTransaction(false);
					}
				}
			}
			finally {
				base.Dispose(disposing);
			}
		}

		/// 
		/// Gets a <see cref="Transform"/> object to
		/// convert points from this instance's <see cref="SelectedObject"/>
		/// coordinate system, rooted at that object, to the <see cref="View"/>'s
		/// coordinate system. Derived classes may override this method
		/// to take into account distorsions beyond the object's
		/// own transform. 
		/// 
		/// 
		/// 
		/// A  
		/// to apply to points in the selected object's coordinate
		/// system in order to compute view coordinates.
		/// 
		/// 
		///  
		public override Transform GetSelectedObjectToViewTransform() {
			if (_ghost == null) {
				return base.GetSelectedObjectToViewTransform ();
			}
			// If a ghost is being dragged, use the ghost's transform, as opposed 
			// to the selected object's transform. This means that we cannot rely
			// on the selected object's transform to compute the including transform.
			Transform t = SelectedObject.GetGeometryToViewTransform(View);
			// While a ghost is dragged, the selected object's own transform is swapped for the
			// ghost's. The parent's chain of transforms is kept. The object's transform alone
			// cannot describe where the ghost is drawn.
			t = SelectedObject.Transform.Inverse() * t;
			t = EditedObject.Transform * t;
			return t;
		}

		/// 
		///  Gets the selection style for the graphic of this instance.
		/// 
		/// 
		///  
		///  The selection style is lazily initialized: it is read from the
		///  IDiagrammerSelectionStyleService if available.
		///  
		///  
		///  If the selection style is not initialized, the default
		///  settings are used.
		///  
		/// 
		///  
		public SelectionStyle SelectionStyle {
			get {
				if (_selectionLayer == null) {
					return null;
				}
				return _selectionLayer.SelectionStyle;
			}
		}

		/// 
		/// Gets the graphic object being
		/// edited during an interaction,
		/// or the <see cref="P:SelectedObject"/> if none.
		/// 
		/// 
		///  The transformation and location of this object
		///  are thus updated during an interaction.
		/// 
		protected GraphicObject EditedObject {
			get {
				if (_ghost == null) {
					return SelectedObject;
				}
				return _ghost;
			}
		}

		static readonly object _foreColorKey = new Object();

		/// 
		///  Gets or sets the foreground color for the graphic. This returns either the local value, the
		///  value from the associated selection style, or the default value associated to the class
		///  SelectionStyle.
		///  The graphic selection border is drawn with this color.
		/// 
		/// 
		///  
		///  Set this property to Color.Empty to use the selection style or the default
		///  value. If this value is the local value, it is removed.
		///  
		/// 
		///  
		public Color ForeColor {
			get {
				if (!Properties.Contains(_foreColorKey)) {
					if (SelectionStyle == null)
						return SelectionStyle.DefaultSelectionStyle.ForeColor;
					else
						return SelectionStyle.ForeColor;
				}
				return (Color)Properties[_foreColorKey];
			}
			set {
				Color oldColor = ForeColor;
				// The setter compares the effective value before and after, so a change is raised
				// only when the color actually seen changes. Color.Empty removes the local value.
				if (value.IsEmpty)
					Properties.Remove(_foreColorKey);
				else
					Properties[_foreColorKey] = value;
				// If the new value is not the one we had...
				if (oldColor != ForeColor) {
					OnGraphicChanged(GraphicChange.AppearanceMask);
				}
			}
		}

		static readonly object _dashStyleKey = new object();

		/// 
		///  Gets or sets the dash style for border lines in the graphic. This returns either the local
		///  value, the value from the associated selection style, or the default value associated to the
		///  class SelectionStyle.
		/// 
		/// 
		///  
		///  Set this property to the default value of DashStyle.Solid to use the selection style or the default
		///  value. If this value is the local value, it is removed.
		///  
		/// 
		///  
		public DashStyle DashStyle {
			get {
				if (!Properties.Contains(_dashStyleKey)) {
					if (SelectionStyle == null)
						return SelectionStyle.DefaultSelectionStyle.DashStyle;
					else
						return SelectionStyle.DashStyle;
				}
				return (DashStyle)Properties[_dashStyleKey];
			}
			set {
				DashStyle oldDashStyle = DashStyle;
				Properties[_dashStyleKey] = value;
				// If the new value is not the one we had...
				if (oldDashStyle != DashStyle) {
					OnGraphicChanged(GraphicChange.AppearanceMask);
				}
			}
		}

		static readonly object _handleForeColorKey = new object();

		/// 
		///  Gets or sets the foreground color of handles. This returns either the local value, the
		///  value from the associated selection style, or the default value associated to the class
		///  SelectionStyle.
		/// 
		/// 
		///  
		///  Set this property to Color.Empty to use the selection style or the default
		///  value. If this value is the local value, it is removed.
		///  
		/// 
		///  
		public Color HandleForeColor {
			get {
				if (!Properties.Contains(_handleForeColorKey)) {
					if (SelectionStyle == null)
						return SelectionStyle.DefaultSelectionStyle.HandleForeColor;
					else
						return SelectionStyle.HandleForeColor;
				}
				return (Color)Properties[_handleForeColorKey];
			}
			set {
				Color oldForeColor = HandleForeColor;
				if (value.IsEmpty)
					Properties.Remove(_handleForeColorKey);
				else
					Properties[_handleForeColorKey] = value;
				// If the new value is not the one we had...
				if (oldForeColor != HandleForeColor) {
					OnGraphicChanged(GraphicChange.AppearanceMask);
				}
			}
		}

		static readonly object _handleBackColorKey = new object();

		/// 
		///  Gets or sets the background color of handles. This returns either the local value, the
		///  value from the associated selection style, or the default value associated to the class
		///  SelectionStyle.
		/// 
		/// 
		///  
		///  Set this property to Color.Empty to use the selection style or the default 
		///  value. If this value is the local value, it is removed.
		///  
		/// 
		///  
		public Color HandleBackColor {
			get {
				if (!Properties.Contains(_handleBackColorKey)) {
					if (SelectionStyle == null)
						return SelectionStyle.DefaultSelectionStyle.HandleBackColor;
					else
						return SelectionStyle.HandleBackColor;
				}
				return (Color)Properties[_handleBackColorKey];
			}
			set {
				Color oldBackColor = HandleBackColor;
				if (value.IsEmpty)
					Properties.Remove(_handleBackColorKey);
				else
					Properties[_handleBackColorKey] = value;
				// If the new value is not the one we had...
				if (oldBackColor != HandleBackColor) {
					OnGraphicChanged(GraphicChange.AppearanceMask);
				}
			}
		}

		static readonly object _primarySelectionHandleForeColorKey = new object();

		/// 
		///  Gets or sets the foreground color of handles when the graphic is the primary
		///  selection (this has a meaning only if there are several selected objects). This
		///  returns either the local value, the value from the associated selection style, or the
		///  default value associated to the class SelectionStyle.
		/// 
		/// 
		///  
		///  Set this property to Color.Empty to use the selection style or the default
		///  value. If this value is the local value, it is removed.
		///  
		/// 
		///  
		public Color PrimarySelectionHandleForeColor {
			get {
				if (!Properties.Contains(_primarySelectionHandleForeColorKey)) {
					if (SelectionStyle == null)
						return SelectionStyle.DefaultSelectionStyle.PrimarySelectionHandleForeColor;
					else
						return SelectionStyle.PrimarySelectionHandleForeColor;
				}
				return (Color)Properties[_primarySelectionHandleForeColorKey];
			}
			set {
				Color oldForeColor = PrimarySelectionHandleForeColor;
				if (value.IsEmpty)
					Properties.Remove(_primarySelectionHandleForeColorKey);
				else
					Properties[_primarySelectionHandleForeColorKey] = value;
				// If the new value is not the one we had...
				if (oldForeColor != PrimarySelectionHandleForeColor) {
					OnGraphicChanged(GraphicChange.AppearanceMask);
				}
			}
		}

		static readonly object _primarySelectionHandleBackColorKey = new object();

		/// 
		///  Gets or sets the background color of handles when the graphic is the primary
		///  selection (this has a meaning only if there are several selected objects). This
		///  returns either the local value, the value from the associated selection style, or the
		///  default value associated to the class SelectionStyle.
		/// 
		/// 
		///  
		///  Set this property to Color.Empty to use the selection style or the default 
		///  value. If this value is the local value, it is removed.
		///  
		/// 
		///  
		public Color PrimarySelectionHandleBackColor {
			get {
				if (!Properties.Contains(_primarySelectionHandleBackColorKey)) {
					if (SelectionStyle == null)
						return SelectionStyle.DefaultSelectionStyle.PrimarySelectionHandleBackColor;
					else
						return SelectionStyle.PrimarySelectionHandleBackColor;
				}
				return (Color)Properties[_primarySelectionHandleBackColorKey];
			}
			set {
				Color oldBackColor = PrimarySelectionHandleBackColor;
				if (value.IsEmpty)
					Properties.Remove(_primarySelectionHandleBackColorKey);
				else
					Properties[_primarySelectionHandleBackColorKey] = value;
				// If the new value is not the one we had...
				if (oldBackColor != PrimarySelectionHandleBackColor) {
					OnGraphicChanged(GraphicChange.AppearanceMask);
				}
			}
		}

		/// 
		///  Determines whether this instance edits its graphic with instant feedback or relies on
		///  a ghost graphic.
		/// 
		/// 
		/// 
		///  If true, this object is drawn in "instant edit" mode, i.e. the displayed form
		///  of the object is altered as the user moves or rotates the object.
		///  This takes the form of a ghost object if
		///  InstantEditing is false, or the actual selected object itself if
		///  InstantEditing is true.
		///  
		/// 
		///  
		protected virtual bool InstantEditing {
			get {
				if (SelectionStyle == null) {
					return SelectionStyle.DefaultSelectionStyle.InstantEditing;
				}
				return SelectionStyle.InstantEditing;
			}
		}

		/// 
		///  Gets the size of handles in this selection graphic. The
		///  unit is Pixel. This property returns either the value from the
		///  associated selection style, or the default selection style value.
		/// 
		/// 
		/// 
		///  In subclasses, this can be overridden to offer
		///  different graphical visualizations of handles:
		///  in that case, the DrawHandle method must be overridden
		///  and the HitTestHandles method may need updating as well
		///  (the default implementation assumes square handles).
		///  
		/// 
		///  
		protected virtual float HandleSize {
			get {
				if (SelectionStyle == null) {
					return SelectionStyle.DefaultSelectionStyle.HandleSize;
				}
				return SelectionStyle.HandleSize;
			}
		}

		/// 
		///  Determines whether this instance draws its border when selected.
		/// 
		/// 
		///  
		///  Returns true to draw the border; false otherwise.
		///  
		///  
		///  
		///  In subclasses, override this property to professionalize the
		///  appearance of the selection when its ActualBounds
		///  doesn't reflect the object's visual outline: for instance,
		///  selection on a line may
		///  return false and use color attributes to make it stand out;
		///  similarly selection
		///  on text could return false and draw some handles only.
		///  Both show the user precisely what object is selected.
		///  Then HandleSize must be taken into account and
		///  returned DrawBorder must adapt to it. Also ShowMoveHandle and
		///  ShowHandles should be overridden in this case.
		///  
		///  
		/// 
		protected virtual bool ShowBorder {
			get {
				return true;
			}
		}

		/// 
		///  Determines whether this instance shows its Move Handle when selected.
		/// 
		/// 
		///  
		///  Returns true to show the handle; false otherwise.
		///  
		///  
		///  
		///  In subclasses, override this property to professionalize the
		///  appearance of the selection when its ActualBounds
		///  doesn't reflect the object's visual outline: for instance,
		///  selection on a line may
		///  return false and use color attributes to make it stand out;
		///  similarly selection
		///  on text could return false and draw some handles only.
		///  Both show the user precisely what object is selected.
		///  Then HandleSize must be taken into account and
		///  returned DrawBorder must adapt to it. Also ShowMoveHandle and
		///  ShowHandles should be overridden in this case.
		///  
		///  
		/// 
		protected virtual bool ShowMoveHandle {
			get {
				return false;
			}
		}

		/// 
		///  Determines whether this instance draws its handles when selected.
		/// 
		/// 
		///  
		///  Returns true to draw the handles; false otherwise.
		///  
		///  
		///  Subclasses may override this property to
		///  avoid the handles from being visible for their UI.
		/// 
		protected virtual bool ShowHandles {
			get {
				return true;
			}
		}

		private bool ActiveBorder {
			get {
				return CanMoveSelectedObject && DiagramUtil.CanChangeLocation(SelectedObject) || CanReparentSelectedObject && DiagramUtil.CanChangeParent(SelectedObject);
			}
		}

		/// 
		///  Determines whether this instance can rotate the selected object.
		///  
		/// 
		///  
		///  Returns true to allow rotation of the selected object; false otherwise.
		///  
		/// 
		/// 
		///  Subclasses can override to use a different criteria. For instance, the designer
		///  sets this property to the value of its DesignerOptions.EnableObjectRotation
		///  property.
		/// 
		///  This property returns either the value from the associated selection style if any, or the
		///  default selection style value.
		/// 
		protected virtual bool CanRotateSelectedObject {
			get {
				// if we're far from having a proper selected object, don't allow rotation
				if (HasSmallSize || !IsPrimarySelection) {
					return false;
				}
				if (SelectionStyle == null)
					return SelectionStyle.DefaultSelectionStyle.CanRotate;
				return SelectionStyle.CanRotate;
			}
		}

		/// 
		///  Determines whether this instance can move the selected object.
		///  
		/// 
		///  
		///  Returns true to allow moving the selected object; false otherwise.
		///  
		///  
		///  In subclasses, override this property to disallow to move the
		///  selected object in some cases.
		///  For instance the designer sets this property to the value of its
		///  DesignerOptions.EnableObjectMove property.
		///  
		///  
		///  This property returns either the value from the associated selection style if any, or the
		///  default selection style value.
		/// 
		protected virtual bool CanMoveSelectedObject {
			get {
				if (SelectionStyle == null)
					return SelectionStyle.DefaultSelectionStyle.CanMove;
				return SelectionStyle.CanMove;
			}
		}

		/// 
		///  Determines whether a duplicate of the selected object is dropped when dragging it.
		///  
		/// 
		///  
		///  Returns true for standard behavior, i.e. dropping
		///  the selected object when dragging it will drop a copy of
		///  it and preserve its thumbnail.
		///  
		///  
		///  This property returns false if the Ctrl key is not
		///  pressed regardless of other settings.
		///  
		///  
		///  Otherwise this property returns
		///  the value of the SelectionStyle.CanCopy property if a selection style
		///  is available, or the default selection style value if none.
		///  
		/// 
		protected virtual bool CanCopySelectedObject {
			get {
				if ((Control.ModifierKeys & Keys.Control) == 0) {
					return false;
				}
				if (SelectionStyle == null)
					return SelectionStyle.DefaultSelectionStyle.CanCopy;
				return SelectionStyle.CanCopy;
			}
		}

		/// 
		///  Determines whether dragging the graphic near the border of the diagram view will
		///  automatically scroll the diagram view content tp ease moving the object to its
		///  final position.
		///  
		/// 
		///  
		///  Returns true if the object can be dragged
		///  near the border of its diagram view to produce autosrolling; false otherwise.
		///  
		///  
		///  This property returns
		///  the value of the SelectionStyle.AutoScroll property if a selection style
		///  is available, or the default selection style value if none.
		///  
		/// 
		protected virtual bool CanScroll {
			get {
				if (SelectionStyle == null)
					return SelectionStyle.DefaultSelectionStyle.AutoScroll;
				return SelectionStyle.AutoScroll;
			}
		}

		/// 
		///  Gets or sets whether dragging the selected object should change its parent.
		///  
		///  
		/// 
		///  
		///  Returns true to enable changing the parent of the selected object when
		///  dragging it; false otherwise.
		///  
		///  
		///  This property can be overridden
		///  to disallow to change the selected object's parent in some cases.
		///  
		///  
		///  This property returns false if the Shift key is
		///  pressed regardless of other settings.
		///  
		///  
		///  Otherwise this property returns
		///  the value of the SelectionStyle.CanReparent property if a selection style
		///  is available, or the default selection style value if none.
		///  
		/// 
		protected virtual bool CanReparentSelectedObject {
			get {
				if ((Control.ModifierKeys & Keys.Shift) != 0) {
					return false;
				}
				if (SelectionStyle == null)
					return SelectionStyle.DefaultSelectionStyle.CanReparent;
				return SelectionStyle.CanReparent;
			}
		}

		/// 
		/// Determines whether a given handle can be moved.
		///  
		/// Index of handle.
		///  
		/// Returns true if 
		/// the handle at the specified index can be moved; false otherwise.
		/// 
		/// 
		/// This method can be overridden in derived classes to forbid moving a specific
		/// handle.
		/// 
		protected virtual bool CanMoveHandle(int index) {
			return true;
		}

		/// 
		///  Determines whether the Snap To Grid functionality is enabled.
		/// 
		/// 
		/// 
		///  Returns true if the Snap To Grid functionality is enabled; false otherwise.
		///  
		/// 
		///  
		///  This property takes into account the value of the SelectionStyle.SnapToGrid property
		///  is a selection style is available, or the default selection style value if none.
		///  
		/// 
		///  It also returns false if the Alt key is pressed, no matter what other settings.
		///  
		/// 
		///  
		protected virtual bool SnapToGrid {
			get {
				if ((Control.ModifierKeys & Keys.Alt) != 0) {
					return false;
				}
				if (SelectionStyle == null)
					return SelectionStyle.DefaultSelectionStyle.SnapToGrid;
				return SelectionStyle.SnapToGrid;
			}
		}

		private SelectionGraphicSize ComputeSmallSize() {
			SelectionGraphicSize size = SelectionGraphicSize.Normal;

			// A side is "small" when its view length is under twice HandleSize. For example, with
			// HandleSize 6, a width under 12 pixels counts as small.
			float minSize = 2 * HandleSize;
			Point2D[] points = GeometryBoundsPoints;
			float dist = GeometryUtil.GetDistance(points[0], points[1]);
			if (dist < minSize) {
				size |= SelectionGraphicSize.SmallWidth;
			}
			dist = GeometryUtil.GetDistance(points[0], points[3]);
			if (dist < minSize) {
				size |= SelectionGraphicSize.SmallHeight;
			}

			return size;
		}

		internal bool HasSmallWidth {
			get {
				CheckGeometryBounds();
				return (_smallSize & SelectionGraphicSize.SmallWidth) != 0;
			}
		}

		internal bool HasSmallHeight {
			get {
				CheckGeometryBounds();
				return (_smallSize & SelectionGraphicSize.SmallHeight) != 0;
			}
		}

		internal bool HasSmallSize {
			get {
				CheckGeometryBounds();
				return _smallSize == SelectionGraphicSize.Small;
			}
		}

		/// 
		///  Gets the bounds of the selected object expressed in its parent
		///  coordinate system.
		/// 
		/// 
		/// 
		///  This contributes to defining the selection bounds and handle locations.
		///  
		/// 
		///  
		///  This method returns the GeometryBounds of the EditedObject.
		///  
		///  
		///  Override this method to offset the selection definition bounds
		///  if needed. For instance, the designer provides an example
		///  of this with its DesignerGraphics class since the
		///  GeometryBounds property returns the geometrical bounds
		///  of the designed object, whereas the logical bounds are composed
		///  of the geometrical bounds and an offset (typically on the
		///  lower right about 10x10 pixels, which holds the designer markers).
		///  The designer provides its own graphics class for drawing its markers
		///  outside the geometrical bounds.
		///  The selection definition bounds thus directly depend on both the
		///  geometrical bounds and the offset markers. Overriding this method
		///  as desiged does is the cleanest way to define the selection bounds.
		///  
		///  
		/// 
		protected virtual Rectangle2D GetSelectedObjectDefinitionBounds() {
			return EditedObject.GeometryBounds;
		}

		/// 
		///  Gets the points defining the selection border when ShowBorder
		///  is true.
		/// 
		public Point2D[] GeometryBoundsPoints {
			get {
				Rectangle2D bounds = GetSelectedObjectDefinitionBounds();
				Point2D[] points = GeometryUtil.GetPointsFromRectangle(bounds);
				TransformSelectedObjectToViewPoints(points);
				return points;
			}
		}

		private Rectangle2D GetObjectGeometryBounds() {
			Transform t = GetSelectedObjectToViewTransform();
			Rectangle2D objectBounds = GetSelectedObjectDefinitionBounds();
			if (objectBounds.IsInvalid) {
				return objectBounds;
			}
			return t.TransformRectangle(objectBounds);
		}

		private void CheckGeometryBounds() {
			// The flag is set before computing, not after. IsHandleVisible reaches
			// CanRotateSelectedObject, which reads HasSmallSize and re-enters this method. With
			// the flag set first, that nested call returns at once instead of recursing without
			// end.
			if (!_geometryBoundsValid) {
				_geometryBoundsValid = true;
				Rectangle2D objectBounds = ShowBorder ? GetObjectGeometryBounds() : Rectangle2D.Invalid;
				List<Point2D> handlePoints = GetHandlePoints();
				List<Point2D> visibleHandles = new List<Point2D>(handlePoints.Count);
				for (int i = 0; i < handlePoints.Count; i++) {
					if (IsHandleVisible(i)) {
						visibleHandles.Add(handlePoints[i]);
					}
				}
				Rectangle2D handleBounds = GeometryUtil.GetRectangleFromPoints(visibleHandles);
				if (!handleBounds.IsInvalid) {
					if (!objectBounds.IsInvalid) {
						// union
						_geometryBounds = Rectangle2D.Union(objectBounds, handleBounds);
					} else {
						_geometryBounds = handleBounds;
					}
				} else if (!objectBounds.IsInvalid) {
					_geometryBounds = objectBounds;
				} else {
					_geometryBounds = Rectangle2D.Invalid;
				}

				_smallSize = ComputeSmallSize();
			}
		}

		/// 
		/// Gets the geometrical bounds of this selection
		/// graphic. Subclasses that override either
		/// <see cref="M:GetSelectedObjectDefinitionBounds"/> or <see cref="M:GetHandlePoints"/> 
		/// must override this method as well.
		/// <seealso cref="M:GetHandlePoints"/>
		/// <seealso cref="M:GetSelectedObjectDefinitionBounds"/>
		/// 
		protected override Rectangle2D GetGeometryBounds() {
			CheckGeometryBounds();
			return _geometryBounds;
		}

		/// 
		///  Gets the rectangle representing the area this instance draws in when
		///  drawing itself into the specified matrix.
		/// 
		/// 
		///  
		///  This is overridden to take into account the area of the handles drawn.
		///  
		///  
		///  Note that in the current implementation, this rectangle still does
		///  not take into account possible border clipping effects on large handles
		///  that overflow from the edit object's OpaqueBounds.
		///  
		/// 
		///  
		public override Rectangle2D GetStyledBounds(Transform t) {
			// We return the edited object's styled bounds toghether with the geometry bounds of this
			// graphic with a safety excess in the given transformation.
			if (_renderBounds.IsInvalid) {
				Rectangle2D bounds = GeometryBounds;

				// The handle bounds are inflated by about three quarters of HandleSize plus half a
				// pixel, then by another half again. For example, HandleSize 6 gives 2.75, then
				// 4.125. The result is cached in _renderBounds and transformed on each call.
				float inflation = HandleSize * 3 / 2 / 2 + 0.5f;
				inflation = Math.Max(0.5f, inflation);
				inflation = inflation * 3 / 2;
				bounds.Inflate(inflation, inflation);

				Rectangle2D otherBounds = EditedObject.GetStyledBounds(GetSelectedObjectToViewTransform());
				_renderBounds = Rectangle2D.Union(bounds, otherBounds);
			}
			return t.TransformRectangle(_renderBounds);
		}

		/// 
		///  Updates internal data and raises the Changed event.
		///  
		/// 
		///  
		///  Object notifies the clients about the provided change.
		///  
		///  
		///  UpdateModel must be used only when the update has already
		///  been done (for instance, when using the begin/end update pattern).
		///  
		/// 
		protected override void OnGraphicChanged(GraphicChangeEventArgs args) {
			if ((args.GraphicChange &
				GraphicChange.GeometryBoundsMask) != 0) {
				_geometryBoundsValid = false;
			}
			base.OnGraphicChanged(args);
		}

		/// 
		/// Indicates whether a specified point is contained within this graphic selection outline.
		/// 
		/// 
		/// The point to test.
		/// 
		///  
		/// The diagrammer's drawing environment. This can be
		/// acquired by retrieving the value of the
		/// event argument's property.
		///  
		/// 
		/// 
		///  This graphic
		///  if the border of the outline or one of the handles
		/// intersects the point, null otherwise.
		/// 
		/// 
		/// 
		/// This method is called by the diagrammnig runtime system while
		/// responding to calls to the <see cref="M:View.HitTest"/> 
		/// method but not to the <see cref="M:SelectHitTest"/> method.
		///  
		protected override GraphicObject HitTestCore(
			Point2D point,
			DrawingContext context) {
			if (HitTestBorder(point)) {
				return this;
			}
			int handleIndex = HitTestHandle(point);
			if (handleIndex == -1) {
				return null;
			}
			return this;
		}

		internal bool HitTestBorder(Point2D point) {
			if (!ShowBorder || !ActiveBorder) {
				return false;
			}
			Point2D[] points = GeometryBoundsPoints;
			// The border hit tolerance is a quarter of HandleSize, but never less than 2 pixels.
			return GeometryUtil.PointInLines(point, points, Math.Max(HandleSize / 4, 2), true);
		}

		internal float GetObjectRotationAngle() {
			Transform selectedObjectTransform = GetSelectedObjectToViewTransform();
			return GeometryUtil.GetAngleFromTransform(selectedObjectTransform);
		}

		internal bool IsDrawingGhost {
			get {
				return _ghost != null;
			}
		}

		/// 
		///  Paints a ghost. This method is called while a ghost is dragged.
		/// 
		///  
		///  This method may be overridden to paint the ghost differently.
		///  
		///  
		///  The ghost is painted in the selected object's parent
		///  coordinate system.
		///  
		/// 
		protected virtual void PaintGhost(DrawingContext context) {
			Transform childToView = SelectedObjectParentToViewTransform;
			context.PushTransform(childToView);
			try {
				_ghost.Paint(context);
			}
			finally {
				context.PopTransform();
			}
		}

		private bool DrawAsPrimarySelection {
			get {
				SelectionService selection = Selection;
				// The primary-selection colors apply only when more than one object is selected.
				return selection != null && 
					selection.SelectedCount > 1 && 
					selection.PrimarySelection == SelectedObject;
			}
		}

		/// 
		///  Computes the pen used to draw the border.
		/// 
		/// 
		///  
		///  This method may be overridden to change the
		///  way this instance draws its border.
		///  
		///  
		///  The passed parameter is true for the active border, i.e.
		///  when editing is allowed to take place; false for the inactive
		///  border.
		///  
		///  
		/// 
		protected virtual Pen GetPenForBorder(bool active) {
			Pen pen = new Pen(ForeColor);
			pen.DashStyle = active ? DashStyle : DashStyle.Solid;
			// The active border is half as wide as a handle, and the inactive border a quarter.
			// For example, HandleSize 8 gives 4 and 2. The inactive border is always solid.
			float divider = active ? 2 : 4;
			pen.Width = HandleSize / divider;
			return pen;
		}

		/// 
		///  Draws the border of this instance.
		/// 
		///  
		///  
		/// 
		///  
		///  This method may be overridden to change the
		///  way this instance draws its border.
		///  
		///  
		/// 
		protected virtual void DrawBorder(DrawingContext context,
			Point2D[] pts) {
			PointF[] cpts = GeometryUtil.ConvertToPointF(pts, Transform.Identity);
			using (Pen borderPen = GetPenForBorder(ActiveBorder)) {
				context.Graphics.DrawPolygon(borderPen, cpts);
			}
		}

		/// 
		///  Draws all the handles of a selection.
		/// 
		/// 
		///  
		///  This method may be ovirridden to change the
		///  way this instance draws its handles.
		///  
		/// 
		protected virtual void DrawHandles(DrawingContext context,
			List<Point2D> points) {
			if (points.Count == 0) {
				return;
			}

			if (IsHandleVisible(MoveRotationCenterHandleIndex) && 
				IsHandleVisible(RotateHandleIndex)) {
				// Draws the line between the move rotation center handle
				// and the rotate handle.
				using (Pen pen = GetPenForBorder(false)) {
					pen.Width = pen.Width / 2;
					context.Graphics.DrawLine(
						pen, 
						points[MoveRotationCenterHandleIndex],
						points[RotateHandleIndex]);
				}
			}

			float angle = GetObjectRotationAngle();
			bool drawAsPrimary = DrawAsPrimarySelection;

			using (Pen pen = new Pen(drawAsPrimary ? 
				PrimarySelectionHandleForeColor : HandleForeColor)) {
				using (Brush brush = new SolidBrush(drawAsPrimary ? 
					PrimarySelectionHandleBackColor : HandleBackColor)) {
					for (int i = 0; i < points.Count; i++) {
						if (IsHandleVisible(i)) {
							DrawHandle(context, i, points[i], angle, pen, brush);
						}
					}
				}
			}
		}

		/// 
		///  Paints this instance.
		/// 
		/// 
		///  
		///  Derived classes can override this method to change the appearance of the
		///  selection. Derived classes can also call this method to reuse the standard
		///  rendering for the selection.
		///  
		/// 
		protected override void PaintCore(DrawingContext context) {
			if (IsDrawingGhost) {
				PaintGhost(context);
			}
			if (ShowBorder) {
				DrawBorder(context, GeometryBoundsPoints);
			}
			if (ShowHandles) {
				DrawHandles(context, GetHandlePoints());
			}
		}

		/// 
		///  Draws a handle.
		/// 
		/// 
		///  
		///  This method may be overridden by derived classes that
		///  wish to modify the appearance of the handles. In this method,
		///  the index passed to the method will help you discriminate
		///  the handles that need to be specifically drawn.
		///  
		/// 
		protected virtual void DrawHandle(DrawingContext context, 
			int index,
			Point2D point, 
			float angle,
			Pen pen, 
			Brush brush) {
			SelectionHandleType type = GetHandleType(index);
			Rectangle2D r = GetHandleRect(point, type);
			Rectangle rect;
			Bitmap bitmap;
			SmoothingMode smoothingMode;
			Bitmap b;
			PointF[] pts;
			SmoothingMode oldSm;
			PointF[] points;
			switch (type) {
				case SelectionHandleType.Square:
				case SelectionHandleType.SmallSquare:
				case SelectionHandleType.LargeSquare:
					// When the object is axis-aligned to within 0.001 degrees, plain rectangles
					// are drawn. Any other angle draws a rotated polygon around the handle center.
					if (GeometryUtil.IsNear0(angle,0.001f) ||
						GeometryUtil.IsNear0(90-angle,0.001f) ||
						GeometryUtil.IsNear0(180-angle,0.001f) ||
						GeometryUtil.IsNear0(270-angle,0.001f) ||
						GeometryUtil.IsNear0(360-angle,0.001f)) {
						if (index == MoveHandleIndex) {
							rect = Rectangle.Round(r);
							bitmap = ILOG.Diagrammer.Properties.Resources.moveHandle;
							rect.Location = new Point(
								rect.X+(rect.Width-bitmap.Width)/2,
								rect.Y+(rect.Height-bitmap.Height)/2);
							smoothingMode =
								context.Graphics.SmoothingMode;
							// Smoothing is turned off while drawing the move handle bitmap, then
							// restored.
							context.Graphics.SmoothingMode =
								SmoothingMode.None;
							context.Graphics.DrawImage(
								bitmap,
								rect.Location);
							context.Graphics.SmoothingMode = smoothingMode;
						} else {
							if (brush != null) {
								context.Graphics.FillRectangle(brush,r);
							}
							if (pen != null) {
								context.Graphics.DrawRectangle(
									pen,
									r.X,r.Y,r.Width,r.Height);
							}
						}
					} else {
						using (Matrix m = new Matrix()) {
							b = null;
							if (index == MoveHandleIndex) {
								b = ILOG.Diagrammer.Properties.Resources.moveHandle;
								r = new Rectangle2D(r.X + (r.Width - b.Width) / 2, r.Y + (r.Height - b.Height) / 2, b.Width, b.Height);
							}
							m.RotateAt(angle,point);
							pts = new PointF[] {
								// This is the clockwise order.
								r.Location,
										   new PointF(r.Right,r.Top),
										   new PointF(r.Right,r.Bottom),
										   new PointF(r.Left,r.Bottom) };
							m.TransformPoints(pts);
							if (index == MoveHandleIndex) {
								oldSm = context.Graphics.SmoothingMode;
								context.Graphics.SmoothingMode =
									SmoothingMode.None;
								// DrawImage with three points maps the bitmap to a parallelogram
								// given by its upper-left, upper-right and lower-left corners,
								// which rotates it.
								points = new PointF[] {
										  pts[0], 
										  pts[1], 
										  pts[3]};
								context.Graphics.DrawImage(b,points);
								context.Graphics.SmoothingMode = oldSm;
							} else {
								if (brush != null) {
									context.Graphics.FillPolygon(brush,pts);
								}
								if (pen != null) {
									context.Graphics.DrawPolygon(pen,pts);
								}
							}
						}
					}
					break;
				case SelectionHandleType.Circle:
				case SelectionHandleType.SmallCircle:
				case SelectionHandleType.LargeCircle:
					if (brush != null) {
						context.Graphics.FillEllipse(brush,r);
					}
					if (pen != null) {
						context.Graphics.DrawEllipse(pen,r);
					}
					break;
				case SelectionHandleType.Diamond:
				case SelectionHandleType.SmallDiamond:
				case SelectionHandleType.LargeDiamond:
					using (Matrix m = new Matrix()) {
						// A diamond is a square handle rotated a further 45 degrees.
						m.RotateAt(angle + 45,point);
						pts = new PointF[] {
							// This is the clockwise order.
							r.Location,
									   new PointF(r.Right,r.Top),
									   new PointF(r.Right,r.Bottom),
									   new PointF(r.Left,r.Bottom) };
						m.TransformPoints(pts);
						if (brush != null) {
							context.Graphics.FillPolygon(brush,pts);
						}
						if (pen != null) {
							context.Graphics.DrawPolygon(pen,pts);
						}
					}
					break;
			}
		}

		/// 
		///  Gets the type of handle at a specified index.
		/// 
		/// 
		///  Index of the handle.
		///  
		/// 
		///  The type of handle at the specified index.
		///  
		/// 
		///  A handle is specified by a type, a location
		///  (its center), and an
		///  angle (for the rotation). This method returns the type of the
		///  handle at the given index.
		///  
		///  This method may be overridden by derived classes that wish to use different
		///  handle types, or override the Index values.
		///  
		///  
		/// 
		public virtual SelectionHandleType GetHandleType(int index) {
			// Handles 0 and 1 are small diamonds, handle 2 is a large square, and any extra handle
			// added by a subclass is a circle.
			if (index < MoveHandleIndex) {
				return SelectionHandleType.SmallDiamond;
			} else if (index == MoveHandleIndex) {
				return SelectionHandleType.LargeSquare;
			} else {
				return SelectionHandleType.Circle;
			}
		}

		/// 
		/// Gets the string description of the handle function.
		/// 
		/// 
		/// Index of the handle.
		/// 
		///  
		/// Description type expected.
		///  
		/// 
		/// 
		///  The description of the effect of the handle at
		///  the specified index.
		/// 
		/// 
		/// 
		///  This method may be overridden to
		///  specify new handle functions. Derived classes
		///  that add their own handles are expected to
		///  override this method and GetHandleCursor.
		/// 
		protected virtual string GetHandleDescription(int index, HandleDescriptionType type) {
			switch (index) {
				case MoveRotationCenterHandleIndex:
					switch (type) {
						case HandleDescriptionType.ToolTip:
							return
								ILOG.Diagrammer.Properties.Resources.DefaultSelectionGraphic_MoveRotationCenterHandleToolTip;
						case HandleDescriptionType.Transaction:
							return
							  ILOG.Diagrammer.Properties.Resources.DefaultSelectionGraphic_MoveRotationCenterHandleDescription;
						default:
							return
							  ILOG.Diagrammer.Properties.Resources.DefaultSelectionGraphic_MoveRotationCenterHandleStatusBarText;
					}
				case RotateHandleIndex:
					switch (type) {
						case HandleDescriptionType.ToolTip:
							return
								ILOG.Diagrammer.Properties.Resources.DefaultSelectionGraphic_RotateHandleToolTip;
						case HandleDescriptionType.Transaction:
							return
							  ILOG.Diagrammer.Properties.Resources.DefaultSelectionGraphic_RotateHandleDescription;
						default:
							return
							  ILOG.Diagrammer.Properties.Resources.DefaultSelectionGraphic_RotateHandleStatusBarText;
					}
				case MoveHandleIndex:
					switch (type) {
						case HandleDescriptionType.ToolTip:
							return
								ILOG.Diagrammer.Properties.Resources.SelectionGraphic_MoveToolTip;
						case HandleDescriptionType.Transaction:
							return
							  ILOG.Diagrammer.Properties.Resources.SelectionGraphic_MoveDescription;
						default:
							return
							  ILOG.Diagrammer.Properties.Resources.SelectionGraphic_MoveStatusBarText;
					}
			}
			return null;
		}

		/// 
		///  Adjust the angle to the grid.
		/// 
		///  Index of the handle.
		///  The rogue angle, in degrees.
		/// 
		///  An angle adjusted to the angle grid if the grid is active, 
		///  or the rogue angle otherwise.
		///  
		protected virtual float SnapHandleAngle(int index, float angle) {
			// Angle snapping happens only when the view is a DiagramView with an active grid.
			DiagramView dView = _selectionLayer != null ?
				(_selectionLayer.View as DiagramView) : null;

			if (dView != null &&
				dView.Grid != null &&
				dView.Grid.Active) {
				// the "real" precision is 5 degrees
				angle = (float)Math.Round(angle / 5);
				// The angle is rounded to 5 degrees. If the result is not a multiple of 45, it is
				// rounded again to 10. For example, 37 gives 35 and then 40, while 43 gives 45 and
				// stays there. Math.Round uses banker's rounding, so 3.5 goes to 4 and 2.5 goes to
				// 2.
				angle = (int)angle * 5;
				// if the angle is not a multiple of 45, we are adjusting it to a multiple of 10.
				if ((int)angle % 45 != 0) {
					angle = (float)Math.Round(angle / 10);
					angle = (int)angle * 10;
				}
				angle = GeometryUtil.AdjustAngle(angle);
			}
			return angle;
		}

		/// 
		/// Adjust the point to the grid.
		/// 
		///  Index of the handle.
		///  The rogue point.
		/// 
		///  A point adjusted to the grid if the grid is active, 
		///  or the rogue point otherwise.
		/// 
		protected virtual Point2D SnapHandlePoint(int index, Point2D point) {
			// The rotate handle is never snapped to the grid point; its angle is snapped
			// separately.
			if (index == RotateHandleIndex) {
				return point;
			}
			DiagramView view = _selectionLayer != null ?
				(_selectionLayer.View as DiagramView) : null;
			if (view == null) {
				return point;
			}
			return view.SnapToPoint(point);
		}

		/// 
		///  Gets a value indicating whether the handle at the
		///  specified index is visible (i.e. will be drawn).
		///  
		/// 
		///  Index of the handle.
		/// 
		/// 
		///  True if the handle at the specified index is visible
		///  on the screen.
		///  
		/// 
		///  
		///  Derived classes should override the <see cref="P:ShowMoveHandle"/> property
		///  or override this method in case they want to modify that visibility.
		///  
		///  
		///  This method checks the CanRotateSelectedObject or ActiveBorder
		///  and ShowMoveHandle properties by default for the different
		///  handles. It draws the move handle only if the object
		///  can be moved.
		///  
		///  
		/// 
		protected virtual bool IsHandleVisible(int index) {
			if (index < MoveHandleIndex) {
				// The rotation center and rotate handles are shown only when both this graphic and
				// the object allow rotation. The move handle needs an active border and
				// ShowMoveHandle.
				return CanRotateSelectedObject && DiagramUtil.CanRotateChild(SelectedObject);
			} else if (index == MoveHandleIndex) {
				return ActiveBorder && ShowMoveHandle;
			} else {
				return true;
			}
		}

		/// 
		///  Computes the points where handles should be drawn.
		///  
		/// 
		///  List of handle points.
		///  
		/// 
		///  
		///  A handle is given by its center, and an angle (for the rotation).
		///  This method returns all the handle points for this selection.
		///  
		///  
		///  This method may be overridden by derived classes that wish to put
		///  handles at different location.
		///  
		///  
		///  Implementations of this method must also override the
		///  GetHandleType to specify the
		///  type of handle located at the correct indexes.
		///  
		/// 
		public virtual List<Point2D> GetHandlePoints() {
			List<Point2D> points = new List<Point2D>(16);
			// We are converting the location of the object 
			// (rotation center) in the View's coordinate system
			Rectangle2D bounds = GetSelectedObjectDefinitionBounds();
			Point2D center = GeometryUtil.GetCenter(bounds);

			// The rotation center handle sits at the bounds center plus _rotationReference. It is
			// converted to view coordinates only after the offset is added.
			center.X += _rotationReference.X;
			center.Y += _rotationReference.Y;
			center = TransformSelectedObjectToViewPoint(center);

			points.Add(center);
			// We are now computing a point that is to the right of the rotation point
			Point2D rightCenter = GeometryUtil.GetCenter(bounds);

			// A point 100 units to the right of the center in object coordinates gives the
			// object's local x axis as it appears in the view. Its length l in the view reflects
			// zoom and scaling.
			rightCenter.X += _rotationReference.X + 100;
			rightCenter.Y += _rotationReference.Y;
			rightCenter = TransformSelectedObjectToViewPoint(rightCenter);
			// Use the two previous point in order to compute a vector
			// This vector gives the axis used for computing the direction of the rotate
			// Handle.
			float axisX = rightCenter.X - center.X;
			float axisY = rightCenter.Y - center.Y;
			// We compute the equation of the straigth line of the Axis and then 
			// normalize the axis direction vector in order to be able to use it directly for
			// the computation of the location of the handle.
			float l = GeometryUtil.GetDistance(axisX, axisY);
			// A degenerate transform gives a zero-length axis. The rotate handle then collapses
			// onto the rotation center, and the move handle gets no offset.
			if (l == 0) {
				rightCenter = center;
			} else {
				// The rotate handle is placed at a fixed view distance along that axis, whatever
				// the zoom. For HandleSize up to 30 the distance is 60 pixels; above that it is
				// twice HandleSize. For example, with l = 100 at zoom 1, the coefficient is 0.6,
				// giving 60 pixels.
				float coefficient = HandleSize <= 30 ? 60 / l :
					2 * HandleSize / l;
				rightCenter = new Point2D(center.X + axisX * coefficient,
										 center.Y + axisY * coefficient);
			}

			points.Add(rightCenter);
			
			// Computing the location of the Move Handles
			Point2D pointMove =
				TransformSelectedObjectToViewPoint(bounds.Location);
			if (l != 0) {
				// The move handle is shifted from the top-left corner along the local x axis. The
				// shift is 20 pixels for HandleSize up to 10, and twice HandleSize above that.
				float coefficient = HandleSize <= 10 ? 20 / l :
					2 * HandleSize / l;
				pointMove = new Point2D(pointMove.X + axisX * coefficient,
									 pointMove.Y + axisY * coefficient);
			}
			
			points.Add(pointMove);

			return points;
		}

		/// 
		/// Gets the handle rectangle for a given visual
		/// location and size.
		/// 
		/// 
		/// The rectangle at the specified handle location
		/// and of the specified handle size. This 
		/// corresponds to the bounds of the handle.
		/// 
		internal Rectangle2D GetHandleRect(Point2D handle,
			SelectionHandleType type) {
			float size;
			switch (type) {
				case SelectionHandleType.LargeCircle:
				case SelectionHandleType.LargeSquare:
				case SelectionHandleType.LargeDiamond:
					// Large handles are 5/3 of HandleSize, and small handles 2/3. For example,
					// HandleSize 6 gives 10 and 4.
					size = HandleSize * 5 / 3;
					break;
				case SelectionHandleType.SmallCircle:
				case SelectionHandleType.SmallSquare:
				case SelectionHandleType.SmallDiamond:
					size = HandleSize * 2 / 3;
					break;
				default:
					size = HandleSize;
					break;
			}
			float inc = size / 2;
			//Size must be adjusted also, to get the right inflate.
			Rectangle2D r = new Rectangle2D(handle.X,handle.Y,0,0);
			r.Inflate(inc,inc);
			return r;
		}

		/// 
		/// Determines whether the rectangle defined by
		/// the specified point and size contains the specified
		/// point.
		///  
		/// Index of the handle.
		/// The handle location.
		/// The test point.
		/// The rotation angle.
		///  
		/// 
		/// 
		///  True if the rectangle defined
		///  as rectangle at the specified location and with the
		///  specified rotation angle contains the test points
		///  at the specified handle index.
		/// 
		/// 
		///  
		public virtual bool HandleContains(int index,
			Point2D handle, 
			Point2D point,
			float angle) {
			SelectionHandleType type = GetHandleType(index);
			Rectangle2D r = GetHandleRect(handle,type);
			switch (type) {
				case SelectionHandleType.Circle:
				case SelectionHandleType.SmallCircle:
				case SelectionHandleType.LargeCircle:
					// Circle handles are tested by their distance from the center, using half the
					// handle height as the radius.
					float radius = r.Height / 2;
					return GeometryUtil.GetDistance(handle, point) <= radius;
				case SelectionHandleType.Diamond:
				case SelectionHandleType.SmallDiamond:
				case SelectionHandleType.LargeDiamond:
					Point2D[] pts = GeometryUtil.GetPointsFromRectangle(r);
					Transform t = new Transform(
						angle + 45, handle);
					t.TransformPoints(pts);
					return GeometryUtil.PolygonContains(pts, point);
				default:
					// An unrotated square uses a simple rectangle test. A rotated square is tested
					// as a polygon.
					if (GeometryUtil.IsNear0(angle)) {
						return r.Contains(point);
					}
					else {
						Point2D[] points = GeometryUtil.GetPointsFromRectangle(r);
						Transform rt = new Transform(angle, handle);
						rt.TransformPoints(points);
						return GeometryUtil.PolygonContains(points, point);
					}
			}
		}

		/// 
		/// Gets the index of the handle hit
		/// by a specified point.
		/// 
		///  
		///   
		/// 
		/// 
		/// 
		///  Index of the handle as defined in the list returned by
		///  GetHandlePoints, or -1 if no handle is hit
		///  at the specified point.
		/// 
		///  
		public virtual int HitTestHandle(Point2D point) {
			if (!ShowHandles) {
				return -1;
			}
			List<Point2D> handles = GetHandlePoints();
			float angle = GetObjectRotationAngle();
			//The handles have to be tested in reverse order
			//to prevent the diamond (rotate handle) from shadowing
			//the move handle.
			for (int index = handles.Count - 1; index >= 0; index--) {
				if (IsHandleVisible(index) &&
					HandleContains(index, handles[index], point, angle))
					return index;
			}
			return -1;
		}

		// Note about rotation center handle move. 
		// It is different from the other handle because it acts like an object move
		// (meaning the function applies to CanRotate and Snap to Grid works).

		/// <summary>Raises rotation change event.</summary>
		protected virtual void RaiseRotationChanging() {
			RaiseComponentChanging("Transform");
		}

		/// <summary>Raises rotation changed event.</summary>
		protected virtual void RaiseRotationChanged() {
			RaiseComponentChanged("Transform");
		}

		// Note about move and drag. 
		// It is different from the other handle because it acts like an object move
		// (meaning the function applies to CanMove, Snap to Grid, Copy, and Reparent)

		/// 
		/// Raises the event to indicate that the location of the
		/// edited graphic object is changing.
		/// 
		///  
		///  This method raises the event by calling
		///  a static method in the DiagramUtil class.
		///  
		/// 
		protected virtual void RaiseLocationChanging() {
			DiagramUtil.RaiseLocationChanging(EditedObject);
		}

		/// 
		/// Raises the event to indicate that the location of the
		/// edited graphic object has changed.
		///  
		/// 
		///  This method raises the event by calling
		///  a static method in the DiagramUtil class.
		///  
		/// 
		protected virtual void RaiseLocationChanged() {
			DiagramUtil.RaiseLocationChanged(EditedObject);
		}

		/// 
		///  Raises the ComponentChanging event for the specified
		///  property.
		///  
		/// 
		///  Name of the property.
		/// 
		/// 
		///  
		///  This method raises the event by calling the
		///  static method DiagramUtil.RaiseComponentChanging.
		///  
		/// 
		///  
		protected void RaiseComponentChanging(string propertyName) {
			DiagramUtil.RaiseComponentChanging(EditedObject, propertyName);
		}

		/// 
		///  Raises the ComponentChanged event for the specified
		///  property.
		///  
		/// 
		///  Name of the property.
		/// 
		/// 
		///  
		///  This method raises the event by calling the
		///  static method DiagramUtil.RaiseComponentChanged.
		///  
		/// 
		///  
		protected void RaiseComponentChanged(string propertyName) {
			DiagramUtil.RaiseComponentChanged(EditedObject, propertyName);
		}

		private bool SelectedObjectVisible {
			get {
				return !SelectedObject.IsVisibleInView(View);
			}
			set {
				SelectedObject.SetVisibleInView(View,value);
			}
		}

		void UpdateDropTarget(DiagramView view, Point2D location) {
			bool queryValid = CanReparentSelectedObject && 
				(DiagramUtil.CanChangeParent(SelectedObject) || _copying);
			if (queryValid) {
				// Finds the first droppable parent of the given (x, y) location
				// in view coordinate.
				Point viewLocation = view.ViewRectangle.Location;
				// The hit test works in the view rectangle's coordinates, so the view's scroll
				// origin is added to the mouse location first.
				location.X += viewLocation.X;
				location.Y += viewLocation.Y;
				GraphicObject hitObject = view.HitTest(Point.Round(location));
				if (hitObject == null) {
					hitObject = view.Content;
				}

				// We find the first object that is a container.
				GraphicContainer target = DiagramUtil.GetDropTarget(hitObject, view, SelectedObject);

				// Raises the event using QueryDropTargetEventArgs parameters.
				QueryDropTargetEventArgs queryArgs = new QueryDropTargetEventArgs(target, location, SelectedObject);
				view.OnQueryDropTargetGraphic(queryArgs);
				if (queryArgs.Cancel) {
					queryValid = false;
				} else {
					target = queryArgs.DropTarget;
					if (target == null) {
						// A handler that clears the drop target falls back to the view's content
						// as the root container.
						target = View.Content;
					}
					GraphicContainer ioi = SelectedObject as GraphicContainer;
					if (ioi != null) {
						// A container cannot be dropped into itself or into one of its
						// descendants.
						if (target == ioi || target.IsDescendantOf(ioi)) {
							queryValid = false;
						}
					}
				}

				if (queryValid) {
					// Dropping onto the current logical parent is not a reparent. The drop target
					// is cleared so that no container is highlighted.
					if (target != SelectedObject.LogicalParent) {
						SelectionLayer.SetDropTarget(target);
					} else {
						queryValid = false;
					}
				}
			}
			if (!queryValid) {
				// Reset the container selection to normal
				SelectionLayer.SetDropTarget(null);
			}

			_reparenting = queryValid;
		}

		//_copying controls the final behavior (move/copy). This function finds out if
		//the current context is going to copy the selected object instead of moving it.
		private void UpdateCopyMode() {
			bool queryCopyValid = 
				CanCopySelectedObject && 
				DiagramUtil.CanCopyObject(SelectedObject);

			if (_instantMoving) {
				if (queryCopyValid != _copying) {
					// mode changed: swap the graphics drawn.
					RemoveGhostGraphic(false);
					if (queryCopyValid) {
						MoveObject(_mouseDownPoint);
					}
					_copying = queryCopyValid;
					UseGhostGraphic();
					MoveObject(_lastMovePoint);
				}
				// The selected object is shown in place only while copying. In a plain instant
				// move the object itself is the moving shape.
				SelectedObjectVisible = queryCopyValid;
			} else {
				_copying = queryCopyValid;
			}
		}

		/// 
		///  Moves the edited object to a different location.
		/// 
		/// 
		///  
		///  The location is expressed in view coordinates and is converted
		///  to the selected object's parent coordinate system.
		///  
		/// 
		/// 
		private void MoveObject(Point2D location) {
			// coordinates to the new parent coordinate system.
			Transform transform = SelectedObjectParentToViewTransform;
			transform = transform.Inverse();
			location = transform.TransformPoint(location);

			DiagramView view = View as DiagramView;
			if (view == null) {
				DoMove(location);
				// When the edited object is a ghost distinct from the selected object during an
				// instant move, the real object's location is kept in step with it.
				if (_instantMoving && !_copying && EditedObject != SelectedObject) {
					SelectedObject.Location = EditedObject.Location;
				}
			} else {
				ObjectMoveEventArgs args = new ObjectMoveEventArgs(EditedObject, location);

				// A view handler can cancel the step or change the target location. DoMove uses
				// the location from the handler's arguments.
				view.OnSelectedGraphicObjectMoving(args);
				if (args.Cancel) {
					return;
				}
				DoMove(args.Location);
				if (_instantMoving && !_copying && EditedObject != SelectedObject) {
					SelectedObject.Location = EditedObject.Location;
				}
				view.OnSelectedGraphicObjectMoved(args);
			}
		}

		// This function creates a copy of the selected object at a given location.
		// It returns the created object.
		private GraphicObject CopyObject(GraphicContainer target, Point2D point) {
			DiagramView view = View as DiagramView;
			GraphicObject clone = SelectedObject.Clone();
			if (view == null) {
				return DoCopy(clone, target, point);
			} else {
				ObjectCopyEventArgs args = new ObjectCopyEventArgs(SelectedObject, clone,
					target, point);
				// A handler may cancel the copy, which returns null and creates nothing. It may
				// also replace the clone, the target or the location before DoCopy runs.
				view.OnSelectedGraphicObjectCopying(args);
				if (args.Cancel) {
					return null;
				}
				clone = DoCopy(args.Clone, args.TargetContainer,
					args.Location);
				view.OnSelectedGraphicObjectCopied(args);
				return clone;
			}
		}

		// This function moves the selected object to a different location and
		// a different parent.

		private void ReparentObject(GraphicContainer target, Point2D point) {
			DiagramView view = View as DiagramView;
			if (view == null) {
				DoReparent(target, point);
			} else {
				ObjectReparentEventArgs args =
					new ObjectReparentEventArgs(SelectedObject, target, point);
				view.OnSelectedGraphicObjectReparenting(args);
				if (args.Cancel) {
					return;
				}
				DoReparent(args.DropTarget, args.Location);
				view.OnSelectedGraphicObjectReparented(args);
			}
		}

		private System.Windows.Forms.Cursor GetInteractionCursor() {
			Cursor cursor = null;
			if (!InInteraction) {
				if (InteractiveHandle != -1) {
					cursor = GetHandleCursor(InteractiveHandle);
				} else if (IsMoving) {
					cursor = GetMoveObjectCursor(_copying, _reparenting);
				}
			} else {
				if (InteractiveHandle != -1) {
					cursor = GetHandleMovingCursor(InteractiveHandle);
				} else if (IsMoving) {
					cursor = GetMovingObjectCursor(_copying, _reparenting);
				}
			}
			return cursor;
		}

		/// 
		///  Gets a value indicating whether this selection graphic has
		///  a pending interaction in progress.
		/// 
		/// 
		/// 
		///  Derived classes defining specific interactions should
		///  take this property into account when dealing with
		///  HitTest and Cursor for instance.
		///  
		///  The DefaultSelectionGraphic class returns true when the left
		///  mouse button has been down within the area of its handles and
		///  has not been raised yet.
		///  
		/// 
		///  
		internal bool InInteraction {
			get {
				return InteractiveHandle != -1 || IsMoving;
			}
		}

		internal bool HasStartedInteraction {
			get {
				return _interactionStarted != 0;
			}
		}

		internal bool HasStartedMoving {
			get {
				return _interactionStarted > 1;
			}
		}

		/// 
		///  Gets a value indicating whether the object is being moved
		///  by an interaction.
		/// 
		protected bool IsMoving {
			get {
				return _isMoving;
			}
			set {
				_isMoving = value;
			}
		}

		// Keep track of the handle (by index) currently being interacted with
		int _mouseDownHandle = -1;
		/// 
		///  Gets the handle currently being interacted with, or -1 if
		///  none.
		/// 
		/// 
		/// 
		///  Derived classes defining specific interactions should
		///  take this property into account when checking
		///  if they are fired. 
		///  
		///  The DefaultSelectionGraphic class returns a value different
		///  from -1 when the left mouse button has been down within
		///  the area of a handle and has not been raised yet.
		///  
		/// 
		///  
		protected int InteractiveHandle {
			get {
				return _mouseDownHandle;
			}
			set {
				_mouseDownHandle = value;
			}
		}

		/// 
		///  This method is called to notify this object that the user has pressed
		///  a mouse button down.
		/// 
		/// 
		///  
		///  The DefaultSelectionGraphic class overrides this method to implement
		///  selection move, copy,
		///  and selection reparent interactions. Note that this class
		///  overrides only the basic mouse event methods OnMouseUp,
		///  OnMouseDown, and OnMouseMove.
		///  It does not override double click or mouse hover behaviors.
		///  
		///  
		/// 
		/// 
		/// 
		///  
		/// The argument passed to the member.
		/// 
		/// 
		/// 
		///  
		/// 
		protected override void OnMouseDown(ObjectMouseEventArgs e) {
			// If event has already been consumed by a another selection graphic, ignore it.
			base.OnMouseDown(e);
			if (e.Consumed) {
				return ;
			}

			if (e.Button != MouseButtons.Left) {
				return;
			}

			// no current rogue container
			if (SelectionLayer != null) {
				SelectionLayer.SetDropTarget(null);
			}

			// Gets the eventual handle hit
			int handleIndex = HitTestHandle(e.Location);
			// Remembers the handle for the rest of interactions
			InteractiveHandle = handleIndex;
			// Pressing on the active border or on the move handle starts a move. Any other handle
			// starts a handle drag.
			IsMoving = handleIndex == -1 && HitTestBorder(e.Location) || 
				handleIndex == MoveHandleIndex;

			_interactionStarted = 0;

			// This records whether the object was primary before this press. The code below may
			// make it primary, and OnMouseUp needs the earlier state.
			_wasPrimarySelection = e.View.Selection.PrimarySelection == SelectedObject;
			if (InInteraction) {
				// Make us the "primary"selection 
				e.View.Selection.PrimarySelection = SelectedObject;
			}

			if (IsMoving) {
				// Method to compute the location of the View of the
				// selected graphic object - in its parent coordinate system.
				Rectangle2D bounds = SelectedObject.Bounds;
				Transform parentTransform = SelectedObjectParentToViewTransform;
				Point2D point = parentTransform.TransformPoint(bounds.Location);
				// View location of the Selected graphic object.
				_mouseDownPoint = point;
				// These following code give the local difference
				// between the object being edited and the position of
				// the cursor.
				// This is used so as not to set the object under the cursor
				// instead of the edited object.
				_handleDelta = new Point2D(e.Location.X - point.X, e.Location.Y - point.Y);
				// Decide of the updating of the diagram
				_instantMoving = CanMoveSelectedObject &&
					InstantEditing && DiagramUtil.CanChangeLocation(SelectedObject);
				_copying = CanCopySelectedObject &&
					DiagramUtil.CanCopyObject(SelectedObject);
				_reparenting = false;

			} else if (InteractiveHandle != -1) {
				List<Point2D> handle = GetHandlePoints();
				// Get the rotation center of the Rotate handle
				_rotationCenter = handle[MoveRotationCenterHandleIndex];
				// Get the position under the cursor of the handle.
				_mouseDownPoint = handle[handleIndex];
				_handleDelta = new Point2D(e.Location.X - _mouseDownPoint.X, e.Location.Y - _mouseDownPoint.Y);
			} else {
				// If neither a handle nor the border was hit, there is no offset, and the start
				// point is the cursor itself.
				_handleDelta = new Point2D(0, 0);
				_mouseDownPoint = e.Location;
			}

			_lastMovePoint = _mouseDownPoint;
			_lastNonSnappedMovePoint = e.Location;

			Cursor cursor = GetInteractionCursor();
			if (cursor != null) {
				e.SetViewCursor(cursor);
			}

			e.CaptureMouseAndKey();
			e.Consumed = true;
		}

		/// 
		///  This method is called to notify this object that the mouse has moved over it.
		/// 
		/// 
		/// 
		///  The DefaultSelectionGraphic class overrides this method to implement
		///  the selection move, copy, and selection reparent interactions.
		///  Note that this class overrides only the basic mouse event methods
		///  OnMouseUp, OnMouseDown, and OnMouseMove.
		///  It does not override double click or mouse hover behaviors.
		///  
		/// 
		/// 
		///  
		/// The argument passed to the member.
		/// 
		/// 
		/// 
		///  
		protected override void OnMouseMove(ObjectMouseEventArgs e) {
			// If event has already been consumed by another selection graphic, ignore it.
			base.OnMouseMove(e);
			if (e.Consumed) {
				return ;
			}

			if (InInteraction) {
				if (!HasStartedInteraction) {
					Size dragSize = SystemInformation.DragSize;
					// avoid initiating drag and drop when the mouse moves just a little
					bool outSide = (Math.Abs(_lastNonSnappedMovePoint.X - e.Location.X) > dragSize.Width / 2) ||
						(Math.Abs(_lastNonSnappedMovePoint.Y - e.Location.Y) >
						dragSize.Height / 2);
					if (!outSide) {
						e.CursorChanged = true;
						e.Consumed = true;
						return;
					}

					// If a transaction cannot be started, the interaction is cancelled, and the
					// mouse move is consumed without any edit.
					try {
						StartInteraction();
						// _interactionStarted is 0 before the drag threshold is passed, 1 once the
						// transaction has started, and 2 once the object or a handle has actually
						// moved.
						_interactionStarted = 1;
					} catch (InvalidOperationException) {
						CancelInteraction();
						e.Consumed = true;
						return ;
					}
				}
				if (!IsDrawingGhost) {
					// A ghost is used for every move, and for handle drags only when
					// InstantEditing is off. For an instant move that is not a copy,
					// UseGhostGraphic makes the selected object itself act as the ghost.
					if (!InstantEditing || IsMoving) {
						// Handle 0 moves the rotation center. It only changes _rotationReference,
						// so it never uses a ghost, even when InstantEditing is false.
						if (InteractiveHandle != 0) {
							UseGhostGraphic();
						}
					}
				}

				if (IsMoving) {
					// Finds out if the graphic is under copy mode.
					UpdateCopyMode();
				}

				Point2D newLocation = new Point2D(
					e.Location.X - _handleDelta.X,
					e.Location.Y - _handleDelta.Y);
				if (SnapToGrid) {
					newLocation = SnapHandlePoint( InteractiveHandle, newLocation);
				}
				// Tests on _lastMovePoint (we cannot rely on IsMoving because the handle object may
				// be the selected object and may therefore have changed during the instant editing.
				if (newLocation != _lastMovePoint) {
					if (InteractiveHandle != -1 && CanMoveHandle(InteractiveHandle)) {
						MoveHandle(InteractiveHandle, _mouseDownPoint, _lastMovePoint,
							newLocation);
						_lastMovePoint = newLocation;
						_interactionStarted = 2;
					} else if (IsMoving) {
						// Backup location to compute automatically the next geometry
						// for an object.
						MoveObject(newLocation);
						_lastMovePoint = newLocation;
						_interactionStarted = 2;
					}
				}
				_lastNonSnappedMovePoint = e.Location;

				if (IsMoving) {
					// Updates the drop target under the mouse location.
					UpdateDropTarget(e.View, e.Location);

					// Auto-scroll takes the cursor in view rectangle coordinates, so the scroll
					// origin is added.
					if (CanScroll) {
						DiagramView dView = View as DiagramView;
						if (dView != null) {
							Rectangle viewBounds = dView.ViewRectangle;
							Point cursorLocation = new Point(
								(int)e.Location.X + viewBounds.X, 
								(int)e.Location.Y + viewBounds.Y);
							((DiagramView)View).StartAutoScroll(cursorLocation, this);
						}
					}
				}
				
				// Update cursor
				Cursor cursor = GetInteractionCursor();
				if (cursor != null) {
					e.SetViewCursor(cursor);
				}
				e.Consumed = true;

				return;
			}

			Cursor candidateCursor = null;
			int index = HitTestHandle(e.Location);
			if (index != -1 && CanMoveHandle(index)) {
				candidateCursor = GetHandleCursor(index);
				SetStatusBarText(GetHandleDescription(index,HandleDescriptionType.StatusBar));
				e.Consumed = true;
			} else if (HitTestBorder(e.Location)) {
				bool copy = CanCopySelectedObject;
				bool reparent = false;
				candidateCursor = GetMoveObjectCursor(copy, reparent);
				SetStatusBarText(GetHandleDescription(MoveHandleIndex,HandleDescriptionType.StatusBar));
				e.Consumed = true;
			} else {
				// The status bar returns to "Ready" when the cursor is over neither a handle nor
				// the border.
				SetStatusBarText("Ready");
			}

			if (candidateCursor != null) {
				e.SetViewCursor(candidateCursor);
			} else {
				e.RestoreViewCursor();
			}
		}

		/// 
		///  This method is called to notify this object that the user has released
		///  the mouse button.
		/// 
		/// 
		///  The DefaultSelectionGraphic class overrides this method to implement
		///  selection move, copy and selection reparent interactions.
		///  Note that this class overrides only the basic mouse event methods OnMouseUp,
		///  OnMouseDown, and OnMouseMove.
		///  It does not override double click or mouse hover behaviors.
		///  
		/// 
		/// 
		///  The argument passed to the member.
		/// 
		/// 
		protected override void OnMouseUp(ObjectMouseEventArgs e) {
			// If event has already been consumed by a another selection graphic, ignore it.
			base.OnMouseUp(e);
			if (e.Consumed) {
				return ;
			}

			if (e.Button != MouseButtons.Left) {
				return;
			}

			if (InInteraction) {
				if (HasStartedInteraction) {
					// save the layer ref, we're going to need it, but stopping the
					// interaction releases it.
					SelectionLayer layer = SelectionLayer;
					// The layer is saved first because ValidateInteraction releases it.
					ValidateInteraction();
					e.RestoreViewCursor();
					if (layer != null) {
						layer.SetDropTarget(null);
					}
				}else {
					if (IsMoving) {
						// This is a click without a drag. With no modifiers, clicking an object
						// that was already primary counts as a reselect. With Shift or Ctrl, the
						// click removes the object from the selection.
						if (((int)Control.ModifierKeys) == 0) {
							if (_wasPrimarySelection) {
								ObjectReselected();
							}
						} else {
							if ((Control.ModifierKeys & (Keys.Shift | Keys.Control)) != 0) {
								Selection.RemoveSelectedObject(SelectedObject);
							}
						}
					}
					ResetInteraction();
				}
			}

			e.ReleaseMouseAndKeyCapture();
			e.Consumed = true;
		}

		/// 
		///  This method is called to notify this object that the user is pressing keys.
		/// 
		/// 
		///  
		/// The argument passed to the member.
		/// 
		/// 
		/// 
		///  
		protected override void OnKeyPress(ObjectKeyPressEventArgs e) {
			base.OnKeyPress(e);
			if (e.Consumed) {
				return;
			}
			// Implement the Escape key handling.  The KeyChar value for escape is 27.
			if (HasStartedInteraction && e.KeyChar == 27) {
				CancelInteraction();
				e.RestoreViewCursor();
				e.ReleaseMouseAndKeyCapture();
				e.Consumed = true;
			}
		}

		/// 
		///  This method is called to notify this object that a key has been pressed
		///  while this object is selected.
		/// 
		/// 
		///  
		/// The argument passed to the member.
		/// 
		/// 
		/// 
		///  
		protected override void OnKeyDown(ObjectKeyEventArgs e) {
			base.OnKeyDown(e);
			if (e.Consumed) {
				return ;
			}

			if (InInteraction) {
				if (IsMoving && HasStartedInteraction) {
					UpdateCopyMode();
					// The drop target is rechecked at the last raw cursor position, since Ctrl or
					// Shift change copy and reparent behavior.
					UpdateDropTarget(e.View, _lastNonSnappedMovePoint);
				}
				Cursor cursor = GetInteractionCursor();
				if (cursor != null) {
					e.SetViewCursor(cursor);
					e.Consumed = true;
				}
			}
		}

		/// 
		///  This method is called to notify this object that a key has been released
		///  while this object is selected.
		/// 
		/// 
		///  
		/// The argument passed to the member.
		/// 
		protected override void OnKeyUp(ObjectKeyEventArgs e) {
			base.OnKeyUp(e);
			if (e.Consumed) {
				return ;
			}
			if (InInteraction && HasStartedInteraction) {
				if (IsMoving) {
					// Finds out if the graphic is under copy mode.
					UpdateCopyMode();
					UpdateDropTarget(e.View, _lastNonSnappedMovePoint);
				}
				Cursor cursor = GetInteractionCursor();
				if (cursor != null) {
					e.SetViewCursor(cursor);
					e.Consumed = true;
				}
			}
		}

		/// 
		///  This method is called to notify this object that the mouse pointer no longer lies within this
		///  object. 
		/// 
		/// 
		///  
		/// The argument passed to the member.
		/// 
		/// 
		/// 
		///  
		protected override void OnMouseLeave(ObjectEventArgs e) {
			if (!HasStartedInteraction) {
				e.RestoreViewCursor();
				SetStatusBarText("Ready");
			}
		}

		// Beginning of an interaction.
		protected void StartInteraction() {
			// Common to either handle or object
			StartTransaction(GetTransactionDescription());
			OnInteractionStarted();
			if (DiagramView != null) {
				DiagramView.OnInteractionStarted();
			}
		}

		protected void ValidateInteraction() {
			// _endingTransaction is -1 while a transaction may still be open, 1 while validating
			// and 0 while cancelling. Dispose reads it so that it does not cancel a transaction
			// that is already being closed.
			_endingTransaction = 1;

			GraphicObject originalObject = SelectedObject;
			SelectionService selection = Selection;
			// Replace edited object with original, and remove ghost.
			GraphicObject ghost = IsDrawingGhost ? RemoveGhostGraphic(true) : null;

			StopInteraction(true);

			// RemoveGhostGraphic returns a non-null object only when a copy was made, and that
			// object is the new clone. The clone then replaces the original in the selection and
			// becomes the primary selection. Otherwise the original is kept, or put back, as the
			// primary selection.
			if (ghost != null) {
				selection.RemoveSelectedObject(originalObject);
				selection.AddSelectedObject(ghost);
				selection.PrimarySelection = ghost;
			} else {
				if (!selection.IsSelected(originalObject)) {
					selection.AddSelectedObject(originalObject);
				}
				selection.PrimarySelection = originalObject;
			}
		}

		protected void CancelInteraction() {
			_endingTransaction = 0;
			if (IsDrawingGhost) {
				if (_ghost == SelectedObject && _mouseDownPoint != _lastMovePoint) {
					MoveObject(_mouseDownPoint);
				}
				RemoveGhostGraphic(false);
			} else if (_mouseDownPoint != _lastMovePoint) {
				if (InteractiveHandle != -1) {
					MoveHandle(InteractiveHandle, 
						_mouseDownPoint, 
						_lastMovePoint, 
						_mouseDownPoint);
				} else if (IsMoving) {
					MoveObject(_mouseDownPoint);
				}
			}
			StopInteraction(false);
		}

		/// 
		///  Raises the Interaction Started event.
		/// 
		/// 
		///  
		///  Interaction in the sense of this class boils down to Move&Rotate.
		///  and is therefore not related to General Diagram Interactions.
		///  
		///  
		/// 
		protected virtual void OnInteractionStarted() {
			if (IsMoving) {
				RaiseLocationChanging();
			} else if (InteractiveHandle == RotateHandleIndex) {
				RaiseRotationChanging();
			}
			if (InteractionStarted != null) {
				InteractionStarted(this, EventArgs.Empty);
			}
		}
		/// 
		///  Raises the Interaction Validated event.
		/// 
		/// 
		///  
		///  Interaction in the sense of this class boils down to Move&Rotate.
		///  and is therefore not related to General Diagram Interactions.
		///  
		/// 
		protected virtual void OnInteractionValidated() {
			if (IsMoving) {
				RaiseLocationChanged();
			} else if (InteractiveHandle == RotateHandleIndex) {
				// The function is generically used in order to remove tiny angle around epsilon
				// epsilon = 0.001f in order to get a clean rotated behavior.
				SelectedObject.Transform = SelectedObject.Transform.RemoveEpsilon(0.001f);
				RaiseRotationChanged();
			}
			if (InteractionValidated != null) {
				InteractionValidated(this, EventArgs.Empty);
			}
		}

		/// 
		///  Raises the Interaction Canceled event.
		/// 
		protected virtual void OnInteractionCanceled() {
			if (InteractionCanceled != null) {
				InteractionCanceled(this, EventArgs.Empty);
			}
		}

		public event EventHandler InteractionStarted;
		public event EventHandler InteractionValidated;
		public event EventHandler InteractionCanceled;

		// ***************** Moving & Copies helpers and other *****************

		// This function moves the edited object to a new location.
		// This can be overridden in order to perform some
		// specific operations on the selected graphic object. It is used by MoveObject().
		// Note that the new location is expressed in the parent coordinate system.
		protected virtual void DoMove(Point2D location) {
			EditedObject.Location = location;
		}

		// This function performs the effective copy of the selected object to a target container.
		protected virtual GraphicObject DoCopy(GraphicObject clone, GraphicContainer target, Point2D point) {
			DiagramUtil.AddGraphicObject(View, point, clone, target);
			return clone;
		}

		// This function performs the effective reparent of the selected object into a new parent.
		protected virtual void DoReparent(GraphicContainer target, Point2D point) {
			DiagramUtil.Reparent(View, point, SelectedObject, target);
		}

		protected virtual void DoRotate(Point2D center, float angle) {
			Transform t = EditedObject.Transform.RotateAt(angle, center);
			EditedObject.Transform = t;
		}

		/// <summary> This function moves a handle of the selected graphic object.</summary>
		/// <param name="index">Index of the handle being moved.</param>
		/// <param name="startPoint">Start position of the handle in view coordinates.</param>
		/// <param name="lastPoint">Last position of the handle in view coordinates.</param>
		/// <param name="point">Indicates the new location of the handle in view coordinate system of the current
		/// mouse position.</param>
		/// <remarks>Derived classes may override this to implement their own behavior on the handle movement.</remarks>
		protected virtual void MoveHandle(int index, Point2D startPoint, Point2D lastPoint, Point2D point) {
			switch (index) {
				case MoveRotationCenterHandleIndex:
					Transform transform = GetViewToSelectedObjectTransform();
					Point2D newRotationCenter = transform.TransformPoint(point);
					Rectangle2D objectBounds = SelectedObject.GeometryBounds;
					Point2D objectCenter = GeometryUtil.GetCenter(objectBounds);

					OnGraphicChanging(GraphicChange.GeometryBounds);
					// _rotationReference is the offset of the rotation center from the center of
					// the geometry bounds, in the object's own coordinates. It is stored as an
					// offset so that it follows the object when the object moves. The changing and
					// changed notifications keep the cached bounds and handle positions in step.
					_rotationReference = new Point2D(newRotationCenter.X - objectCenter.X, newRotationCenter.Y - objectCenter.Y);
					OnGraphicChanged(GraphicChange.GeometryBounds);
					break;
				// In case of rotation
				case RotateHandleIndex:
					// Compute a coordinate system from the parent...			
					Transform parentTransform = SelectedObjectParentToViewTransform;
					parentTransform = parentTransform.Inverse();
					// to a coordinate system stuck to the graphic object.
					Point2D pOrigin = parentTransform.TransformPoint(_rotationCenter);
					// The handle angle is measured against a horizontal axis through the rotation
					// center, in the parent's coordinates. The 100-unit length of that axis only
					// sets a direction.
					Point2D pOldHandle = parentTransform.TransformPoint(point);
					Point2D pAxisHandle = new Point2D(pOrigin.X + 100, pOrigin.Y);

					float angle = GeometryUtil.GetAngleBetweenVectors(pOrigin,
						pAxisHandle, pOrigin, pOldHandle);

					if (SnapToGrid) {
						angle = SnapHandleAngle(index, angle);
					}
					// We adjust the angle to the current angle of the object
					float currentSelectedObjectAngle =
						GeometryUtil.GetAngleFromTransform(EditedObject.Transform);
					// DoRotate applies a relative rotation, so the object's current angle is
					// subtracted from the target angle. For example, an object at 30 degrees with
					// the mouse at 45 degrees is rotated by 15 degrees. AdjustAngle brings the
					// difference back into its normal range.
					angle = GeometryUtil.AdjustAngle(angle - currentSelectedObjectAngle);

					DoRotate(pOrigin, angle);
					break;
				case MoveHandleIndex:
					// Moving the selected object
					MoveObject(point);
					break;
			}
		}

		/// 
		///  Gets a ghost graphic for the selected object.
		/// 
		/// 
		/// 
		///  This method may be overridden to give a different visualization of
		///  the ghost.
		/// 
		/// 
		///  
		protected virtual GraphicObject CreateGhostGraphic() {
			return DiagramUtil.CreateGhost(SelectedObject, false);
		}

		/// 
		///  Updates the geometry and orientation of the selected object 
		///  with the information of the ghost graphic.
		/// 
		/// 
		/// 
		///  This method may be overridden to customize the way
		///  an actual change occurs to the selected object.
		///  By default, this method changes the transform and location
		///  of the selected object according to the ghost graphic.
		///  
		/// 
		/// 
		///  
		/// The ghost graphic whose geometry and orientation we want to validate or copy
		/// onto the currently selected object.
		/// 
		/// 
		///  
		protected virtual void ValidateGhostGraphic(GraphicObject ghost) {
			EditedObject.Transform = ghost.Transform;
			EditedObject.Location = ghost.Location;
		}


		private void StartTransaction(string description) {
			// it is possible that the graphic is a member of a subdiagram without being
			// in an diagram with an IDESigner host. In this case, we must not start a transaction
			// this is why we perform a test over the site infor of the diagram.
			if (_currentTransaction == null && EditedObject.Site != null) {
				// A transaction is only opened when the edited object has a site. Only one
				// transaction is open at a time.
				_currentTransaction = DiagramUtil.CreateTransaction(EditedObject.Site, description);
				_endingTransaction = -1;
			}
		}

		private void StopTransaction(bool validate) {
			if (_currentTransaction != null) {
				if (validate) {
					_currentTransaction.Commit();
				} else {
					_currentTransaction.Cancel();
				}
				_currentTransaction = null;
			}
		}

		private string GetTransactionDescription() {
			// The description needs a name, so an empty or null name is replaced.
			string name = SelectedObject.Name;
			if (name == null || name.Length == 0) {
				name = "object";
			}

			string resource = null;

			if (IsMoving) {
				resource = ILOG.Diagrammer.Properties.Resources.SelectionGraphic_MoveDescription;
			} else if (InteractiveHandle != -1) {
				resource =
					GetHandleDescription(InteractiveHandle,HandleDescriptionType.Transaction);
			}

			if (resource == null) {
				resource =
					ILOG.Diagrammer.Properties.Resources.SelectionGraphic_ChangeDescription;
			}

			// The resource string is formatted with the object's name. An unnamed object is called
			// "object".
			return String.Format(resource, name);
		}

		// Restablish all transaction variables to their initial state
		private void ResetInteraction() {
			InteractiveHandle = -1;
			IsMoving = false;
			_interactionStarted = 0;
			_wasPrimarySelection = false;
		}

		// Stop current interaction.
		//     validate if true validate the change, false otherwise.
		private void StopInteraction(bool validate) {
			if (validate) {
				OnInteractionValidated();
				if (DiagramView != null) {
					DiagramView.OnInteractionValidated();
				}
			} else {
				OnInteractionCanceled();
				if (DiagramView != null) {
					DiagramView.OnInteractionCanceled();
				}
			}
			// This restores the visibility of the selected object, which may have been changed
			// while copying.
			SelectedObjectVisible = true;
			StopTransaction(validate);
			ResetInteraction();
		}

		private void UseGhostGraphic() {
			// When an instant move is not a copy, the "ghost" is the selected object itself. Edits
			// then apply directly, and RemoveGhostGraphic must never dispose it. A copy, or a
			// non-instant edit, gets a separate ghost from CreateGhostGraphic instead.
			if (_instantMoving && !_copying) {
				_ghost = SelectedObject;
			} else {
				_ghost = CreateGhostGraphic();
				if (!IsGhostTypeSupported(_ghost.GetType())) {
					// The ghost is rejected unless its type is supported.
					throw new InvalidCastException("Bad type for ghost graphic.");
				}
				_ghost.Changed += new GraphicChangeEventHandler(GhostGraphicChanged);
			}
		}

		// Removes the ghost graphic and optionally uses it to change the selected graphic's
		// geometry and orientation.
		//   validate Set to true if the selected is to be changed to accommodate for the ghost
		//    graphic's geometry and orientation.
		private GraphicObject RemoveGhostGraphic(bool validate) {
			if (_ghost == null) {
				return null;
			}

			GraphicObject ghost = _ghost;
			if (!_instantMoving) {
				// Only a separate ghost had a change handler attached to it.
				_ghost.Changed -= new GraphicChangeEventHandler(GhostGraphicChanged);
			}
			_ghost = null;

			try {
				if (!validate) {
					return null;
				}

				// A handle edit, such as a rotation, copies the ghost's transform and location
				// back inside one update batch.
				if (!IsMoving) {
					SelectedObject.BeginUpdate();
					try {
						ValidateGhostGraphic(ghost);
					} finally {
						SelectedObject.EndUpdate();
					}
				} else {
					bool copy = _copying;
					bool reparent = _reparenting;

					GraphicContainer graphicTarget = null;
					if (reparent) {
						graphicTarget = SelectionLayer.DropTarget;

						if (graphicTarget == null) {
							// Reparenting with no highlighted drop target means dropping into the
							// view's content.
							graphicTarget = ViewContent;
						}
					}

					if (graphicTarget == null) {
						graphicTarget = SelectedObject.LogicalParent;
					}

					// A plain move within the same parent still needs move permission. Copies and
					// reparents are decided by their own checks.
					if (!copy && graphicTarget == SelectedObject.LogicalParent) {
						if (!CanMoveSelectedObject || !DiagramUtil.CanChangeLocation(SelectedObject)) {
							return null;
						}
					}

					// Computes the ghost location in view coordinates.
					Transform toPointTransform = SelectedObjectParentToViewTransform;
					// Copy and reparent take view coordinates, so the ghost location is converted
					// out of its parent's coordinate system.
					Point2D point = toPointTransform.TransformPoint(ghost.Location);

					if (copy) {
						return CopyObject(graphicTarget, point);
					} else {
						ReparentObject(graphicTarget, point);
					}
				}
			}finally {
				// The ghost is disposed only when it is a separate object. In instant moving it is
				// the selected object and must stay alive.
				if (ghost != SelectedObject) {
					ghost.Dispose();
				}
				InvalidateGeometry();
			}
			return null;
		}

		GraphicObject _ghost;

		void GhostGraphicChanged(object sender, GraphicChangeEventArgs args) {
			// Changes to the ghost's styled bounds invalidate this graphic, so the area it covers
			// is repainted.
			if ((args.GraphicChange & GraphicChange.StyledBoundsMask) != 0) {
				InvalidateGeometry();
			}
		}

		/// 
		///  Provides a way to retrieve ToolTip information for a specified point.
		/// 
		///  
		///  
		///  
		///  The ToolTip data for point, using the
		///  specified transform.
		///  
		///
		/// 
		/// 
		///  
		public override GraphicObject.ToolTipData GetToolTipData(Point2D point,
			Transform t) {
			point = t.Inverse().TransformPoint(point);
			int handleIndex = HitTestHandle(point);
			// Checking if a handle was actually hit.
			if (handleIndex == -1) {
				return GraphicObject.ToolTipData.Empty;
			} else {
				List<Point2D> handles = GetHandlePoints();
				Region handleRegion =	new Region(
					GetHandleRect(handles[handleIndex], 
								  GetHandleType(handleIndex)));
				t.TransformRegion(handleRegion);
				return new ToolTipData(handleRegion,
					GetHandleDescription(
					handleIndex, HandleDescriptionType.ToolTip));
			}
		}

		private enum SelectionGraphicSize {
			Normal,
			SmallWidth,
			SmallHeight,
			Small = (SmallWidth | SmallHeight)
		}

		internal Cursor GetRotationCursor(float angle) {
			// Adding 22 centers each 45-degree sector on its direction, so that index 0 (east)
			// covers roughly -22 to 23 degrees. For example, 10 gives 32, index 0, east; 30 gives
			// 52, index 1, south-east.
			angle = GeometryUtil.AdjustAngle(angle+22);
			int cursorIndex = (int)angle/45;
			switch (cursorIndex) {
				case 0:
					return _rotationECursor;
				case 1:
					return _rotationSECursor;
				case 2:
					return _rotationSCursor;
				case 3:
					return _rotationSWCursor;
				case 4:
					return _rotationWCursor;
				case 5:
					return _rotationNWCursor;
				case 6:
					return _rotationNCursor;
				case 7:
					return _rotationNECursor;
				default:
					return _rotationCursor;
			}
		}

		/// <summary>
		/// Gets the cursor to use when the mouse hovers a specific
		/// handle.
		/// 
		/// </summary>
		/// <param name="index">Is the index in the list returned
		/// by GetHandlePoints for the handle hit.</param>
		/// <returns>The cursor to display.</returns>
		protected virtual System.Windows.Forms.Cursor GetHandleCursor(int index) {
			switch (index) {
				case RotateHandleIndex:
					// Compute a coordinate system from the parent...
					Transform t = GetSelectedObjectToViewTransform();
					float viewAngle = GeometryUtil.GetAngleFromTransform(t);
					return GetRotationCursor(viewAngle);
				case MoveHandleIndex:
					bool copy;
					bool reparent;
          				if (InInteraction) {
          					copy = _copying;
          					reparent = _reparenting;
          				} else {
          					copy = CanCopySelectedObject;
          					reparent = CanReparentSelectedObject;
          				}
          				return GetMoveObjectCursor(copy, reparent);
				default:
					return Cursors.SizeAll;
			}
		}
		/// <summary> 
		/// Similar to GetHandleCursor, but gets the cursor to use when
		/// the handle is being moved.
		/// </summary>
		/// <param name="index">Is the index in the list returned
		/// by GetHandlePoints for the handle hit.</param>
		/// <returns>The cursor to display.</returns>
		protected virtual System.Windows.Forms.Cursor GetHandleMovingCursor(int index) {
			switch (index) {
				case RotateHandleIndex:
					return GetHandleCursor(index);
				case MoveHandleIndex:
					return GetMoveObjectCursor(_copying, _reparenting);
				default:
					return Cursors.Cross;
			}
		}

		/// 
		///  Returns the cursor to display
		///  when hovering the parts of the selection that produce a move.
		/// 
		///  
		/// 
		/// The boolean specifying whether the Cursor is under copy mode.
		/// 
		///  The boolean specifying whether we have also a reparent mode in addition with the copy mode.
		///  
		///  
		/// 
		protected virtual Cursor GetMoveObjectCursor(bool copy, bool reparent) {
			if (copy) {
				// copy and reparent (yes)
				return reparent ? _copyAndReparentCursor : _copyCursor;
			} else {
				// copy and reparent (no)
				return reparent ? _reparentCursor : Cursors.SizeAll;
			}
		}

		/// 
		///  Returns the cursor to display
		///  while the selected object is being moved.
		/// 
		///  
		/// 
		/// The boolean specifying whether the Cursor
		/// is under copy mode.
		/// 
		///  The boolean specifying whether we have also a reparent mode in addition with the copy mode.
		///  
		/// 
		///  
		protected virtual Cursor GetMovingObjectCursor(bool copy, bool reparent) {
			if (copy) {
				// copy and reparent (yes)
				return reparent ? _copyAndReparentCursor : _copyCursor;
			} else {
				// copy and reparent (no)
				return reparent ? _reparentCursor : Cursors.SizeAll;
			}
		}
	}
}
