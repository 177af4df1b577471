using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Windows.Forms
{
   /// <summary>
   /// A view interactor that creates <see cref="GraphicObject"/> instances
   /// in a <see cref="GraphicView">view</see>.
   /// </summary>
   /// <remarks>
   /// <para>
   /// This class provides an easy way to create instances of graphic objects
   /// within a view. It manages the spatial construction interaction, the 
   /// creation of graphic objects and the insertion of these shapes in the
   /// model of the current <see cref="GraphicView">view</see>. In order to
   /// use it, you must specify a factory responsible for the creation of
   /// the graphic objects: the creation interactor merely deals with the
   /// spatial construction and creation of shape instances. 
   /// One way to interact with this class is to use a 
   /// <see cref="ILOG.Diagrammer.Toolbars.ShapeToolbar"/> to which you can
   /// pass the instances of <see cref="CreateGraphicObjectInteractor"/> that
   /// you need. 
   /// </para>
   /// </remarks>
   public class CreateGraphicObjectInteractor:
      DragRectangleInteractor,
      IGraphicObjectFactoryProvider,
      IGraphicObjectFactory,
      IFillProvider,
      IStrokeProvider,
      IServiceProvider
   {
      #region public

      /// <summary>
      /// Creates a new instance of the <see cref="CreateGraphicObjectInteractor"/> class.
      /// </summary>
      /// <remarks>
      /// <para>
      /// This factory method creates a new instance of the 
      /// <see cref="CreateGraphicObjectInteractor"/>. By default this
      /// class listens to the <see cref="MouseButtons.Left">left button of the mouse</see>.
      /// </para>
      /// </remarks>
      public CreateGraphicObjectInteractor ()
         : this (MouseButtons.Left)
      {
      }

      /// <summary>
      /// Creates a new instance of the <see cref="CreateGraphicObjectInteractor"/> class.
      /// </summary>
      /// <param name="button">
      /// The mouse button that the new interactor will listen to.
      /// </param>
      public CreateGraphicObjectInteractor (MouseButtons button)
         : this (CreateGraphicObjectInteractor.RectFactory, button)
      {
      }

      /// <summary>
      /// Creates a new instance of the <see cref="CreateGraphicObjectInteractor"/>
      /// with the specified factory.
      /// </summary>
      /// <param name="shapeFactory">
      /// The factory that the new interactor will use to create instances
      /// of graphic objects.
      /// </param>
      public CreateGraphicObjectInteractor (IGraphicObjectFactory shapeFactory)
         : this (shapeFactory, MouseButtons.Left)
      {
      }

      /// <summary>
      /// Creates a new instance of the <see cref="CreateGraphicObjectInteractor"/>
      /// with the specified factory and mouse buttons.
      /// </summary>
      /// <param name="shapeFactory">
      /// The factory that the new interactor will use to create instances
      /// of graphic objects.
      /// </param>
      /// <param name="buttons">
      /// The mouse buttons that the new interactor will listen to.
      /// </param>
      public CreateGraphicObjectInteractor (IGraphicObjectFactory shapeFactory, MouseButtons buttons)
         : base (buttons)
      {
         // Goes through the property setter, so a null factory throws here as well.
         Factory = shapeFactory;
      }

      /// <summary>
      /// The default factory that is used to create rectangular shapes.
      /// </summary>
      public static readonly IGraphicObjectFactory RectFactory
         = new GenericGraphicObjectFactory (typeof (Graphic.Rect));

      /// <summary>
      /// The default factory that is used to create elliptic shapes.
      /// </summary>
      public static readonly IGraphicObjectFactory EllipseFactory
         = new GenericGraphicObjectFactory (typeof (Graphic.Ellipse));

      /// <summary>
      /// The default factory that is used to create instances of arc shapes.
      /// </summary>
      public static readonly IGraphicObjectFactory ArcFactory
         = new ArcShapeFactory ();

      /// <summary>
      /// The default factory that is used to create pie shape instances.
      /// </summary>
      public static readonly IGraphicObjectFactory PieFactory
         = new PieShapeFactory ();

      /// <inheritdoc/>
      /// <remarks>
      /// The cursor of the previous view is restored and the
      /// <see cref="Cursor"/> of this interactor is set on the new view.
      /// </remarks>
      protected override void OnViewChanged (ViewChangedEventArgs args)
      {
         // The previous view gets its own cursor back before this interactor's cursor is applied
         // to the new one.
         if (args.OldView != null)
            args.OldView.RestoreCursor ();

         if (args.NewView != null)
            SetViewCursor (Cursor);

         base.OnViewChanged (args);
      }

      /// <summary>
      /// Gets or sets a value indicating whether it can create a new
      /// object by clicking once in a view or if it needs a complete
      /// drag rectangle.
      /// </summary>
      /// <remarks>
      /// <para>
      /// Changing this property changes the behavior of the interactor.
      /// If set to false (default case), the interactor will behave in the
      /// usual way which means that a drag-rectangle (all object between down
      /// and up point) is required to create a new instance of a shape.
      /// </para>
      /// <para>
      /// If CreateOnClick is set to true, clicking once (creating a small/zero
      /// drag-rectangle) will always create a new shape of the <see cref="Factory">default size</see>.
      /// </para>
      /// </remarks>
      [DefaultValue(false), LocalizedCategory("Behavior"), LocalizedDescription("CreateObject_CreateOnClick")]
      public bool CreateOnClick
      {
         #region Get Set
         get { return _createOnClick; }

         set
         {
            if (_createOnClick != value)
            {
               _createOnClick = value;
               OnCreateOnClickChanged (EventArgs.Empty);
            }
         }
         #endregion Get Set
      }
      internal bool _createOnClick;

      /// <summary>
      /// Raised when the value of the <see cref="CreateOnClick"/>
      /// property has changed.
      /// </summary>
      /// <seealso cref="CreateOnClick"/>
      /// <seealso cref="OnCreateOnClickChanged"/>
      [LocalizedDescription("CreateGraphicObjectInteractor_CreateOnClickChangedDescription")]
      [LocalizedCategory("PropertyChanged")]
      public event EventHandler CreateOnClickChanged
      {
         add { Events.AddHandler (EventCreateOnClickChanged, value); }
         remove { Events.RemoveHandler (EventCreateOnClickChanged, value); }
      }

      /// <summary>
      /// Raises the <see cref="CreateOnClickChanged"/> event.
      /// </summary>
      /// <param name="e">The event arguments.</param>
      /// <seealso cref="CreateOnClickChanged"/>
      /// <seealso cref="CreateOnClick"/>
      protected virtual void OnCreateOnClickChanged (EventArgs e)
      {
         FireEvent (EventCreateOnClickChanged, e);
      }

      /// <summary>
      /// Gets or sets a value indicating whether the shapes created by this
      /// instance are aligned with the diagram grid, provided that the view
      /// that uses it has the <see cref="GraphicView.SnapConstraints"/>
      /// property set to include <see cref="SnapConstraints.SnapToGrid"/>.
      /// </summary>
      /// <remarks>
      /// <para>
      /// By default this value is set to <code>true</code>. If the
      /// value is <code>false</code>, this interactor will never align the
      /// origin of its shapes, and will never resize them so that they
      /// have a width and a height that are multiples of the
      /// <see cref="GridStyle.GridSpacing"/> property, even if the
      /// <see cref="GraphicView.SnapConstraints"/> property of the
      /// <see cref="View"/> that the interactor manipulates includes our
      /// <see cref="SnapConstraints.SnapToGrid"/> constraint.
      /// </para>
      /// </remarks>
      [DefaultValue(true)]
      [LocalizedDescription("CreateGraphicObjectInteractor_SnapToGridDescription")]
      [LocalizedCategory("Behavior")]
      public bool SnapToGrid
      {
         get
         {
            return _snapToGrid;
         }
         set
         {
            if (_snapToGrid != value)
            {
               _snapToGrid = value;
               OnSnapToGridChanged (EventArgs.Empty);
            }
         }
      }
      internal bool _snapToGrid = true;

      /// <summary>
      /// Occurs when the value of the <see cref="SnapToGrid"/> property has changed.
      /// </summary>
      [LocalizedDescription("CreateGraphicObjectInteractor_SnapToGridChangedDescription")]
      [LocalizedCategory("PropertyChanged")]
      public event EventHandler SnapToGridChanged
      {
         add { Events.AddHandler (EventSnapToGridChanged, value); }
         remove { Events.RemoveHandler (EventSnapToGridChanged, value); }
      }

      /// <summary>
      /// Raises the <see cref="SnapToGridChanged"/> event.
      /// </summary>
      /// <param name="e">The event arguments.</param>
      protected virtual void OnSnapToGridChanged (EventArgs e)
      {
         FireEvent (EventSnapToGridChanged, e);
      }

      /// <inheritdoc/>
      /// <summary>
      /// Constrains the aspect ratio of the created shape while the
      /// Shift key is pressed.
      /// </summary>
      protected internal override void OnKeyDown(KeyEventArgs e)
      {
         if (e.KeyCode == Keys.ShiftKey)
         {
            // Holding Shift forces a 1:1 aspect ratio; releasing it sets 0 in OnKeyUp, which ends
            // the constraint.
            AspectRatio = 1;
         }
         else
         {
            base.OnKeyDown(e);
         }
      }

      /// <inheritdoc/>
      /// <seealso cref="CreateGraphicObjectInteractor.OnKeyDown"/>
      protected internal override void OnKeyUp(KeyEventArgs e)
      {
         if (e.KeyCode == Keys.ShiftKey)
         {
            AspectRatio = 0;
         }
         else
         {
            base.OnKeyUp(e);
         }
      }

      /// <inheritdoc/>
      protected override void OnAspectRatioChanged(EventArgs e)
      {
         Rectangle2D oldDragRectangle = DragRectangle;

         // The drag rectangle is recomputed from the current mouse position so a key press changes
         // it without any mouse move.
         ComputePoints((Point2D)_view.PointToClient (Control.MousePosition));

         // The union of the old and new rectangles is repainted so no trace of the previous
         // rectangle is left behind.
         InvalidateView(
            DrawUtil.CropRectangle((System.Drawing.RectangleF)
            Rectangle2D.Union (oldDragRectangle, DragRectangle)));
      }

      /// <summary>
      /// Gets or sets the factory that is used to create instances of shapes
      /// managed by this class.
      /// </summary>
      [Browsable(false)]
      public IGraphicObjectFactory Factory
      {
         get { return _factory; }

         set
         {
            // A null factory is rejected, so CreateGraphicObject never sees a null factory through
            // this setter.
            if (value == null)
            {
               throw new ArgumentNullException ("value",
                  "Factory cannot be null.");
            }
            if (_factory != value)
            {
               _factory = value;
               OnFactoryChanged(EventArgs.Empty);
            }
         }
      }

      internal bool ShouldSerializeFactory()
      {
         // Compared by reference with the shared rectangle factory; designer serialization skips
         // the factory only when it is that instance.
         return Factory != RectFactory;
      }

      internal void ResetFactory()
      {
          Factory = RectFactory;
      }
      
      /// <summary>
      /// Raised when the value of the <see cref="Factory"/> property has changed.
      /// </summary>
      /// <seealso cref="Factory"/>
      /// <seealso cref="OnFactoryChanged"/>
      [LocalizedDescription("CreateGraphicObjectInteractor_FactoryChangedDescription")]
      [LocalizedCategory("PropertyChanged")]
      public event EventHandler FactoryChanged
      {
         add { Events.AddHandler (EventFactoryChanged, value); }
         remove { Events.RemoveHandler (EventFactoryChanged, value); }
      }

      /// <summary>
      /// Raises the <see cref="FactoryChanged"/> event.
      /// </summary>
      /// <param name="e">The event arguments.</param>
      /// <seealso cref="FactoryChanged"/>
      /// <seealso cref="Factory"/>
      protected virtual void OnFactoryChanged (EventArgs e)
      {
         FireEvent (EventFactoryChanged, e);
      }

      /// <summary>
      /// Gets or sets the default stroke that is used to create new instances of shapes.
      /// </summary>
      /// <remarks>
      /// <para>
      /// The value of this property is affected to newly created instances
      /// of shapes only if you also specify a default factory that creates
      /// instances of <see cref="GraphicObject"/> based on the
      /// <see cref="IFillProvider"/> and the <see cref="IStrokeProvider"/>
      /// of the view in which the shape is created.
      /// If you specify a different factory,
      /// you can use its properties to specify a different way to
      /// configure the new shapes.
      /// </para>
      /// </remarks>
      [LocalizedCategory("Appearance")]
      [LocalizedDescription("CreateGraphicObjectInteractor_DefaultStrokeDescription")]
      public Stroke DefaultStroke
      {
         get { return _defaultStroke; }

         set
         {
            if (_defaultStroke != value)
            {
               _defaultStroke = value;
               OnDefaultStrokeChanged(EventArgs.Empty);
            }
         }
      }

      internal bool ShouldSerializeDefaultStroke()
      {
         // The default stroke is one frozen shared instance, so comparison is by identity with it.
         return DefaultStroke != DefaultShapeStroke;
      }

      internal void ResetDefaultStroke()
      {
         DefaultStroke = DefaultShapeStroke;
      }

      /// <summary>
      /// Raised when the value of the <see cref="DefaultStroke"/>
      /// property has changed.
      /// </summary>
      /// <seealso cref="DefaultStroke"/>
      /// <seealso cref="OnDefaultStrokeChanged"/>
      [LocalizedDescription("CreateGraphicObjectInteractor_DefaultStrokeChangedDescription")]
      [LocalizedCategory("PropertyChanged")]
      public event EventHandler DefaultStrokeChanged
      {
         add { Events.AddHandler (EventDefaultStrokeChanged, value); }
         remove { Events.RemoveHandler (EventDefaultStrokeChanged, value); }
      }

      /// <summary>
      /// Raises the <see cref="DefaultStrokeChanged"/> event.
      /// </summary>
      /// <param name="e">The event arguments.</param>
      /// <seealso cref="DefaultStrokeChanged"/>
      /// <seealso cref="DefaultStroke"/>
      protected virtual void OnDefaultStrokeChanged (EventArgs e)
      {
         FireEvent (EventDefaultStrokeChanged, e);
      }

      /// <summary>
      /// Gets or sets the fill that is being used to create new instances of shapes.
      /// </summary>
      /// <remarks>
      /// <para>
      /// The value of this property is affected to newly created instances
      /// of shapes only if you also specify a default factory that creates
      /// instances of <see cref="GraphicObject"/> based on the
      /// <see cref="IFillProvider"/> and the <see cref="IStrokeProvider"/>
      /// of the view in which the shape is created. If you specify
      /// a different factory, you can use its properties to specify a
      /// different way to create the new shapes.
      /// </para>
      /// </remarks>
      [LocalizedCategory("Appearance")]
      [LocalizedDescription("CreateGraphicObjectInteractor_DefaultFillDescription")]
      public Fill DefaultFill
      {
         get { return _defaultFill; }
         set
         {
            if (_defaultFill != value)
            {
               _defaultFill = value;
               OnDefaultFillChanged(EventArgs.Empty);
            }
         }
      }

      internal bool ShouldSerializeDefaultFill()
      {
         return DefaultFill != DefaultShapeFill;
      }

      internal void ResetDefaultFill()
      {
         DefaultFill = DefaultShapeFill;
      }

      /// <summary>
      /// Raised when the value of the <see cref="DefaultFill"/>
      /// property has changed.
      /// </summary>
      /// <seealso cref="DefaultFill"/>
      /// <seealso cref="OnDefaultFillChanged"/>
      [LocalizedDescription("CreateGraphicObjectInteractor_DefaultFillChangedDescription")]
      [LocalizedCategory("PropertyChanged")]
      public event EventHandler DefaultFillChanged
      {
         add { Events.AddHandler (EventDefaultFillChanged, value); }
         remove { Events.RemoveHandler (EventDefaultFillChanged, value); }
      }

      /// <summary>
      /// Raises the <see cref="DefaultFillChanged"/> event.
      /// </summary>
      /// <param name="e">The event arguments.</param>
      /// <seealso cref="DefaultFillChanged"/>
      /// <seealso cref="DefaultFill"/>
      protected virtual void OnDefaultFillChanged (EventArgs e)
      {
         FireEvent (EventDefaultFillChanged, e);
      }

      /// <summary>
      /// Raised after creation of a shape.
      /// </summary>
      /// <seealso cref="OnObjectCreated"/>
      [LocalizedDescription("CreateGraphicObjectInteractor_ObjectCreatedDescription")]
      [LocalizedCategory("Behavior")]
      public event GraphicObjectCreatedEventHandler ObjectCreated;

      /// <summary>
      /// Raises the <see cref="ObjectCreated"/> event.
      /// </summary>
      /// <param name="e">The event arguments.</param>
      /// <seealso cref="ObjectCreated"/>
      protected virtual void OnObjectCreated (GraphicObjectCreatedEventArgs e)
      {
         // Raised synchronously from DoIt before the shape's geometry is set and before it is
         // added to a container.
         if (ObjectCreated != null)
            ObjectCreated (this, e);
      }

      /// <summary>
      /// Gets or sets the cursor that gets associated with this interactor
      /// while in operation. This cursor is set on the view that uses
      /// this interactor.
      /// </summary>
      [LocalizedDescription("CreateGraphicObjectInteractor_CursorDescription")]
      [LocalizedCategory("Appearance")]
      public Cursor Cursor
      {
         get { return _cursor; }

         set
         {
            if (_cursor != value)
            {
               // Null is replaced by the cross cursor, so Cursor is never null.
               _cursor = value == null ? Cursors.Cross : value;
               OnCursorChanged(EventArgs.Empty);
            }
         }
      }

      internal bool ShouldSerializeCursor()
      {
         // Serialized only when the cursor differs from the default cross cursor.
         return _cursor != Cursors.Cross;
      }

      internal void ResetCursor()
      {
         Cursor = Cursors.Cross;
      }

      private Cursor _cursor = Cursors.Cross;
      /// <summary>
      /// Raised when the value of the <see cref="Cursor"/> property has changed.
      /// </summary>
      /// <seealso cref="Cursor"/>
      /// <seealso cref="OnCursorChanged"/>
      [LocalizedDescription("CreateGraphicObjectInteractor_CursorChangedDescription")]
      [LocalizedCategory("PropertyChanged")]
      public event EventHandler CursorChanged
      {
         add { Events.AddHandler (EventCursorChanged, value); }
         remove { Events.RemoveHandler (EventCursorChanged, value); }
      }

      /// <summary>
      /// Raises the <see cref="CursorChanged"/> event.
      /// </summary>
      /// <param name="e">The event arguments.</param>
      /// <seealso cref="CursorChanged"/>
      /// <seealso cref="Cursor"/>
      protected virtual void OnCursorChanged (EventArgs e)
      {
         FireEvent (EventCursorChanged, e);
      }

      #region Target container

      /// <summary>
      /// Gets the target container that would be selected if the user
      /// finished the interaction at the specified point with the specified
      /// shape.
      /// </summary>
      /// <param name="p">a point.</param>
      /// <param name="obj">a shape.</param>
      /// <returns>The target container.</returns>
      public virtual GraphicContainer GetTargetContainer (
         System.Drawing.Point p, GraphicObject obj)
      {
         GraphicObject target;

         target = HitTest (p);

         // if we have not found anything within the range of the ViewInteractor
         // the shape is committed to the InteractiveContainer
         if (target == null)
         {
            // With nothing hit under the point, the new shape goes into the interactive container.
            return GetInteractiveContainer();
         }
         else
         {
            // With a hit, the drop target is derived from the hit object, the view and the shape
            // being created.
            return DiagramUtil.GetDropTarget (target, (IDiagramView)View, obj);
         }
      }

      #endregion Target Container

      //
      // ViewInteractor overrides:
      //

      internal override bool ShouldSnapToGrid()
      {
         return SnapToGrid;
      }

      /// <inheritdoc/>
      protected override void DoIt()
      {
         Rectangle2D rect = DragRectangle;

         // Without CreateOnClick an empty drag rectangle means a plain click and creates nothing;
         // with it, a click creates a shape of the factory's size.
         if (!CreateOnClick)
         {
            // Don't do anything if the user just clicked.
            if (rect.IsEmpty)
               return;
         }

         // Every change below is grouped into one designer transaction that is committed only if
         // the whole sequence completes.
         DesignerTransaction trans = CreateTransaction (
            String.Format (
            ILOG.Diagrammer.Properties.Resources.ViewInteractor_CreateObjectTransactionDescription, "object"));
         try
         {
            // Creates the object.
            GraphicObject obj = CreateGraphicObject (this);
            // Returning here leaves the transaction uncommitted, and the finally block cancels it.
            if (obj == null)
               return;

            // Finds the container in which to insert the new shape.
            Transform viewTransform = ViewTransform;
            Point2D viewPoint = viewTransform.TransformPoint (StartPoint);
            // The view point is truncated to whole pixels for hit testing.
            System.Drawing.Point p = new System.Drawing.Point ((int) viewPoint.X, (int) viewPoint.Y);
            GraphicContainer target = GetTargetContainer (p, obj);
            QueryDropTargetEventArgs ev = new QueryDropTargetEventArgs (target, StartPoint, obj);

            // Handlers can swap the drop target or cancel creation; a null target also aborts.
            View.OnQueryDropTargetGraphic (ev);

            if(ev.Cancel || null == ev.DropTarget)
               return;

            target = ev.DropTarget;

            // Raises the Created event and insert the new shape.
            OnObjectCreated (new GraphicObjectCreatedEventArgs(obj));

            // Sets the shape size and position.
            Transform viewToTarget = View.GetLogicalTransformToView (target);
            // The transform from target to view is inverted so view coordinates can be mapped into
            // the target's coordinates.
            viewToTarget = viewToTarget.Inverse ();

            // The Changing notifications precede the edits and the Changed ones after them run in
            // reverse order, so each Changing/Changed pair is nested correctly.
            DiagramUtil.RaiseGeometryChanging (obj);
            DiagramUtil.RaiseBoundsChanging (obj);
            DiagramUtil.RaiseComponentChanging (obj, "Transform");

            // A zero-sized rectangle, which only happens with CreateOnClick, keeps the size the
            // factory gave the shape.
            if (rect.Width != 0 || rect.Height != 0)
            {
               Point2D[] ptsRect = GeometryUtil.GetPointsFromRectangle (rect);
               viewToTarget.TransformPoints (ptsRect);
               // Width and height are measured as distances between the transformed corners, so
               // they stay correct when the target is rotated or scaled.
               float width  = GeometryUtil.GetDistance(ptsRect[0],ptsRect[1]);
               float height = GeometryUtil.GetDistance(ptsRect[1],ptsRect[2]);

               obj.Size = new Size2D (width, height);
            }
            Point2D center = viewToTarget.TransformPoint (
               GeometryUtil.GetCenter (rect));
            // The shape is centred on the drag rectangle's centre expressed in the target's
            // coordinates.
            obj.Move (center, System.Drawing.ContentAlignment.MiddleCenter);

            float angle = GeometryUtil.GetAngleFromTransform (viewToTarget);

            // The shape is rotated by the target's rotation around its centre so it looks
            // unrotated in the view.
            obj.Transform = obj.Transform.RotateAt (angle, center);

            DiagramUtil.RaiseComponentChanged (obj, "Transform");
            DiagramUtil.RaiseBoundsChanged (obj);
            DiagramUtil.RaiseGeometryChanged (obj);

            AddGraphicObject (obj, target);

            // Commit happens only after the shape is added; any exception leaves it uncommitted
            // and the finally block cancels it.
            if (trans != null)
               trans.Commit ();
         }
         finally
         {
            if (trans != null && !trans.Committed)
               trans.Cancel ();
         }
      } // DoIt

      /// <summary>
      /// Provides an object factory for <see cref="GraphicObject"/>
      /// instances.
      /// </summary>
      /// <param name="serviceProvider">The service provider.</param>
      /// <returns>The new graphic object, or null if there is no factory.</returns>
      protected virtual GraphicObject CreateGraphicObject (
         IServiceProvider serviceProvider)
      {
         // The Factory setter rejects null, so the null branch only matters if the internal field
         // is set directly.
         return _factory == null ? null : _factory.CreateInstance (serviceProvider);
      }

      /// <summary>
      /// Adds the graphic created by the <see cref="Factory"/>
      /// to the specified
      /// <see cref="GraphicContainer">target container</see>.
      /// </summary>
      /// <param name="obj">The graphic object to be added.</param>
      /// <param name="container">The target container.</param>
      protected virtual void AddGraphicObject (GraphicObject obj, GraphicContainer container)
      {
         AddObject (obj, container);
      }

      internal override void UpdateStatusBarText ()
      {
         string text = null;

         if (View != null)
         {
            if (!InOperation)
               text = Properties.Resources.CreateGraphicObjectInteractor_Status_NoOp;
            else text = Properties.Resources.CreateGraphicObjectInteractor_Status_InOp;
         }

         SetStatusBarText(text);
      }

      /// <summary>
      /// Configures the interactor for the start of the interaction.
      /// </summary>
      protected override void StartInteraction ()
      {
         base.StartInteraction ();
         UpdateStatusBarText ();
      }

      /// <summary>
      /// Configures the interactor for the end of the interaction.
      /// </summary>
      protected override void StopInteraction (bool validate)
      {
         base.StopInteraction (validate);
         UpdateStatusBarText ();
      }

      #endregion public

      #region IGraphicObjectFactory implementation

      GraphicObject IGraphicObjectFactory.CreateInstance (IServiceProvider serviceProvider)
      {
         return CreateGraphicObject(serviceProvider);
      }

      #endregion IGraphicObjectFactory implementation

      #region IGraphicObjectFactoryProvider implementation
      #region Get/Set
      IGraphicObjectFactory IGraphicObjectFactoryProvider.GraphicObjectFactory
      {
         get { return Factory; }
         set { Factory = value; }
      }
      #endregion Get/Set
      #endregion IGraphicObjectFactoryProvider implementation

      #region IServiceProvider implementation
      object IServiceProvider.GetService (Type serviceType)
      {
         // The interactor itself answers fill and stroke requests, so factories pick up
         // DefaultFill and DefaultStroke.
         if (serviceType == typeof(IFillProvider) || serviceType == typeof(IStrokeProvider))
            return this;

         GraphicContainer c = GetInteractiveContainer ();

         // Every other service is delegated to the site of the interactive container and is null
         // when there is no container or site.
         IServiceProvider sp = c != null ? c.Site : null;
         return sp == null ? null : sp.GetService (serviceType);
      }
      #endregion IServiceProvider implementation

      #region IStrokeProvider implementation

      #region Get/Set
      Stroke IStrokeProvider.Stroke
      {
         get { return DefaultStroke; }
         set { DefaultStroke = value; }
      }
      #endregion Get/Set
      #endregion IStrokeProvider implementation

      #region IFillProvider implementation

      #region Get/Set
      Fill IFillProvider.Fill
      {
         get { return DefaultFill; }
         set { DefaultFill = value; }
      }
      #endregion Get/Set
      #endregion IFillProvider implementation

      #region implementation

      class GenericGraphicObjectFactory : IGraphicObjectFactory
      {
         public GraphicObject CreateInstance (IServiceProvider serviceProvider)
         {
            // Yields null if the type is not a GraphicObject, and that null reaches DoIt, which
            // then creates nothing.
            GraphicObject ret = Activator.CreateInstance (_type) as GraphicObject;

            Graphic.Shape shape = ret as Graphic.Shape;

            // Fill and stroke are applied only to Shape instances and only when a provider is
            // given.
            if (shape != null && serviceProvider != null)
            {
               IFillProvider fp = serviceProvider.GetService (typeof(IFillProvider)) as IFillProvider;

               if (fp != null)
                  shape.Fill = fp.Fill;

               IStrokeProvider sp = serviceProvider.GetService (typeof(IStrokeProvider)) as IStrokeProvider;

               if (sp != null)
                  shape.Stroke = sp.Stroke;
            }

            return ret;
         }

         public GenericGraphicObjectFactory (Type type)
         {
            _type = type;
         }

         private Type _type;
      }

      class ArcShapeFactory : IGraphicObjectFactory
      {
         public GraphicObject CreateInstance (IServiceProvider serviceProvider)
         {
            Graphic.Arc ret = new Graphic.Arc ();
            // New arcs start at 90 degrees and sweep 270, so they are open three-quarter arcs.
            ret.StartAngle = 90;
            ret.SweepAngle = 270;
            if (serviceProvider != null)
            {
               IFillProvider fp = serviceProvider.GetService(
                  typeof(IFillProvider)) as IFillProvider;
               if (fp != null)
                  ret.Fill = fp.Fill;

               IStrokeProvider sp = serviceProvider.GetService(
                  typeof(IStrokeProvider)) as IStrokeProvider;
               if (sp != null)
                  ret.Stroke = sp.Stroke;
            }
            return ret;
         }
      }

      class PieShapeFactory : IGraphicObjectFactory
      {
         public GraphicObject CreateInstance (IServiceProvider serviceProvider)
         {
            Graphic.Pie ret = new Graphic.Pie ();
            // New pies use the same default angles as new arcs.
            ret.StartAngle = 90;
            ret.SweepAngle = 270;
            if (serviceProvider != null)
            {
               IFillProvider fp = serviceProvider.GetService (
                  typeof(IFillProvider)) as IFillProvider;
               if (fp != null)
                  ret.Fill = fp.Fill;

               IStrokeProvider sp = serviceProvider.GetService (
                  typeof(IStrokeProvider)) as IStrokeProvider;
               if (sp != null)
                  ret.Stroke = sp.Stroke;
            }
            return ret;
         }
      }
      private static Fill CreateDefaultShapeFill ()
      {
         Fill ret = new SolidFill (System.Drawing.Color.LightSteelBlue);
         // Frozen because one instance is shared as the default by every interactor.
         ret.Freeze ();
         return ret;
      }

      private static Stroke CreateDefaultShapeStroke ()
      {
         Stroke ret = new Stroke (System.Drawing.Color.Black, 1.0f);
         ret.Freeze ();
         return ret;
      }

      /// <summary>
      /// Field initializers run before the constructor sets Factory, so the default rectangle
      /// factory is replaced at once when another is passed.
      /// </summary>
      internal IGraphicObjectFactory _factory = RectFactory;
      internal Stroke _defaultStroke  = DefaultShapeStroke;
      internal Fill   _defaultFill    = DefaultShapeFill;

      /// <summary>
      /// These are declared after the instance fields that use them, but static fields are always
      /// initialized before any instance exists.
      /// </summary>
      static readonly Stroke DefaultShapeStroke = CreateDefaultShapeStroke ();
      static readonly Fill DefaultShapeFill = CreateDefaultShapeFill ();

      /// <summary>
      /// Keys for the Events handler list; each must be a distinct object.
      /// </summary>
      static readonly object EventFactoryChanged = new object ();
      static readonly object EventDefaultStrokeChanged = new object ();
      static readonly object EventDefaultFillChanged = new object ();
      static readonly object EventCreateOnClickChanged = new object ();
      static readonly object EventCursorChanged = new object ();
      static readonly object EventSnapToGridChanged = new object ();
      #endregion implementation
   }
}
