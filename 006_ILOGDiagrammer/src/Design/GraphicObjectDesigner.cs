/*
 * Design-time support for a GraphicObject component: Initialize caches the designer host,
 * subscribes to component-removal and object-change events, and copies the object's edit flags and
 * visibility into designer fields, and Dispose unsubscribes again. PreFilterProperties replaces
 * several of the object's properties with private properties of the same name declared on this
 * class, so the property grid and serializer read and write through the designer. That lets edits
 * raise change notifications, lets Locked override the edit flags, and lets AutoSize and Text save
 * the object's size and transform before autosizing and restore them afterwards. Anchor removal is
 * bracketed with changing and changed notifications on the Anchors property, and anchors are
 * exposed as associated components and tree children.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;
using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Windows.Forms;
using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.Design
{
    /// <summary>
    /// Provides a designer for graphic components.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class is the base class for all Diagrammer .NET designers. A designer is instantiated
    /// when an authoring environment initializes its editing state on an object.
    /// </para>
    /// </remarks>
    public class GraphicObjectDesigner : ComponentDesigner, ITreeDesigner
    {
        /// <summary>
        /// True while the AutoSize or Text setter runs; OnGraphicObjectChanged checks it so the
        /// geometry changes made by those setters do not discard the saved pre-autosize size.
        /// </summary>
        private bool _recordingGeometry;
        /// <summary>
        /// Designer-side values of the four edit flags; they keep the user's choice while Locked
        /// forces the object's own flags to false, so unlocking can restore them.
        /// </summary>
        private bool _canReparent = true;
        private bool _canMove = true;
        private bool _canRotate = true;
        private bool _canResize = true;
        private bool _locked;
        /// <summary>
        /// Visibility as shown and serialized at design time; the object itself is switched to
        /// Visible in Initialize, so this field holds the value it had.
        /// </summary>
        private Visibility _visibility;
        /// <summary>
        /// Built on first read of ActionLists and reused afterwards.
        /// </summary>
        private DesignerActionListCollection _actionLists;
        /// <summary>
        /// Set in Initialize only when a host and its change service exist; the Raise* methods call
        /// through it without a null check, so they depend on that.
        /// </summary>
        private IComponentChangeService _componentChangeSvc;
        private IDesignerHost _host;
        /// <summary>
        /// Anchor of this object whose removal has started; OnComponentRemoving sets it and
        /// OnComponentRemoved compares against it to emit the matching changed notification.
        /// </summary>
        private Anchor pendingRemove;

        /// <summary>
        /// Constructs a new <see cref="GraphicObjectDesigner"/>.
        /// </summary>
        public GraphicObjectDesigner() { }

        /// <summary>
        /// Asks the type resolution service to reference the assembly that defines the component's
        /// runtime type; it returns quietly when there is no host or no such service.
        /// </summary>
        private void AddReference(IComponent component)
        {
            if (_host == null)
                return;
            ITypeResolutionService typeRes =
                (ITypeResolutionService)_host.GetService(typeof(ITypeResolutionService));
            if (typeRes == null)
                return;
            Type type = component.GetType();
            AssemblyName assemblyName = type.Assembly.GetName();
            typeRes.ReferenceAssembly(assemblyName);
        }

        /// <include file='Doc/Util.xml' path='Docs/InitializeDis/*'/>
        public override void Initialize(IComponent component)
        {
            // The base call comes first because it sites the designer, and GetService on the next
            // line depends on that.
            base.Initialize(component);
            _host = (IDesignerHost)GetService(typeof(IDesignerHost));
            // Runs after _host is assigned because AddReference reads the field and does nothing
            // while it is null.
            AddReference(component);
            if (_host != null)
            {
                _componentChangeSvc =
                    (IComponentChangeService)_host.GetService(typeof(IComponentChangeService));
                if (_componentChangeSvc != null)
                {
                    // Both handlers are removed again in Dispose; without the change service no
                    // anchor-removal notifications are raised.
                    _componentChangeSvc.ComponentRemoving +=
                        new ComponentEventHandler(OnComponentRemoving);
                    _componentChangeSvc.ComponentRemoved +=
                        new ComponentEventHandler(OnComponentRemoved);
                }
            }
            // The component is expected to be a GraphicObject, since its members are used without
            // a null check; its flags are copied so the shadow properties start from the object's
            // real values.
            GraphicObject obj = component as GraphicObject;
            _canMove = obj.CanMove;
            _canReparent = obj.CanReparent;
            _canRotate = obj.CanRotate;
            _canResize = obj.CanResize;
            // A hidden object would be impossible to edit on the design surface, so it is made
            // visible and its real setting is kept in _visibility, which the Visibility shadow
            // property exposes.
            if (obj.Visibility != Visibility.Visible)
            {
                _visibility = obj.Visibility;
                obj.Visibility = Visibility.Visible;
            }
            obj.Changed += new GraphicChangeEventHandler(obj_Changed);
        }

        void obj_Changed(object sender, GraphicChangeEventArgs e)
        {
            // Forwards the change only while the designer's component is still a graphic object.
            if (GraphicObject != null)
                OnGraphicObjectChanged(e);
        }

        internal bool RecordingGeometry
        {
            get { return _recordingGeometry; }
            set { _recordingGeometry = value; }
        }
        /// <summary>
        /// Raises the <see cref="GraphicObject.Changed"/> event.
        /// </summary>
        /// <param name="e">The event.</param>
        protected virtual void OnGraphicObjectChanged(GraphicChangeEventArgs e)
        {
            // Remove saved size after autosize if object size
            // was modified in any other way than through the 
            // SIZE / WIDTH / HEIGHT / TEXT properties of the designer.
            if (!_recordingGeometry && e.IsGeometryBoundsChangeEvent)
            {
                // With these entries gone, a later ResetObjectSize finds nothing to restore, so
                // turning AutoSize off keeps the size the user set by other means.
                GraphicObject.Properties.Remove("SizeBeforeAutoSize");
                GraphicObject.Properties.Remove("TransformBeforeAutoSize");
            }
        }

        /// <summary>
        /// Dispose of this instance.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> if explicitly disposing, <c>false</c> if being
        /// disposed as part of object finalization.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscription mirrors Initialize, but the service is looked up again through
            // GetService rather than taken from the cached field.
            base.Dispose(disposing);
            if (disposing)
            {
                IComponentChangeService componentChangeSvc =
                    (IComponentChangeService)GetService(typeof(IComponentChangeService));
                if (componentChangeSvc != null)
                {
                    componentChangeSvc.ComponentRemoving -=
                        new ComponentEventHandler(OnComponentRemoving);
                    componentChangeSvc.ComponentRemoved -=
                        new ComponentEventHandler(OnComponentRemoved);
                }
                if (GraphicObject != null)
                    GraphicObject.Changed -= new GraphicChangeEventHandler(obj_Changed);
            }
        }

        /// <include file='Doc/Util.xml' path='Docs/InitializeNew/*'/>
        public override void InitializeNewComponent(IDictionary defaultValues)
        {
            // A null dictionary skips all defaults, but the base initialization still runs.
            if (defaultValues != null)
            {
                foreach (DictionaryEntry entry in defaultValues)
                {
                    string memberName = entry.Key as string;
                    // "Center" is not a property; the bounds are shifted so their center lands on
                    // the given point. For example, bounds (0,0,100,50) have center (50,25), so
                    // for a destination of (200,100) they are offset by (150,75) to
                    // (150,75,100,50).
                    if (memberName == "Center")
                    {
                        Rectangle2D bounds = GraphicObject.Bounds;
                        Point2D center = ILOG.Diagrammer.Util.GeometryUtil.GetCenter(bounds);
                        Point2D dest = (Point2D)entry.Value;
                        bounds.Offset(dest.X - center.X, dest.Y - center.Y);
                        // The bounds are written through the property descriptor rather than on
                        // the object, so any shadowed or notifying setter takes part.
                        PropertyDescriptor descBounds =
                            TypeDescriptor.GetProperties(Component)["Bounds"];
                        descBounds.SetValue(Component, bounds);
                    }
                    else
                    {
                        PropertyDescriptor descriptor =
                            TypeDescriptor.GetProperties(Component)[memberName];
                        // A default is applied only if the property exists, is writable, and
                        // belongs to GraphicObject or to this designer (the shadowed ones), and
                        // only if the value is null or assignable to the property type. Any other
                        // entry is silently ignored.
                        if (descriptor != null &&
                            !descriptor.IsReadOnly &&
                            (typeof(GraphicObject).IsAssignableFrom(descriptor.ComponentType) ||
                              typeof(GraphicObjectDesigner).IsAssignableFrom(
                              descriptor.ComponentType)) &&
                            (entry.Value == null ||
                              descriptor.PropertyType.IsAssignableFrom(entry.Value.GetType())))
                        {
                            descriptor.SetValue(Component, entry.Value);
                        }
                    }
                }
            }
            // Called after the defaults have been applied, so the base class sees the component
            // already positioned and configured.
            base.InitializeNewComponent(defaultValues);
        }

        /// <summary>
        /// Gets the <see cref="DiagramView"/> instance associated with this designer instance.
        /// </summary>
        protected internal DiagramView View
        {
            get
            {
                // Null when there is no host or the host provides no DiagramView service.
                return _host != null ?
                    _host.GetService(typeof(DiagramView)) as DiagramView :
                    null;
            }
        }

        void OnComponentRemoving(object sender, ComponentEventArgs args)
        {
            // Only anchors owned by this designer's object matter; removals of other components
            // are ignored here.
            Anchor anchor = args.Component as Anchor;
            if (anchor != null)
            {
                GraphicObject owner = anchor.Owner;
                if (owner != null && owner == GraphicObject)
                {
                    // Announces the change to Anchors before the anchor disappears, so undo and
                    // serialization can capture the previous collection.
                    DiagramUtil.RaiseComponentChanging(GraphicObject, "Anchors");
                    pendingRemove = anchor;
                }
            }
        }

        void OnComponentRemoved(object sender, ComponentEventArgs args)
        {
            // The removal of this designer's own component is ignored.
            if (args.Component == Component)
                return;

            Anchor anchor = args.Component as Anchor;
            // Only the anchor recorded in OnComponentRemoving gets the closing changed
            // notification, which keeps each changing and changed call in pairs.
            if (anchor != null && anchor == pendingRemove)
            {
                GraphicObject owner = anchor.Owner;
                if (owner != null)
                    DiagramUtil.RaiseComponentChanged(GraphicObject, "Anchors");
            }
        }

        /// <summary>
        /// Gets the associated <see cref="GraphicObjectDesigner"/> from a graphic object.
        /// </summary>
        /// <param name="obj">The graphic object.</param>
        internal static GraphicObjectDesigner FindDesigner(GraphicObject obj)
        {
            // The site found can belong to a different object than obj, and the designer returned
            // is the one for the sited component; each missing step yields null.
            ISite site = DiagramUtil.FindSite(obj);
            if (site == null)
                return null;
            obj = site.Component as GraphicObject;
            if (obj == null)
                return null;
            return GetDesigner(obj);
        }

        /// <summary>
        /// Gets the component change service associated with the designer host of this designer 
        /// instance.
        /// </summary>
        [Browsable(false)]
        public IComponentChangeService ComponentChangeService
        {
            get { return _componentChangeSvc; }
        }

        /// <summary>
        /// Gets the designer host.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This property maintains a reference to the designer host, to allow sub-classes
        /// to find services only available at design-time.
        /// </para>
        /// </remarks>
        [Browsable(false)]
        public IDesignerHost DesignerHost
        {
            get { return _host; }
        }

        /// <summary>
        /// Gets the <see cref="GraphicObjectDesigner"/> associated with the specified 
        /// <see cref="GraphicObject"/>.
        /// </summary>
        /// <param name="obj">The graphic object.</param>
        /// <returns>
        /// The designer for the specified graphic object.
        /// </returns>
        internal static GraphicObjectDesigner GetDesigner(GraphicObject obj)
        {
            // Unlike FindDesigner, the object must itself be sited, and null is returned when it
            // has no site, no host, or no designer of this type.
            ISite site = obj.Site;
            if (site == null)
                return null;
            IDesignerHost host = site.GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (host == null)
                return null;
            return host.GetDesigner(obj) as GraphicObjectDesigner;
        }

        /// <summary>
        /// Gets the associated <see cref="GraphicObject"/>.
        /// </summary>
        [Browsable(false)]
        public GraphicObject GraphicObject
        {
            get { return Component as GraphicObject; }
        }

        /// <include file='Doc/Util.xml' path='Docs/ParentComponent/*'/>
        protected override IComponent ParentComponent
        {
            get
            {
                // The object's logical parent is reported as the parent component, falling back to
                // the base behaviour when there is no graphic object.
                GraphicObject obj = GraphicObject;
                if (obj != null)
                    return obj.LogicalParent;
                else
                    return base.ParentComponent;
            }
        }

        /// <summary>
        /// Raises an 
        /// <see cref="IComponentChangeService.ComponentChanging(Object, MemberDescriptor)"/>
        /// event for the location of the associated component.
        /// </summary>
        public virtual void RaiseLocationChanging()
        {
            // A null member descriptor reports a change to the whole component. The location,
            // geometry and bounds pairs make identical calls and differ only in name, so
            // subclasses can override each one separately.
            ComponentChangeService.OnComponentChanging(Component, null);
        }

        /// <summary>
        /// Raises an 
        /// <see cref="IComponentChangeService.ComponentChanged(Object, MemberDescriptor, Object, 
        /// Object)"/>
        /// event for the location of the associated component.
        /// </summary>
        public virtual void RaiseLocationChanged()
        {
            // Each changed call here must follow the matching changing call; the shadow setters
            // below keep this order by using try/finally.
            ComponentChangeService.OnComponentChanged(Component, null, null, null);
        }

        /// <summary>
        /// Raises an 
        /// <see cref="IComponentChangeService.ComponentChanging(Object, MemberDescriptor)"/>
        /// event for the geometry of the associated component.
        /// </summary>
        public virtual void RaiseGeometryChanging()
        {
            ComponentChangeService.OnComponentChanging(Component, null);
        }

        /// <summary>
        /// Raises an 
        /// <see cref="IComponentChangeService.ComponentChanged(Object, MemberDescriptor, Object, 
        /// Object)"/>
        /// event for the geometry of the associated component.
        /// </summary>
        public virtual void RaiseGeometryChanged()
        {
            ComponentChangeService.OnComponentChanged(Component, null, null, null);
        }

        /// <summary>
        /// Raises an 
        /// <see cref="IComponentChangeService.ComponentChanging(Object, MemberDescriptor)"/>
        /// event for the bounds of the associated component.
        /// </summary>
        public virtual void RaiseBoundsChanging()
        {
            ComponentChangeService.OnComponentChanging(Component, null);
        }

        /// <summary>
        /// Raises an 
        /// <see cref="IComponentChangeService.ComponentChanged(Object, MemberDescriptor, Object, 
        /// Object)"/>
        /// event for the bounds of the associated component.
        /// </summary>
        public virtual void RaiseBoundsChanged()
        {
            ComponentChangeService.OnComponentChanged(Component, null, null, null);
        }

        /// <include file='Doc/Util.xml' path='Docs/PreFilterPropDis/*'/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void PreFilterProperties(IDictionary properties)
        {
            // Shadowed descriptors keep the original attributes but have this designer as their
            // component type, so reads and writes go to the private properties of the same name.
            // Names the object does not expose are skipped.
            base.PreFilterProperties(properties);
            // Shadow the following properties with our own implementation,
            // to avoid calling the object directly in order to implement transactions.
            string[] propertyNames = new string[]
            {"Name",
             "Visibility",
             "AutoSize",
             "Text",
             "GeometryBounds",
             "Size",
             "Location",
             "CanMove",
             "CanReparent",
             "CanRotate",
             "CanResize"};
            Attribute[] emptyAttrs = new Attribute[] { };
            for (int i = 0; i < propertyNames.Length; i++)
            {
                PropertyDescriptor descriptor =
                    (PropertyDescriptor)properties[propertyNames[i]];
                if (descriptor != null)
                {
                    properties[propertyNames[i]] = TypeDescriptor.CreateProperty(
                        typeof(GraphicObjectDesigner),
                        descriptor,
                        emptyAttrs);
                }
            }
            // Shadow some additional properties.
            properties["Locked"] = TypeDescriptor.CreateProperty(
                typeof(GraphicObjectDesigner),
                "Locked",
                typeof(bool),
                emptyAttrs);
        }

        /// <include file='Doc/Util.xml' path='//Members[@name="PostFilterProp"]/member/*'/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void PostFilterProperties(IDictionary properties)
        {
            base.PostFilterProperties(properties);
            // The graph-layout exclusion flag is hidden unless the object has a parent that
            // supports graph layout.
            if (GraphicObject.Parent == null ||
                !GraphicObject.Parent.SupportsGraphLayout())
                properties.Remove("IgnoreForGraphLayout");
            // A link is not a layout node, so properties contributed by GraphLayout subclasses and
            // marked as node properties are hidden for it.
            if (GraphicObject is Link)
            {
                // Remove graph layout-specific node properties for links.
                List<string> toRemove = new List<string>();
                foreach (PropertyDescriptor d in properties.Values)
                {
                    if (d.ComponentType.IsSubclassOf(typeof(GraphLayout.GraphLayout)) &&
                        d.Attributes[typeof(GraphLayoutNodePropertyAttribute)] != null)
                        toRemove.Add(d.Name);
                }
                foreach (string name in toRemove)
                {
                    properties.Remove(name);
                }
            }
        }

        #region Implementation of shadowed properties

        /// <summary>
        /// Shadow of Name that reads and writes the site name; writes are dropped while the host is
        /// loading and applied when there is no host.
        /// </summary>
        string Name
        {
            get { return Component.Site.Name; }
            set
            {
                IDesignerHost host =
                    GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (host == null || (host != null && !host.Loading))
                {
                    Component.Site.Name = value;
                }
            }
        }

        /// <summary>
        /// Saves the geometry size only when the bounds are valid, and always saves the transform;
        /// both go into the object's Properties bag under keys that ResetObjectSize and
        /// OnGraphicObjectChanged use.
        /// </summary>
        internal void RecordObjectSize()
        {
            if (!GraphicObject.GeometryBounds.IsInvalid)
            {
                GraphicObject.Properties["SizeBeforeAutoSize"] = GraphicObject.GeometryBounds.Size;
            }
            GraphicObject.Properties["TransformBeforeAutoSize"] = GraphicObject.Transform;
        }

        /// <summary>
        /// Restores the saved size while keeping the current location, ignoring an empty size, then
        /// restores the saved transform. The entries stay in the bag after use.
        /// </summary>
        internal void ResetObjectSize()
        {
            object sizeObj = GraphicObject.Properties["SizeBeforeAutoSize"];
            if (sizeObj != null)
            {
                Size2D sizeBeforeAutoSize = (Size2D)sizeObj;
                if (!sizeBeforeAutoSize.IsEmpty)
                {
                    GraphicObject.GeometryBounds =
                        new Rectangle2D(GraphicObject.GeometryBounds.Location,
                        sizeBeforeAutoSize);
                }
            }
            sizeObj = GraphicObject.Properties["TransformBeforeAutoSize"];
            if (sizeObj != null)
            {
                Transform transformBeforeAutoSize = (Transform)sizeObj;
                GraphicObject.Transform = transformBeforeAutoSize;
            }
        }

        [DefaultValue(false)]
        bool AutoSize
        {
            get { return GraphicObject.AutoSize; }
            set
            {
                // Setting the current value does nothing, so no size is recorded or restored.
                if (value != AutoSize)
                {
                    try
                    {
                        // Raised during the setter so the geometry events caused by autosizing do
                        // not clear the saved size.
                        RecordingGeometry = true;
                        // Turning AutoSize on records the size before the object resizes itself;
                        // turning it off restores that size afterwards.
                        if (value)
                        {
                            // Record the size before enabling AutoSize, if possible.
                            RecordObjectSize();
                        }

                        GraphicObject.AutoSize = value;

                        if (!value)
                        {
                            ResetObjectSize();
                        }
					}
					finally
					{
                        // Reset in finally so an exception from the object cannot leave later user
                        // resizes being treated as autosize changes.
                        RecordingGeometry = false;
                    }
                }
            }
        }

        [DefaultValue("")]
        string Text
        {
            get { return GraphicObject.Text; }
            set
            {
                // With AutoSize on, the size is recorded when text goes from empty to non-empty
                // and restored when it goes back to empty. For example, a 80x30 shape given
                // "Hello" records 80x30 and grows; clearing the text returns it to 80x30.
                string oldValue = Text;
                if (value != oldValue)
                {
                    try
                    {
                        RecordingGeometry = true;
                        if (AutoSize && value.Length != 0 && oldValue.Length == 0)
                        {
                            // Record the size before enabling AutoSize, if possible.
                            RecordObjectSize();
                        }

                        GraphicObject.Text = value;

                        if (AutoSize && value.Length == 0 && oldValue.Length != 0)
                        {
                            ResetObjectSize();
                        }
					}
					finally
					{
                        RecordingGeometry = false;
                    }
                }
            }
        }

        Point2D Location
        {
            get { return GraphicObject.Location; }
            set
            {
                // The changed notification sits in finally, so it is raised even if the object
                // rejects the new location.
                RaiseLocationChanging();
                try
                {
                    GraphicObject.Location = value;
                }
                finally
                {
                    RaiseLocationChanged();
                }
            }
        }

        /// <summary>
        /// Returning false keeps the serializer from writing Location through this shadow property.
        /// </summary>
        bool ShouldSerializeLocation()
        {
            return false;
        }

        Rectangle2D GeometryBounds
        {
            get { return GraphicObject.GeometryBounds; }
            set
            {
                // Geometry bounds changes are bracketed the same way as location changes.
                RaiseGeometryChanging();
                try
                {
                    GraphicObject.GeometryBounds = value;
                }
                finally
                {
                    RaiseGeometryChanged();
                }
            }
        }

        Size2D Size
        {
            get { return GraphicObject.Size; }
            set
            {
                // Size changes raise the bounds notifications, not the geometry ones.
                RaiseBoundsChanging();
                try
                {
                    GraphicObject.Size = value;
                }
                finally
                {
                    RaiseBoundsChanged();
                }
            }
        }

        /// <summary>
        /// Returning false keeps the serializer from writing Size through this shadow property.
        /// </summary>
        bool ShouldSerializeSize()
        {
            return false;
        }

        /// <summary>
        /// Only the designer field changes; the object stays visible on the design surface whatever
        /// value is set here.
        /// </summary>
        [DefaultValue(Visibility.Visible)]
        Visibility Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
            }
        }

        /// <summary>
        /// The value is always stored, but it reaches the object only when unlocked, because a
        /// locked object must keep all edit flags false.
        /// </summary>
        bool CanMove
        {
            get { return _canMove; }
            set
            {
                _canMove = value;
                if (!Locked)
                    GraphicObject.CanMove = value;
            }
        }

        /// <summary>
        /// Serialized only when false, since true is the default; the Reset method puts it back to
        /// true through the setter.
        /// </summary>
        bool ShouldSerializeCanMove()
        {
            return (_canMove != true);
        }

        void ResetCanMove()
        {
            CanMove = true;
        }

        /// <summary>
        /// Same store-then-push-unless-locked pattern as CanMove.
        /// </summary>
        bool CanReparent
        {
            get { return _canReparent; }
            set
            {
                _canReparent = value;
                if (!Locked)
                    GraphicObject.CanReparent = value;
            }
        }

        bool ShouldSerializeCanReparent()
        {
            return (_canReparent != true);
        }

        void ResetCanReparent()
        {
            CanReparent = true;
        }

        /// <summary>
        /// Same store-then-push-unless-locked pattern as CanMove.
        /// </summary>
        bool CanRotate
        {
            get { return _canRotate; }
            set
            {
                _canRotate = value;
                if (!Locked)
                    GraphicObject.CanRotate = value;
            }
        }

        bool ShouldSerializeCanRotate()
        {
            return (_canRotate != true);
        }

        void ResetCanRotate()
        {
            CanRotate = true;
        }

        /// <summary>
        /// Same store-then-push-unless-locked pattern as CanMove.
        /// </summary>
        bool CanResize
        {
            get { return _canResize; }
            set
            {
                _canResize = value;
                if (!Locked)
                    GraphicObject.CanResize = value;
            }
        }

        bool ShouldSerializeCanResize()
        {
            return (_canResize != true);
        }

        void ResetCanResize()
        {
            CanResize = true;
        }

        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether the associated graphic object is 
        /// locked.
        /// </summary>
        /// <remarks>
        /// <para>
        /// In a designer, displaying all objects could create a cluttered or hard to edit 
        /// display. To remedy this you can selectively lock graphic objects so that they 
        /// cannot be edited.
        /// </para>
        /// <para>
        /// To edit an object that you have locked, you must remove the lock, perform 
        /// design-time edits on the object, then reapply the lock.
        /// </para>
        /// </remarks>
        [LocalizedCategory("Design")]
        [DesignOnly(true)]
        [LocalizedDescription("GraphicObjectDesigner_LockedDescription")]
        [DefaultValue(false)]
        public virtual bool Locked
        {
            get { return _locked; }
            set
            {
                // Locking forces all four object flags to false; unlocking copies the designer
                // fields back. For example, with CanMove false and CanResize true, locking makes
                // both false on the object, and unlocking gives CanMove false and CanResize true
                // again.
                _locked = value;
                if (value)
                {
                    GraphicObject.CanMove = !value;
                    GraphicObject.CanResize = !value;
                    GraphicObject.CanRotate = !value;
                    GraphicObject.CanReparent = !value;
                }
                else
                {
                    GraphicObject.CanMove = _canMove;
                    GraphicObject.CanResize = _canResize;
                    GraphicObject.CanRotate = _canRotate;
                    GraphicObject.CanReparent = _canReparent;
                }
            }
        }

        /// <include file='Doc/Util.xml' path='Docs/DisplayErr/*'/>
        protected void DisplayError(Exception e)
        {
            // Prefers the host's UI service; otherwise a message box shows the exception message,
            // or the full ToString when the message is null or empty.
            IUIService uiService = (IUIService)GetService(typeof(IUIService));
            if (uiService != null)
            {
                uiService.ShowError(e);
            }
            else
            {
                string msg = e.Message;
                if (msg == null || msg.Length == 0)
                    msg = e.ToString();
                MessageBox.Show(msg, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1, 0);
            }
        }

        /// <include file='Doc/Util.xml' path='Docs/AssoComp/*'/>
        public override ICollection AssociatedComponents
        {
            get
            {
                // Add the anchors.
                ArrayList result = new ArrayList(base.AssociatedComponents);
                // Only sited anchors are added, so anchors that are not components of the design
                // container are left out.
                foreach (Anchor anchor in GraphicObject.Anchors)
                {
                    if (anchor.Site != null)
                        result.Add(anchor);
                }
                return result;
            }
        }

        /// <summary>
        /// Gets a flag indicating whether the <see cref="Diagrammer"/> control should
        /// a smart tag for this designer.
        /// </summary>
        protected internal virtual bool ShowSmartTag
        {
            get { return true; }
        }

        ICollection ITreeDesigner.Children
        {
            get
            {
                // Returns the designers of associated components that are not marked invisible at
                // design time and that have a designer; the array is trimmed to that count. For
                // example, of three anchors, one marked invisible and one without a designer, the
                // result holds one designer.
                ICollection col = AssociatedComponents;
                IDesignerHost host =
                    (IDesignerHost)GetService(typeof(IDesignerHost));
                if (col.Count > 0 && host != null)
                {
                    IDesigner[] designers = new IDesigner[col.Count];
                    int cpt = 0;
                    foreach (IComponent component in col)
                    {
                        DesignTimeVisibleAttribute attr =
                            (DesignTimeVisibleAttribute)
                            TypeDescriptor.GetAttributes(component)
                            [typeof(DesignTimeVisibleAttribute)];
                        if (attr == null || attr.Visible)
                        {
                            designers[cpt] = host.GetDesigner(component);
                            if (designers[cpt] != null)
                                cpt++;
                        }
                    }
                    if (cpt < designers.Length)
                    {
                        IDesigner[] alloc = new IDesigner[cpt];
                        Array.Copy(designers, 0, alloc, 0, cpt);
                        designers = alloc;
                    }
                    return designers;
                }
                // An empty array is returned when there are no associated components or no host.
                return new object[0]; // Make sure not to return null.
            }
        }

        /// <include file='Doc/Util.xml' path='Docs/ActioLists/*'/>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Built once: the base lists come first, then the list from CreateActionList, and
                // the collection is cached for later reads.
                if (_actionLists == null)
                {
                    _actionLists = new DesignerActionListCollection();
                    _actionLists.AddRange(base.ActionLists);
                    _actionLists.Add(CreateActionList());
                }
                return _actionLists;
            }
        }

        /// <include file='Doc/Util.xml' path='Docs/CreateActionLists/*'/>
        protected internal virtual DesignerActionList CreateActionList()
        {
            // Subclasses override this to supply their own action list; it is called only when
            // ActionLists is first built.
            return new GraphicObjectActionList(this, Component);
        }

        /// <summary>
        /// Sets a property by name inside a designer transaction so the change can be undone as one
        /// step; if the property is not found, the transaction is disposed uncommitted and
        /// therefore cancelled. Nothing happens when host is null.
        /// </summary>
        internal static void SetProperty(
            IDesignerHost host,
            object instance,
            object value,
            string property,
            string transactionMessage)
        {
            if (host != null)
            {
                using (DesignerTransaction t = host.CreateTransaction(transactionMessage))
                {
                    PropertyDescriptor descriptor =
                        TypeDescriptor.GetProperties(instance)[property];
                    if (descriptor != null)
                    {
                        descriptor.SetValue(instance, value);
                        t.Commit();
                    }
                }
            }
        }
    }
}
