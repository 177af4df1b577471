using System;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer {

	/// <summary>
	/// Base class for selection graphics.
	/// </summary>
	/// <remarks>
	/// By default, all <see cref="GraphicObject">graphic objects</see> have the same selection
	/// graphic, depending on their type (<see cref="GraphicSelectionGraphic"/>,
	/// <see cref="GraphicArraySelectionGraphic"/>,
	/// <see cref="NodeSelectionGraphic"/>, <see cref="ContainerSelectionGraphic"/> or
	/// <see cref="LinkSelectionGraphic"/>).
	/// However, it is possible to specify a custom selection graphic or use
	/// a selection graphic factory.
	/// </remarks>
	[ToolboxItem(false)]
	public abstract class SelectionGraphic : GraphicObject {
		internal SelectionLayer _selectionLayer;
		private GraphicObject _object;
		internal Rectangle2D _renderBounds = Rectangle2D.Invalid;
		private Transform _renderBoundsTransform;

		/// <summary>
		/// Initializes a new instance of <see cref="SelectionGraphic"/> for a <see cref="GraphicObject"/>.
		/// </summary>
		/// <param name="obj">The graphic object to be selected.</param>
		protected SelectionGraphic(GraphicObject obj) {
			if (obj==null) {
				throw new ArgumentNullException("obj");
			}
			// IsTypeSupported is virtual and is called from the constructor, so an override runs
			// before the fields of the derived class are initialized.
			if (!IsTypeSupported(obj.GetType())) {
				throw new InvalidCastException("Bad object type for selection graphic.");
			}
			_object = obj;
			// The handle subscribes to the selected object and to its parent chain. Dispose
			// removes both subscriptions, so a disposed handle no longer reacts to changes.
			_object.Changed       += new GraphicChangeEventHandler(SelectedObjectChanged);
			_object.ParentChanged += new GraphicChangeEventHandler(ParentSelectedObjectChanged);
		}

		/// <summary>
		/// Disposes this <see cref="SelectionGraphic"/>.
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// A new delegate can be used for removal because delegate equality compares the
				// target and the method.
				_object.Changed       -= new GraphicChangeEventHandler(SelectedObjectChanged);
				_object.ParentChanged -= new GraphicChangeEventHandler(ParentSelectedObjectChanged);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Determines if the type is supported by this selection graphic.
		/// </summary>
		/// <param name="type">Type to be tested.</param>
		/// <returns><c>true</c> if the type is supported, <c>false</c> otherwise.</returns>
		/// <remarks>
		/// <para>
		/// <see cref="SelectionGraphic"/> classes override this method to further limit the
		/// types of graphic objects they support.
		/// </para>
		/// </remarks>
		/// <seealso cref="IsGhostTypeSupported"/>
		protected virtual bool IsTypeSupported(Type type) {
			return typeof(GraphicObject).IsAssignableFrom(type);
		}

		/// <summary>
		/// Determines if the type is supported for ghost display by this selection graphic.
		/// </summary>
		/// <param name="type">Type to be tested.</param>
		/// <returns><c>true</c> if the type is supported, <c>false</c> otherwise.</returns>
		/// <remarks>
		/// <para>
		/// <see cref="SelectionGraphic"/> classes override this method to further limit the
		/// types of details they support for ghost display on top of graphic objects.
		/// </para>
		/// <para>
		/// The default behavior is to delegate to the <see cref="IsTypeSupported"/> method.
		/// </para>
		/// </remarks>
		/// <seealso cref="IsTypeSupported"/>
		protected virtual bool IsGhostTypeSupported(Type type) {
			return IsTypeSupported(type);
		}

		internal SelectionService Selection {
			get { return (_selectionLayer == null) ? null : _selectionLayer.Selection; }
		}

		internal SelectionLayer SelectionLayer {
			get { return _selectionLayer; }
			set {
				// Attaching the handle to a layer, or detaching it, changes View and ViewContent,
				// so visibility has to be worked out again.
				_selectionLayer = value;
				UpdateVisibility();
			}
		}

		internal GraphicContainer ViewContent {
			get { return (View == null) ? null : View.Content; }
		}

		internal ILOG.Diagrammer.Windows.Forms.DiagramView DiagramView {
			get { return View as ILOG.Diagrammer.Windows.Forms.DiagramView; }
		}

		/// <summary>
		/// The diagram view this <see cref="SelectionGraphic"/>
		/// belongs to.
		/// </summary>
		public IDiagramView View {
			get { return (_selectionLayer == null) ? null : _selectionLayer.View; }
		}

		/// <summary>
		/// The <see cref="GraphicObject">graphic object</see> selected
		/// by this <see cref="SelectionGraphic"/>.
		/// </summary>
		public GraphicObject SelectedObject {
			get { return _object; }
		}

		/// <summary>
		/// Determines if the selected object is the primary selection.
		/// </summary>
		/// <returns>
		/// <c>true</c> if the selected object is the primary selection,
		/// <c>false</c> otherwise.
		/// </returns>
		public bool IsPrimarySelection {
			// This is false when the handle is not attached to a selection layer.
			get { return (Selection != null && Selection.PrimarySelection == SelectedObject); }
		}


		/// <summary>
		/// This gives null when the object has no site, for example when it is not hosted in a
		/// designer. SetStatusBarText then does nothing.
		/// </summary>
		private ILOG.Diagrammer.Design.IDiagrammerEditorService GetDiagrammerEditorService() {
			return (SelectedObject==null || SelectedObject.Site==null) ? null
				: SelectedObject.Site.GetService(typeof(ILOG.Diagrammer.Design.IDiagrammerEditorService))
					as ILOG.Diagrammer.Design.IDiagrammerEditorService;
		}

		internal void SetStatusBarText(string text) {
			ILOG.Diagrammer.Design.IDiagrammerEditorService srv = GetDiagrammerEditorService();
			if (srv != null) {
				if (text!=null) {
					srv.SetStatusBarText(text);
				} else {
					// A null text puts the status bar back to its idle "Ready" message.
					srv.SetStatusBarText("Ready");
				}
			}
		}

		/// <summary>
		/// Determines the transformation which maps coordinates from
		/// the parent of the selected object to the view coordinate space.
		/// </summary>
		internal Transform SelectedObjectParentToViewTransform {
			// This throws when the selected object has no parent.
			get { return SelectedObject.Parent.GetTransformToView(View); }
		}

		/// <summary>
		/// Determines the transformation which maps coordinates from
		/// the space of the selected object to the view coordinate space.
		/// </summary>
		/// <returns>
		/// The transformation from the coordinate space of the selected
		/// object to the view coordinate space.
		/// </returns>
		public virtual Transform GetSelectedObjectToViewTransform() {
			return SelectedObject.GetGeometryToViewTransform(View);
		}

		/// <summary>
		/// Determines the transformation which maps coordinates from
		/// the view coordinate space to the space of the selected object.
		/// </summary>
		/// <returns>
		/// The transformation from coordinate space of the view to the
		/// coordinate space of the selected object.
		/// </returns>
		public Transform GetViewToSelectedObjectTransform() {
			// This inverts the object-to-view transform on every call. Callers that map many
			// points should use the list overloads, which compute the transform once.
			return GetSelectedObjectToViewTransform().Inverse();
		}

		/// <summary>
		/// Transforms the specified points from the selected object's coordinate space
		/// into the view coordinate space.
		/// </summary>
		/// <param name="pts">Points to be transformed.</param>
		public void TransformSelectedObjectToViewPoints(IList<Point2D> pts) {
			GetSelectedObjectToViewTransform().TransformPoints(pts);
		}

		/// <summary>
		/// Transforms the specified point from the selected object's coordinate space
		/// into the view coordinate space.
		/// </summary>
		/// <param name="point">Point to be transformed.</param>
		/// <returns>The new point.</returns>
		public Point2D TransformSelectedObjectToViewPoint(Point2D point) {
			return GetSelectedObjectToViewTransform().TransformPoint(point);
		}

		/// <summary>
		/// Transforms the specified points from the view coordinate space
		/// into the selected object's coordinate space.
		/// </summary>
		/// <param name="pts">Points to be transformed.</param>
		public void TransformViewToSelectedObjectPoints(IList<Point2D> pts) {
			GetViewToSelectedObjectTransform().TransformPoints(pts);
		}

		/// <summary>
		/// Transforms the specified point from the view coordinate space
		/// into the selected object's coordinate space.
		/// </summary>
		/// <param name="point">Point to be transformed.</param>
		/// <returns>The new point.</returns>
		public Point2D TransformViewToSelectedObjectPoint(Point2D point) {
			return GetViewToSelectedObjectTransform().TransformPoint(point);
		}

		/// <summary>
		/// Sets the selection graphic's geometry bounds.
		/// </summary>
		/// <param name="rect">New geometry bounds.</param>
		/// <remarks>
		/// The actual geometry bounds are those of the selected
		/// objects: no modification will occur.
		/// </remarks>
		protected override void SetGeometryBounds(Rectangle2D rect) {
			// Does nothing: Geometry bounds are those of the selected object.
		}

		/// <summary>
		/// Sets the styled bounds of the selection graphic.
		/// </summary>
		/// <remarks>
		/// The actuel styled bounds are those of the selected
		/// objects: no modification will occur.
		/// </remarks>
		/// <param name="t">Transform to which the specified rectangle is relative, or <c>null</c> for the view coordinate space.</param>
		/// <param name="rect">New styled bounds.</param>
		public override void SetBounds(Transform t, Rectangle2D rect) {
			// Does nothing: Styled bounds are those of the selected object.
		}

		/// <summary>
		/// Gets the rendering bounds of the object in the specified transformation.
		/// </summary>
		/// <param name="t">Transform to which bounds are relative, or <c>null</c> for the view coordinate space.</param>
		/// <returns>The rendering bounds.</returns>
		/// <remarks>
		/// The rendering bounds take into account the object's styling information.
		/// In particular, this method takes in account the shadow offset using the
		/// StencilLocation styling attribute of <see cref="ShadowStyle"/>, and the
		/// pen width location of the shape using the backstyle's Location attribute of
		/// <see cref="IBackStyle"/> implementations.
		/// </remarks>
		public override Rectangle2D GetStyledBounds(Transform t) {
			// The bounds are cached together with the transform t they were computed for, and are
			// computed again when t differs. InvalidateBounds resets the cache, and it runs on every
			// styled-bounds change that reaches OnGraphicChanged.
			if (_renderBounds.IsInvalid || !object.Equals(_renderBoundsTransform, t)) {
				_renderBounds = base.GetStyledBounds(t);
				_renderBoundsTransform = t;
			}
			return _renderBounds;
		}

		/// <summary>
		/// Determines the intersection of the selection graphic and the specified region.
		/// </summary>
		/// <param name="region">Region with which to perform intersection testing, in view coordinates.</param>
		/// <param name="context">Context for methods which calculate information about the object.</param>
		/// <returns>
		/// <c>true</c> if the 2D representation of this <see cref="SelectionGraphic"/>
		/// contains or is partially contained within the specified region,
		/// <c>false</c> otherwise.
		/// </returns>
		/// <remarks>
		/// For simplicity in hit detection, selection graphics do not return
		/// objects with intersections with the specified regions.
		/// </remarks>
		protected override bool IntersectsCore(System.Drawing.Region region, DrawingContext context) {
			// Hit testing never reports the handle itself, so clicks reach the objects underneath
			// it.
			return false;
		}

		internal void ObjectReselectedInternal() {
			ObjectReselected();
		}

		/// <summary>
		/// Called when the selected object has been reselected.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Selection graphics may implement this method in order to behave
		/// differently depending on the selection of the object.
		/// </para>
		/// </remarks>
		protected virtual void ObjectReselected() {
		}

		private void ParentSelectedObjectChanged(object sender, GraphicChangeEventArgs arg) {
			if ((arg.GraphicChange & GraphicChange.VisibilityMask)!=0) {
				UpdateVisibility();
			} else if ((arg.GraphicChange & GraphicChange.TransformMask)!=0) {
				// Walks from the selected object's parent up to, but not including, the view
				// content. Only a transform change on one of those ancestors moves the object in
				// view space, so changes anywhere else are ignored.
				for (GraphicContainer c=_object.Parent,vc=ViewContent;
				     c!=null && c!=vc;
				     c=c.Parent) {
					if (c == arg.Source as GraphicContainer) {
						InvalidateGeometry();
						return;
					}
				}
			}
		}

		private void SelectedObjectChanged(object sender, GraphicChangeEventArgs args) {
			// A visibility change already invalidates the geometry inside UpdateVisibility, which
			// is why the bounds branch is skipped. OnSelectedObjectChanged still runs for every
			// change.
			if ((args.GraphicChange & GraphicChange.VisibilityMask)!=0) {
				UpdateVisibility();
			} else if ((args.GraphicChange & GraphicChange.StyledBoundsMask) != 0 ||
			    (args.GraphicChange & GraphicChange.PropertyMask) != 0) {
				InvalidateGeometry();
			}
			OnSelectedObjectChanged(args);
		}
		
		/// <summary>
		/// Called when the attached graphic object has changed.
		/// </summary>
		/// <param name="args">Arguments for the event.</param>
		/// <remarks>
		/// <para>
		/// This method is called when the <see cref="SelectedObject"/> has changed.
		/// </para>
		/// </remarks>
		protected virtual void OnSelectedObjectChanged(GraphicChangeEventArgs args) {
		}
		
		private void UpdateVisibility() {
			GraphicContainer vc = ViewContent;
			GraphicObject c = _object;
			// Climbs the parent chain until the view content is reached or a collapsed ancestor is
			// found. If the loop stops on a collapsed ancestor, the object is hidden somewhere
			// below the view, so the handle has to collapse as well.
			while (c != null && c != vc && !c.IsCollapsed) {
				c = c.Parent;
			}
			Visibility visib;
			// Reaching null means the object is not under the view content at all. It is still
			// treated as visible rather than collapsed.
			if (c == null || c == vc) {
				visib = Visibility.Visible;
			} else {
				visib = Visibility.Collapsed;
			}
			// Visibility is written only when it actually changes, which avoids firing a change
			// event when the value is already correct.
			if (Visibility != visib) {
				Visibility = visib;
			}
			// The geometry is invalidated on every call, even when visibility stays the same,
			// because a change to the layer or to an ancestor can still move the handle.
			InvalidateGeometry();
		}

		internal void InvalidateBounds() {
			_renderBounds = Rectangle2D.Invalid;
		}

		internal void GeometryChanging() {
			OnGraphicChanging(GraphicChange.GeometryBounds);
		}
		
		internal void GeometryChanged() {
			OnGraphicChanged(GraphicChange.GeometryBounds);
		}
		
		/// <summary>
		/// The Changing notification has to be sent before the Changed one. Because GeometryBounds
		/// falls under the styled-bounds mask, the override of OnGraphicChanged also clears the
		/// cached render bounds here.
		/// </summary>
		internal void InvalidateGeometry() {
			GeometryChanging();
			GeometryChanged();
		}
		
		/// <summary>
		/// Called when the graphic has changed.
		/// </summary>
		/// <param name="args">Arguments for the event.</param>
		protected override void OnGraphicChanged(GraphicChangeEventArgs args) {
			// Clearing the cache before calling the base class means that any listener asking for
			// GetStyledBounds gets freshly computed bounds.
			if ((args.GraphicChange & GraphicChange.StyledBoundsMask) != 0) {
				InvalidateBounds();
			}
			base.OnGraphicChanged(args);
		}

		#region Selection types registration

		/// <summary>
		/// This dictionary associates a graphic object type to the selection graphic type
		/// which should be created for it.
		/// </summary>
		private static Dictionary<Type, Type> _selectionTypes = new Dictionary<Type, Type>();

		/// <summary>
		/// Registers a selection graphic type for a given graphic object type.
		/// </summary>
		/// <param name="type">Type of graphic object for which to use selection type.</param>
		/// <param name="selectionType">Selection graphic type to use.</param>
		public static void RegisterSelectionGraphicType(Type type, Type selectionType) {
			// This replaces any earlier entry for the same type. Later lookups use this entry in
			// preference to the type's attribute.
			_selectionTypes[type] = selectionType;
		}

		/// <summary>
		/// Reads SelectionGraphicAttribute only from the exact type passed in. This returns null
		/// when the attribute is absent, and it can also return null when Type.GetType cannot
		/// resolve the name.
		/// </summary>
		private static Type GetSelectionObjectType(Type type) {
			SelectionGraphicAttribute attr = (SelectionGraphicAttribute) Attribute.GetCustomAttribute(type, typeof(SelectionGraphicAttribute));
			Type selectionType;
			if (attr != null) {
				try {
					selectionType = System.Type.GetType(attr.SelectionGraphicType);
				} catch (Exception) {
					// Any exception from Type.GetType, such as a malformed name or a load failure,
					// is reported as an ArgumentException that carries the type name.
					throw new ArgumentException("Cannot find type for selection graphic object : " + attr.SelectionGraphicType);
				}
			} else {
				return null;
			}
			return selectionType;
		}
		
		private static Type GetCachedSelectionObjectType(Type type) {
			Type selectionType = null;
			// A null value stored by RegisterSelectionGraphicType counts as a cache miss, so the
			// attribute lookup runs again.
			if (_selectionTypes.TryGetValue(type, out selectionType) && selectionType!=null) {
				// Came from cache
				return selectionType;
			}
			// Cache the Reflected type
			selectionType = GetSelectionObjectType(type);
			// Only non-null results are cached. Types that have no attribute are looked up through
			// reflection on every call.
			if (selectionType != null) {
				_selectionTypes[type] = selectionType;
			}
			return selectionType;
		}
		
		/// <summary>
		/// Creates the selection graphic for the <see cref="GraphicObject"/>.
		/// </summary>
		/// <param name="obj">Object for which to create default selection graphics.</param>
		/// <returns>The created selection graphic.</returns>
		public static SelectionGraphic CreateDefaultSelectionGraphic(GraphicObject obj) {
			if (obj==null) {
				throw new ArgumentNullException("obj");
			}
			
			// Returns null when no selection type is known for the object's type.
			SelectionGraphic sel = null;
			// Lookup in the dictionary
			Type selectionType = GetCachedSelectionObjectType(obj.GetType());
			if (selectionType!=null) {
				// Assumes the selection type has a public constructor that takes the object. The
				// "as" cast gives null when the created instance is not a SelectionGraphic.
				sel = Activator.CreateInstance(selectionType, new object[] {obj}) as SelectionGraphic;
			}
			return sel;
		}

		/// <summary>
		/// Determines if events should be dispatched from the specified target to its selected
		/// object.
		/// </summary>
		/// <param name="target">Target of the dispatched events.</param>
		/// <param name="selectable">Selected object.</param>
		/// <returns><c>true</c> if events should be dispatched, <c>false</c> otherwise.</returns>
		internal static bool ReflectShouldDispatchEvent(GraphicObject target, GraphicObject selectable) {
			Type type = selectable.GetType();
			
			// The registration dictionary is not consulted here. Only the attribute on the
			// selected object's type decides the result.
			SelectionGraphicAttribute attr = (SelectionGraphicAttribute) Attribute.GetCustomAttribute(type, typeof(SelectionGraphicAttribute));
			if (attr==null) {
				return false;
			}
			
			Type sgType = null;
			try {
				sgType = System.Type.GetType(attr.SelectionGraphicType);
			} catch (Exception) {
				throw new ArgumentException("Cannot find type for selection graphic object : " + attr.SelectionGraphicType);
			}
			if (sgType == null) {
				return false;
			}
			try {
				// Looks for a public static ShouldDispatchEvents(GraphicObject, GraphicObject) on
				// the selection type. If there is no such method, the result is false.
				MethodInfo mi = sgType.GetMethod("ShouldDispatchEvents",
					BindingFlags.Public | BindingFlags.Static,
					null,
					new Type[] {typeof(GraphicObject), typeof(GraphicObject)}, null);
				if (mi != null) {
					object ret = mi.Invoke(null, new object[] { target, selectable });
	
					// Any exception raised by the invoked method, or by the cast to bool, is
					// caught below, and the result is then false.
					return (bool) ret;
				}
			} catch (Exception ex) {
				string stack = ex.StackTrace;
			}
			return false;
		}

		#endregion // Selection types registration
	}
}
