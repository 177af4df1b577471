using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;

using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer.GraphLayout.Internal;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;

using System.ComponentModel;
using System.ComponentModel.Design;

namespace ILOG.Diagrammer.GraphLayout
{
    /// <summary> <para>The <see cref="GraphLayout"/> class is the abstract base class for all layouts.<br/><br/>
    /// It serves as the entry point for layout algorithms and provides the following basic functionality
    /// <list type="bullet">
    /// <item>A mechanism by which a layout receives layout parameters from a client program.</item>
    /// <item>A mechanism to perform a layout.</item>
    /// <item>A mechanism to report back the results of a layout.</item>
    /// </list>
    /// </para>
    /// <para>This base class provides a set of default behaviors for most layouts inheriting from
    /// this class. Specific layouts inherit from this base class and implement
    /// their own default behavior. In a specific layout you do not have to implement every
    /// method provided by the base class. You have to implement only those methods that are not
    /// shared by all layouts and you have to override the description of the 
    /// <see cref="Layout">Layout</see> method.
    /// </para>
    /// </summary>     
    [Designer("ILOG.Diagrammer.Design.GraphLayoutDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.ComponentModel.Design.IDesigner))]
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    [ProvideProperty("TangentialOffset", typeof(GraphicObject))]
    [ProvideProperty("Fixed", typeof(GraphicObject))]
    [ProvideProperty("Ignored", typeof(GraphicObject))]
    [ProvideProperty("RadialOffset", typeof(GraphicObject))]
    public abstract class GraphLayout : IComponent, IExtenderProvider, INotifyPropertyChanged
    {
        private GraphLayoutRegionMode _layoutRegionMode = GraphLayoutRegionMode.ViewBounds;
        #region Default settings
        //
        // Some constants to indicate which option is activated by default.
        //
        internal const long _defaultAllowedTime = 32000;

        internal const long _defaultMinBusyTime = 50;

        internal const bool _defaultPreserveFixedNodes = false;
        internal const bool _defaultPreserveFixedLinks = false;

        internal const bool _defaultAutoLayout = false;

        internal const int _defaultSeedValue = 0;
        internal const bool _defaultUserDefinedSeedOption = false;

        internal const bool _defaultInputCheckEnabled = true;

        internal const bool _defaultFitToViewEnabled = true;

        internal const CoordinatesMode _defaultCoordMode = CoordinatesMode.InverseViewCoordinates;

        private EventHandler attachedEventHandler;
        private EventHandler detachedEventHandler;
        private EventHandler disposedEventHandler;

        #endregion

        #region Name and id stuff
        private string _name;

        private int _uniqueId;

        internal static readonly String realContainerProperty = "GraphLayout_RealContainer";
        private static readonly String IGNORED_PROPERTY = "Ignored";
        private static readonly String RADIAL_OFFSET_PROPERTY = "RadialOffset";
        private static readonly String TANGENTIAL_OFFSET_PROPERTY = "TangentialOffset";
        #endregion

        #region Parameter members
        //
        // Parameter storage container
        //
        private static int _uniqueIdCounter = -1;

        private String NODE_OR_LINK_PROPERTY_NAME;

        private static readonly String PROPERTY_BASE_NAME = "__ilvGraphLayout";
        private static readonly String FIXED_PROPERTY = "Fixed";

        private long _allowedTime;

        private long _minBusyTime;

        private bool _preserveFixedNodesOption;
        private bool _preserveFixedLinksOption;

        private bool _autoLayout;

        private int _seedValue;
        private bool _userDefinedSeedOption;

        private bool _inputCheckEnabled;

        private bool _connectedCompLayoutEnabled;

        private CoordinatesMode _coordMode;
        private int _originalCoordModeOfModel;

        private ILinkConnectionBoxProvider _linkConnectionBoxInterface;

        private IAutoLayoutHandler _autoLayoutHandler;
        private bool _linkClipping;
        private InternalRect _rectangleToFit;
        private InternalRect _rectangleToFitArgument;
        private IDiagramView _viewToFit;
        private bool _fitToViewEnabled;

        internal static readonly InternalRect _defaultRectangleToFit = null;

        /// <summary>
        /// This is the default provider for the specific boxing strategy.
        /// </summary>
        internal static readonly ILinkConnectionBoxProvider _defaultLinkConnectionBoxInterface = null;

        internal static readonly IAutoLayoutHandler _defaultAutoLayoutHandler = null;
        private InternalRect _oldLayoutRegion;
        private InternalRect _estimatedLayoutRegion;
        private ILOG.Diagrammer.Util.HashSet modelsWeListenTo = new ILOG.Diagrammer.Util.HashSet();

        private RecursiveLayout _recursiveLayout;
        private object _providersThatContainMe = null;

        internal GraphLayout _connectedComponentsLayout = null;

        #endregion

        internal IGraphModel _connectedCompCollection = null;

        internal bool _isConnectivityTestDone = false;
        internal bool _isConnectedGraph = true;

        internal bool _isStoppedImmediately = false;
        internal bool _isStoppedPrematurely = false;

        internal bool _structureUpToDate = false;
        internal bool _geometryUpToDate = false;
        internal bool _parametersUpToDate = false;

        internal bool _isLayoutRunning = false;
        internal bool _duringConnectedCompLayout = false;

        internal long _lastLayoutStepPerformedTime = 0;

        internal IGraphModel _graphModel = null;

        internal GraphLayout _parentLayout = null;

        internal GraphLayoutReport _layoutReport = null;
        internal GraphLayoutReport _connectedCompLayoutReport = null;

        internal IPropertyContainer _properties = null;

        private GraphLayoutStepPerformedEventHandler stepPerformedEventHandler;

        private GraphLayoutPropertyChangedEventHandler layoutPropertyChangedEventHandler;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler;

        // Variables that are needed if this layout is used to layout
        // several sub layouts, e.g. many connected components, to
        // calculate the percentage complete.
        private int _numberOfSublayouts;
        private int _sublayoutCounter;
        private int _actSublayoutPoints;
        private int _maxSublayoutPoints;
        private int[] _sublayoutPoints;

        #region Constructors
        public GraphLayout()
        {
            Init();
        }

        public GraphLayout(GraphLayout source)
        {
            this.Init();
            this.CopyParameters(source);
            this.ParametersUpToDate = false;
        }

        /// <summary>
        /// Initializes the layout parameters with their default values.
        /// </summary>
        protected internal virtual void Init()
        {
            // Gives each instance its own key for per-node and per-link parameters, so that
            // several layouts can keep parameters on the same object. Example: the third instance
            // created gets id 2, and the key is PROPERTY_BASE_NAME followed by "2".
            InitPropertiesNames();
            _allowedTime = _defaultAllowedTime;
            _minBusyTime = _defaultMinBusyTime;
            _preserveFixedNodesOption = _defaultPreserveFixedNodes;
            _preserveFixedLinksOption = _defaultPreserveFixedLinks;
            _autoLayout = _defaultAutoLayout;
            _autoLayoutHandler = _defaultAutoLayoutHandler;
            _seedValue = _defaultSeedValue;
            _userDefinedSeedOption = _defaultUserDefinedSeedOption;
            _inputCheckEnabled = _defaultInputCheckEnabled;
            // Init runs from the base constructor, so this virtual call and any Init override run
            // before a subclass's constructor body. They must not depend on fields set there.
            _connectedCompLayoutEnabled = IsLayoutOfConnectedComponentsEnabledByDefault();
            _coordMode = _defaultCoordMode;
            _linkClipping = true;
            _linkConnectionBoxInterface = _defaultLinkConnectionBoxInterface;
            _rectangleToFit = _defaultRectangleToFit;
            _rectangleToFitArgument = _defaultRectangleToFit;
            _fitToViewEnabled = _defaultFitToViewEnabled;
            _isConnectedGraph = true;
            // A single-slot progress table keeps IncreasePercentageComplete valid before any
            // component-wise layout has sized it.
            _numberOfSublayouts = 1;
            _maxSublayoutPoints = 1;
            _sublayoutPoints = new int[1];
            _sublayoutPoints[0] = 1;
        }

        private void InitPropertiesNames()
        {
            _uniqueIdCounter++;
            _uniqueId = _uniqueIdCounter;
            NODE_OR_LINK_PROPERTY_NAME = String.Intern(PROPERTY_BASE_NAME + GetInstanceId());
        }

        /// <summary>
        /// Returns the unique identifier of this layout instance.
        /// </summary>
        public int GetInstanceId()
        {
            return _uniqueId;
        }
        #endregion Constructors

        #region Copy mechanism
        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        public abstract GraphLayout Copy();

        /// <summary>
        /// Executes the layout algorithm itself.
        /// </summary>
        protected internal abstract void Layout();

        /// <summary>
        /// Copy the parameters of the source layout into this layout.
        /// </summary>
        /// <param name="source">The layout to copy the parameters from.</param>
        public virtual void CopyParameters(GraphLayout source)
        {
            // Each Supports check is made on this layout, because its setters throw for
            // unsupported features. Unsupported values are skipped, not copied.
            if (SupportsAllowedTime())
            {
                this.AllowedTime = source.AllowedTime;
            }

            this.MinBusyTime = source.MinBusyTime;

            if (SupportsPreserveFixedNodes())
            {
                this.PreserveFixedNodes = source.PreserveFixedNodes;
            }
            if (SupportsPreserveFixedLinks())
            {
                this.PreserveFixedLinks = source.PreserveFixedLinks;
            }
            this.AutoLayout = source.AutoLayout;

            this.AutoLayoutHandler = source.AutoLayoutHandler;

            if (SupportsRandomGenerator())
            {
                this.SeedValueForRandomGenerator = source.SeedValueForRandomGenerator;
                this.UseSeedValueForRandomGenerator = source.UseSeedValueForRandomGenerator;
            }

            this.InputCheckEnabled = source.InputCheckEnabled;

            if (SupportsLayoutOfConnectedComponents())
            {
                this.LayoutOfConnectedComponentsEnabled = source.LayoutOfConnectedComponentsEnabled;
            }
            this.CoordinatesMode = source.CoordinatesMode;

            this.LinkClipping = source.LinkClipping;

            if (SupportsLinkConnectionBox())
            {
                this.LinkConnectionBoxProvider = source.LinkConnectionBoxProvider;
            }

            if (SupportsLayoutRegion())
            {
                // Rectangles are copied so that later changes to the source's rectangles do not
                // reach this layout. The view is shared by reference.
                _rectangleToFit = source._rectangleToFit == null ? null : new InternalRect(source._rectangleToFit.X, source._rectangleToFit.Y, source._rectangleToFit.Width, source._rectangleToFit.Height);
                _rectangleToFitArgument = source._rectangleToFitArgument == null ? null : new InternalRect(source._rectangleToFitArgument.X, source._rectangleToFitArgument.Y, source._rectangleToFitArgument.Width, source._rectangleToFitArgument.Height);
                _viewToFit = source._viewToFit;
                _fitToViewEnabled = source._fitToViewEnabled;
                // Assigned last. When the mode differs, the setter calls UpdateLayoutRegion, which
                // recomputes the fitted rectangle, view and fit-to-view flag from the copied
                // argument and this layout's own model.
                this.LayoutRegionMode = source.LayoutRegionMode;
            }
            if (SupportsLayoutOfConnectedComponents())
            {
                CopyLayoutOfConnectedComponents(source);
            }
        }
        #endregion Copy mechanism

        #region Layout parameters
        [GraphLayoutCategory("GraphLayout_Layout_Category"),
        DefaultValue(GraphLayoutRegionMode.ViewBounds),
        GraphLayoutDescription("GraphLayout_LayoutRegionMode_Description"),
        Browsable(false)]
        public virtual GraphLayoutRegionMode LayoutRegionMode
        {
            get
            {
                return _layoutRegionMode;
            }
            set
            {
                if (value != _layoutRegionMode)
                {
                    if (!SupportsLayoutRegion())
                    {
                        throw new System.Exception("this layout class does not support the layout region mechanism");
                    }
                    _layoutRegionMode = value;

                    UpdateLayoutRegion();
                    OnParameterChanged("LayoutRegionMode");
                }
            }
        }

        [GraphLayoutCategory("GraphLayout_Layout_Category"),
        GraphLayoutDescription("GraphLayout_LayoutRegion_Description"),
        DefaultValue(typeof(Rectangle2D), "0,0,-1,-1"),
        TypeConverter(typeof(ILOG.Diagrammer.Design.Rectangle2DConverterWithUnspecified)),
        Browsable(false)]
        public virtual Rectangle2D LayoutRegion
        {
            get
            {
                return TranslateUtil.InternalRect2Rectangle2D(_rectangleToFitArgument);
            }
            set
            {
                if (value != this.LayoutRegion)
                {
                    if (!SupportsLayoutRegion())
                    {
                        throw new System.Exception("this layout class does not support the layout region mechanism");
                    }
                    _rectangleToFitArgument = TranslateUtil.Rectangle2D2InternalRect(value);
                    UpdateLayoutRegion();
                    OnParameterChanged("LayoutRegion");
                }
            }
        }

        internal void UpdateLayoutRegion()
        {
            GraphLayoutRegionMode layoutRegionMode = _layoutRegionMode;
            // A missing region, or one with negative width or height, falls back to ViewBounds.
            // The property default "0,0,-1,-1" is one such unspecified region.
            if (_rectangleToFitArgument == null || _rectangleToFitArgument.Width < 0 || _rectangleToFitArgument.Height < 0)
            {
                layoutRegionMode = GraphLayoutRegionMode.ViewBounds;
            }

            // AnyRectangle uses the rectangle as given and never fits to a view.
            if (layoutRegionMode == GraphLayoutRegionMode.AnyRectangle)
            {
                _rectangleToFit = _rectangleToFitArgument;
                SetFitToView(false);
                _viewToFit = null;
                return;
            }

            _viewToFit = null;
            GraphicContainerAdapter gca = GetGraphModel() as GraphicContainerAdapter;
            if (gca != null)
            {
                _viewToFit = gca.ReferenceView;
                // The view is not available yet. The handler recomputes the region once the
                // adapter reports a view. Until then the argument rectangle is used without a
                // view.
                if (_viewToFit == null)
                {
                    gca.ReferenceViewChanged += new EventHandler(ReferenceViewChanged);
                }
            }
            if (_viewToFit != null)
            {
                // RectangleInViewCoordinates fits to that rectangle inside the view. Every other
                // mode that reaches here fits to the whole view, signalled by a null rectangle.
                if (layoutRegionMode == GraphLayoutRegionMode.RectangleInViewCoordinates)
                {
                    _rectangleToFit = _rectangleToFitArgument;
                }
                else
                {
                    _rectangleToFit = null;
                }
                SetFitToView(true);
            }
            else
            {
                _rectangleToFit = _rectangleToFitArgument;
                SetFitToView(false);
            }
        }

        private void ReferenceViewChanged(object sender, EventArgs e)
        {
            // The handler stays subscribed until a non-null view appears, and then removes itself.
            GraphicContainerAdapter gca = (GraphicContainerAdapter)sender;
            if (gca.ReferenceView != null)
            {
                this.UpdateLayoutRegion();
                gca.ReferenceViewChanged -= new EventHandler(ReferenceViewChanged);
            }
        }

        [LocalizedCategory("GraphLayoutCategory"), DefaultValue(false),
        LocalizedDescription("GraphLayout_IgnoredDescription")]
        public virtual bool GetIgnored(object nodeOrLink)
        {
            GraphicObject go = nodeOrLink as GraphicObject;
            if (go == null)
            {
                return false;
            }

            // Ignored is stored directly in the object's own properties under this instance's key.
            // Objects that are not GraphicObject are never ignored.
            object obj = go.Properties[NODE_OR_LINK_PROPERTY_NAME + IGNORED_PROPERTY];
            if (obj == null) return false;
            return (bool)obj;
        }

        public virtual void SetIgnored(object nodeOrLink, bool ignored)
        {
            GraphicObject go = nodeOrLink as GraphicObject;
            if (go == null)
            {
                return;
            }
            String key = NODE_OR_LINK_PROPERTY_NAME + IGNORED_PROPERTY;
            // Clearing removes the key, so only true values are ever stored.
            if (ignored)
            {
                go.Properties[key] = true;
            }
            else
            {
                go.Properties.Remove(key);
            }
        }

        [GraphLayoutNodeProperty]
        [LocalizedCategory("GraphLayoutCategory"),
        DefaultValue(typeof(Margins), "0"),
        LocalizedDescription("GraphLayout_RadialOffsetDescription")]
        public virtual Margins GetRadialOffset(object node)
        {
            // Without an attached graphic container, the offsets read as Empty and the setters do
            // nothing.
            GraphicContainer grc = this.GetGraphicContainer();
            if (grc == null)
            {
                return Margins.Empty;
            }
            object obj = LayoutParametersUtil.GetNodeParameter(this, node, RADIAL_OFFSET_PROPERTY);
            if (obj != null)
            {
                return (Margins)obj;
            }
            else
            {
                return Margins.Empty;
            }
        }

        public virtual void SetRadialOffset(object node, Margins offset)
        {
            GraphicContainer grc = this.GetGraphicContainer();
            if (grc == null)
            {
                return;
            }
            // Empty is stored as null, which removes the entry, so Empty is the value when nothing
            // is stored.
            if (offset != Margins.Empty)
            {
                LayoutParametersUtil.SetNodeParameter(this, node, RADIAL_OFFSET_PROPERTY, offset);
            }
            else
            {
                LayoutParametersUtil.SetNodeParameter(this, node, RADIAL_OFFSET_PROPERTY, null);
            }
        }

        [GraphLayoutNodeProperty]
        [LocalizedCategory("GraphLayoutCategory"), DefaultValue(typeof(Margins), "0"),
        LocalizedDescription("GraphLayout_TangentialOffsetDescription")]
        public virtual Margins GetTangentialOffset(object node)
        {
            GraphicContainer grc = this.GetGraphicContainer();
            if (grc == null)
            {
                return Margins.Empty;
            }
            object obj = LayoutParametersUtil.GetNodeParameter(this, node, TANGENTIAL_OFFSET_PROPERTY);
            if (obj != null)
            {
                return (Margins)obj;
            }
            else
            {
                return Margins.Empty;
            }
        }

        public virtual void SetTangentialOffset(object node, Margins offset)
        {
            GraphicContainer grc = this.GetGraphicContainer();
            if (grc == null)
            {
                return;
            }
            if (offset != Margins.Empty)
            {
                LayoutParametersUtil.SetNodeParameter(this, node, TANGENTIAL_OFFSET_PROPERTY, offset);
            }
            else
            {
                LayoutParametersUtil.SetNodeParameter(this, node, TANGENTIAL_OFFSET_PROPERTY, null);
            }
        }
        #endregion Layout parameters

        #region Events and event handling

        /// <summary>
        /// Occurs when the layout is attached to the container.
        /// 
        /// <para>See also <see cref="GraphLayout.OnAttached">OnAttached</see></para>
        /// </summary>
        [LocalizedDescription("GraphLayout_AttachedDescription"),
        LocalizedCategory("Behavior")]
        public event EventHandler Attached
        {
            // add the event handler specified by the developer
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                attachedEventHandler = (EventHandler)Delegate.Combine(attachedEventHandler, value);
            }

            // remove the event handler specified by the developer
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                attachedEventHandler = (EventHandler)Delegate.Remove(attachedEventHandler, value);
            }
        }
        /// <summary>
        /// This method is called when the layout is attached to a graph. 
        /// 
        /// <para>See also <see cref="GraphLayout.Attached">Attached</see></para>
        /// </summary>
        protected internal void OnAttached()
        {
            UpdateLayoutRegion();
            if (attachedEventHandler != null)
            {
                attachedEventHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the layout is detached from a container.
        /// 
        /// <para>See also <see cref="GraphLayout.OnDetached">OnDetached</see></para>
        /// </summary>
        [LocalizedDescription("GraphLayout_DetachedDescription"),
        LocalizedCategory("Behavior")]
        public event EventHandler Detached
        {
            // add the event handler specified by the developer
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                detachedEventHandler = (EventHandler)Delegate.Combine(detachedEventHandler, value);
            }

            // remove the event handler specified by the developer
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                detachedEventHandler = (EventHandler)Delegate.Remove(detachedEventHandler, value);
            }
        }
        /// <summary>
        /// This method is called when the layout is detached from a graph. 
        /// 
        /// <para>See also <see cref="GraphLayout.Detached">Detached</see></para>
        /// </summary>
        protected internal void OnDetached()
        {
            if (detachedEventHandler != null)
            {
                detachedEventHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the layout is deleted.
        /// </summary>
        [LocalizedCategory("Behavior"),
        LocalizedDescription("GraphLayout_DisposedDescription")]
        public event EventHandler Disposed
        {
            // add the event handler specified by the developer
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                disposedEventHandler = (EventHandler)Delegate.Combine(disposedEventHandler, value);
            }

            // remove the event handler specified by the developer
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                disposedEventHandler = (EventHandler)Delegate.Remove(disposedEventHandler, value);
            }
        }
        #endregion Events

        #region IComponent Members
        /// <summary>
        /// Gets or sets the <see cref="ISite">ISite</see> associated with <see cref="GraphLayout">GraphLayout</see>.
        /// </summary>        
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DefaultValue(null)]
        public ISite Site
        {
            get
            {
                // The site is kept in the property container rather than in a field.
                return GetProperty("IComponent_Site") as ISite;
            }
            set
            {
                SetProperty("IComponent_Site", value);
            }
        }
        #endregion

        #region Destruction, disposing

        ~GraphLayout()
        {
            Dispose(false);
        }

        /// <summary>
        /// Disposes of resources used by the <see cref="GraphLayout">GraphLayout</see> object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This method first removes the object from its container,
        /// and then disposes of the object's resources.
        /// </summary>
        /// <param name="disposing">Set to <c>true</c> if the caller is <see cref="IComponent">IComponent</see>'s Dispose method, and <c>false</c> if the finalizer made the call</param>
        protected virtual void Dispose(bool disposing)
        {
            // The finalizer path does nothing. Only an explicit Dispose removes the layout from
            // its container, detaches it and raises Disposed.
            if (disposing)
            {
                // Avoid recurrence (with Site.Container.Remove and Detach)
                if (GetProperty("IComponent_Disposing") != null)
                {
                    return;
                }

                try
                {
                    // The marker is set before Container.Remove and Detach, because either can
                    // call back into Dispose. The finally clears it, even if one of them throws.
                    SetProperty("IComponent_Disposing", "");

                    // Remove from container
                    if (Site != null && Site.Container != null)
                    {
                        Site.Container.Remove(this);
                    }

                    Detach();

                    if (disposedEventHandler != null)
                    {
                        disposedEventHandler(this, EventArgs.Empty);
                    }
                }
                finally
                {
                    SetProperty("IComponent_Disposing", null);
                }
            }
        }
        #endregion

        #region Layout identification
        [LocalizedDescription("GraphLayout_NameDescription"), Browsable(false)]
        public string Name
        {
            get
            {
                string result = _name;
                // Falls back to the site name when no name is set. The result is never null.
                if (String.IsNullOrEmpty(result) && Site != null)
                {
                    result = Site.Name;
                }
                if (result != null)
                {
                    return result;
                }
                return "";
            }
            set
            {
                _name = value;
            }
        }
        #endregion Layout identification

        #region Extender provider
        /// <summary>
        /// Indicates if this layout works with the given object.
        /// </summary>
        /// <param name="extendee"></param>
        /// <returns>True if the <c>extendee</c> is a <see cref="ILOG.Diagrammer.GraphicObject">GraphicObject</see>.</returns>
        public bool CanExtend(Object extendee)
        {
            if (extendee is GraphicObject)
            {
                // Extends only objects that are nodes or links of an attached
                // GraphicContainerAdapter. The property grid offers the per-object layout
                // properties only for those.
                GraphicContainerAdapter gca = this.GetGraphModel() as GraphicContainerAdapter;
                if (gca != null)
                {
                    return gca.IsNode(extendee) || gca.IsLinkOrInterGraphLink(extendee);
                }
            }
            return false;
        }
        #endregion Extender provider

        #region Transient providers
        /// <summary>
        /// Creates a default provider for <c>propertyType</c>.
        /// <para>The returned type depends on the <c>propertyType</c>.<br/>
        /// For an <see cref="IEdgePortProvider">IEdgePortProvider</see>, you get back a 
        /// <see cref="DefaultEdgePortProvider">DefaultEdgePortProvider</see>, for instance.</para>
        /// </summary>
        /// <returns>The default provider.</returns>
        internal static Object CreateDefaultProvider(Type propertyType, GraphLayout layout)
        {
            // Naming convention: drop a leading "I", then prefix this namespace and "Default".
            // Example: IEdgePortProvider resolves to DefaultEdgePortProvider in this namespace.
            // Returns null unless that type exists and has a constructor taking a GraphLayout.
            Type type = propertyType;
            string name = type.Name;
            if (name.StartsWith("I"))
            {
                name = name.Substring(1);
            }
            name = typeof(GraphLayout).Namespace + ".Default" + name;
            Type type2 = Type.GetType(name);
            if (type2 != null)
            {
                ConstructorInfo constructor = type2.GetConstructor(new Type[] { typeof(GraphLayout) });
                if (constructor != null)
                {
                    return constructor.Invoke(new Object[] { layout });
                }
            }
            return null;
        }
        #endregion Transient providers

        #region Layout stuff

        #region Layout performing

        #region Events

        /// <summary>
        /// Occurs after each step taken in the graph layout.
        /// </summary>
        [Browsable(false)]
        public event GraphLayoutStepPerformedEventHandler LayoutStepPerformed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                stepPerformedEventHandler = (GraphLayoutStepPerformedEventHandler)Delegate.Combine(stepPerformedEventHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                stepPerformedEventHandler = (GraphLayoutStepPerformedEventHandler)Delegate.Remove(stepPerformedEventHandler, value);
            }
        }

        #endregion Events

        #region Public methods

        /// <summary>
        /// Performs this layout.
        /// </summary>
        /// <returns>An instance of <see cref="GraphLayoutReport">GraphLayoutReport</see> with information on the 
        /// result of the layout.</returns>
        public virtual GraphLayoutReport PerformLayout()
        {
            return PerformLayout(false);
        }

        /// <summary>
        /// Performs this layout.
        /// </summary>
        /// <param name="force">If true, do the layout without first checking whether the layout is needed.</param>
        /// <returns>An instance of <see cref="GraphLayoutReport">GraphLayoutReport</see> with information on the 
        /// result of the layout.</returns>
        public virtual GraphLayoutReport PerformLayout(bool force)
        {
            return PerformNonRecursiveLayout(force, false);
        }

        /// <summary>
        /// Performs this layout and, optionally, also does a depth-first search of the
        /// node-contains-graph structure to find and layout all sub graphs.
        /// </summary>
        /// <param name="force">If true, do the layout without first checking whether the layout is needed.</param>
        /// <param name="traverse">If true, also look for sub graphs and layout them.</param>
        /// <returns>A <see cref="GraphLayoutReportCode">GraphLayoutReportCode</see> object indicating whether the layout was successful.</returns>
        public virtual GraphLayoutReportCode PerformLayout(bool force, bool traverse)
        {
            // Traversal goes through the recursive layout, which lays out the subgraphs as well as
            // this graph.
            if (traverse)
            {
                return PerformRecursiveLayout(force, false);
            }
            else
            {
                GraphLayoutReport report = PerformLayout(force);
                return report.Code;
            }
        }

        #endregion Public methods

        #region Protected methods

        private GraphLayoutReport PerformNonRecursiveLayout(bool force, bool redraw)
        {
            IGraphModel graphModel = GetGraphModel();
            if (graphModel == null)
            {
                throw new GraphLayoutException(LayoutUtil.NO_ATTACHED_GRAPH_MODEL_OR_NULL);
            }
            // A run cannot start while another is in progress. The flag also makes
            // ContentsChangedImpl ignore model events during the run.
            if (_isLayoutRunning)
            {
                throw new System.Exception("You cannot start this layout while it is still running");
            }
            // Cleared so that a report from an earlier run is not returned for this one.
            _connectedCompLayoutReport = null;
            _isLayoutRunning = true;
            try
            {
                SetLayoutReport(CreateLayoutReport());
                if (_layoutReport == null)
                {
                    throw new GraphLayoutException("Failed to create the layout report.");
                }
                _layoutReport.SetStartLayoutTime(TranslateUtil.CurrentTimeMillis());
                _layoutReport.SetPercentageComplete(0);
                _isStoppedImmediately = false;
                _isStoppedPrematurely = false;
                // With zero as the last step time, the first OnLayoutStepPerformedIfNeeded of a
                // run fires at once.
                _lastLayoutStepPerformedTime = 0;
                bool beforeLayoutWasDone = false;
                bool exceptionDuringLayout = false;
                try
                {
                    if (LayoutUtil.IsEmpty(graphModel))
                    {
                        _layoutReport.Code = GraphLayoutReportCode.EmptyGraph;
                        return _layoutReport;
                    }
                    // Set before BeforeLayout is called, so GraphModelUtil.AfterLayout is still
                    // paired with it if BeforeLayout throws.
                    beforeLayoutWasDone = true;
                    BeforeLayout();
                    _isConnectivityTestDone = false;
                    _isConnectedGraph = true;
                    if (!force && !IsLayoutNeeded())
                    {
                        _layoutReport.Code = GraphLayoutReportCode.NotNeeded;
                        return _layoutReport;
                    }
                    // LayoutStarted is the code only while the start event is delivered. It is
                    // then reset to InitialCode so that the algorithm sets the final code.
                    _layoutReport.Code = GraphLayoutReportCode.LayoutStarted;
                    OnLayoutStepPerformed(true, false);
                    _layoutReport.Code = GraphLayoutReportCode.InitialCode;

                    // Plain layout runs when component-wise layout is off, unsupported, or already
                    // in progress, or when the graph is connected. The last clause stores the
                    // connectivity result, and because an assignment yields its value, it is true
                    // exactly when the graph is connected. When the graph is disconnected, the &&
                    // short-circuits, so _isConnectivityTestDone stays false and is passed as
                    // false to GetConnectedComponents. The fourth clause can reuse a result that
                    // the ParametersUpToDate getter stored after the reset at 891.
                    if (_duringConnectedCompLayout ||
                        !SupportsLayoutOfConnectedComponents() ||
                        !LayoutOfConnectedComponentsEnabled ||
                        (_isConnectivityTestDone && _isConnectedGraph) ||
                        ((_isConnectedGraph = GraphLayoutUtil.IsConnected(graphModel)) &&
                         (_isConnectivityTestDone = true)))
                    {
                        // no layout of connected components is performed, just
                        // do the layout itself
                        //
                        GraphModelUtil.SetContentsAdjusting(graphModel, true, true);
                        BeforeLayoutOfSubgraph(graphModel);
                        GraphModelUtil.ApplyLayout(graphModel, this, redraw);
                        AfterLayoutOfSubgraph(graphModel);
                    }
                    else
                    {
                        // this will layout all the connected components,
                        // merge and rearrange them.
                        DoLayoutOfConnectedComponents(graphModel, force, redraw);
                    }
                }
                catch (System.Exception exc)
                {
                    exceptionDuringLayout = true;
                    throw exc;
                }
                finally
                {
                    ToDoAfterLayout(beforeLayoutWasDone, exceptionDuringLayout, redraw);
                    // Runs on every exit, including the early returns for an empty graph or a
                    // layout that is not needed, and after the component-wise branch.
                    GraphModelUtil.SetContentsAdjusting(graphModel, false, true);
                }
            }
            finally
            {
                // Reset in the outer finally, so a failed component-wise run leaves neither flag
                // set.
                _isLayoutRunning = false;
                _duringConnectedCompLayout = false;
            }
            return _layoutReport;
        }

        /// <summary>
        /// Perform the layout of sublayout. This could be overridden to make various
        /// preparations for the called layout, e.g. set the layout region.
        /// </summary>
        protected internal virtual GraphLayoutReportCode PerformSublayout(
            Object subgraph, GraphLayout layout, bool force)
        {
            return layout.PerformLayout(force, false);
        }

        /// <summary>
        /// Listeners receive two final events. The first carries LayoutFinished with progress at
        /// 100. The second, flagged as finished, carries the real outcome code, or
        /// ExceptionDuringLayout. Only LayoutDone and StoppedAndValid record the layout region and
        /// mark structure, geometry and parameters as up to date.
        /// </summary>
        private void ToDoAfterLayout(bool beforeLayoutWasDone,
                                    bool exceptionDuringLayout, bool redraw)
        {
            if (beforeLayoutWasDone)
            {
                // To make it possible that the user applies the new layout
                // to the widgets in one single piece
                GraphModelUtil.AfterLayout(GetGraphModel(), this, redraw);
            }
            // Captured before the code is overwritten with LayoutFinished, so it can be restored
            // in the finally below.
            GraphLayoutReportCode orgCode = _layoutReport.Code;

            if (!exceptionDuringLayout)
            {
                if (orgCode == GraphLayoutReportCode.LayoutDone ||
                    orgCode == GraphLayoutReportCode.StoppedAndValid)
                {
                    RecordLayoutRegion();
                    StructureUpToDate = true;
                    GeometryUpToDate = true;
                    ParametersUpToDate = true;
                }
            }

            _layoutReport.SetEndLayoutTime(TranslateUtil.CurrentTimeMillis());
            try
            {
                IncreasePercentageComplete(100);
                _layoutReport.Code = GraphLayoutReportCode.LayoutFinished;
                OnLayoutStepPerformed(false, false);
            }
            finally
            {
                _layoutReport.Code = exceptionDuringLayout
                                         ? GraphLayoutReportCode.ExceptionDuringLayout
                                         : orgCode;
                OnLayoutStepPerformed(false, true);
            }
        }

        private GraphLayoutReportCode PerformRecursiveLayout(bool force, bool redraw)
        {
            GraphLayoutReport report = GetRecursiveLayout().PerformLayout(force);

            return report.Code;
        }

        private void DoLayoutOfConnectedComponents(IGraphModel graphModel, Boolean force, bool redraw)
        {
            IGraphModel igm1 = graphModel;

            // The component collection is cached across runs. It is disposed and rebuilt only
            // after a structure change, Attach or Detach.
            IGraphModel components = GetConnectedComponents(graphModel, _isConnectivityTestDone);

            IncreasePercentageComplete(2);
            OnLayoutStepPerformedIfNeeded();

            CalcSublayoutPointsForPercentageComplete(components);

            IJavaStyleEnumerator e = TranslateUtil.Collection2JavaStyleEnum(components.Nodes);

            // _numberOfSublayouts counts the components plus one, so this throws only when the
            // component collection is empty.
            if (_numberOfSublayouts < 2)
            {
                throw new GraphLayoutException(
                    "Unexpected (too small) number of connected components: " +
                    _numberOfSublayouts);
            }
            GraphLayoutReportCode overallCode = GraphLayoutReportCode.InitialCode;

            try
            {
                _duringConnectedCompLayout = true;
                _sublayoutCounter = 0;
                while (e.HasMoreElements())
                {
                    // The component is swapped in with SetGraphModel rather than Attach, so no
                    // model event handlers or attach events are involved. The finally below always
                    // restores the attached model, even if a component layout throws.
                    SetGraphModel((IGraphModel)e.NextElement());
                    graphModel = GetGraphModel();
                    BeforeLayoutOfSubgraph(graphModel);

                    GraphModelUtil.ApplyLayout(graphModel, this, redraw);

                    GraphLayoutReportCode code = this._layoutReport.Code;
                    // Keeps the numerically largest report code over all components, so the result
                    // depends on the declaration order of GraphLayoutReportCode.
                    if (code > overallCode)
                    {
                        overallCode = code;
                    }
                    AfterLayoutOfSubgraph(graphModel);
                    // Advances progress to the next slice only after a component finishes.
                    // IncreasePercentageComplete calls made inside the component therefore scale
                    // into that component's slice.
                    this._actSublayoutPoints += _sublayoutPoints[_sublayoutCounter++];
                }
            }
            finally
            {
                SetGraphModel(igm1);
            }

            // The getter creates a default grid layout on first use. It is non-null here because
            // this branch runs only when component-wise layout is supported. That layout's parent
            // is this one, so its progress and step events go through this layout.
            GraphLayout layout = LayoutOfConnectedComponents;
            if (components != null && layout.GetGraphModel() != components)
            {
                layout.Attach(components);
            }
            _connectedCompLayoutReport = null;

            if (layout.GetGraphModel() != null)
            {
                _connectedCompLayoutReport = layout.PerformLayout(force);
            }
            // Consumes the last slice, the one reserved for arranging the components.
            this._actSublayoutPoints += _sublayoutPoints[_sublayoutCounter++];

            GraphLayoutReportCode code2 = this._layoutReport.Code;
            if (code2 > overallCode)
            {
                overallCode = code2;
            }
            this._layoutReport.Code = overallCode;
        }

        public virtual RecursiveLayout GetRecursiveLayout()
        {
            IGraphModel graphModel = GetGraphModel();
            if (graphModel == null)
            {
                throw new Exception(LayoutUtil.NO_ATTACHED_GRAPH_MODEL_OR_NULL);
            }
            if (this is RecursiveLayout)
            {
                return (RecursiveLayout)this;
            }
            // Created once and reused. It is attached with internal model checking off, because
            // the model may be an adapter this layout created, which Attach would otherwise
            // reject. The finally restores the previous setting.
            if (_recursiveLayout == null)
            {
                _recursiveLayout = new RecursiveLayout(this);
                bool savedValue = GraphModelData.Get(graphModel).InternalGraphModelChecking;
                try
                {
                    GraphModelData.SetInternalGraphModelChecking(graphModel, false);
                    _recursiveLayout.Attach(graphModel);
                }
                finally
                {
                    GraphModelData.SetInternalGraphModelChecking(graphModel, savedValue);
                }
            }
            return _recursiveLayout;
        }

        /// <summary>
        /// Returns an enumerator to enumerate the sublayouts in the recursive
        /// structure starting with this layout, the receiver.
        /// </summary>
        /// <param name="preOrder">if true, the root is returned as the first element</param>
        /// <returns>an enumerator</returns>
        public virtual IEnumerator GetLayouts(bool preOrder)
        {
            return GetRecursiveLayout().GetLayouts(preOrder);
        }

        /// <summary>
        /// Get the layout used for the given subgraph. If the subgraph is null,
        /// the up most container (model) layout is returned. If no layout is
        /// installed for the subgraph then null is returned.
        ///
        /// </summary>
        /// <param name="subgraph">the container that is laid out or null</param>
        /// <returns></returns>
        public virtual GraphLayout GetLayout(Object subgraph)
        {
            return GetRecursiveLayout().GetLayout(subgraph);
        }

        /// <summary>
        /// Splits progress into one slice per component plus one for arranging the components. Each
        /// component weighs 3 * (nodes + links), and the arranging slice weighs the plain sum.
        /// Example: components with 4 and 6 elements give slices [12, 18, 10] and
        /// _maxSublayoutPoints = 40.
        /// </summary>
        private void CalcSublayoutPointsForPercentageComplete(IGraphModel connectedCompCollection)
        {
            // Number of connected components plus layout for the
            // connected component layout
            _numberOfSublayouts = connectedCompCollection.Nodes.Count + 1;

            _sublayoutPoints = new int[_numberOfSublayouts];

            _maxSublayoutPoints = 0;
            IJavaStyleEnumerator connectedCompCollectionEnumeration
                = TranslateUtil.Collection2JavaStyleEnum(connectedCompCollection.Nodes);
            int sublayoutCounter = 0;
            int sumPoints = 0;
            int actCompPoints;
            IGraphModel actConnectedComp;
            while (connectedCompCollectionEnumeration.HasMoreElements())
            {
                actConnectedComp = (IGraphModel)connectedCompCollectionEnumeration.NextElement();
                actCompPoints =
                    actConnectedComp.Nodes.Count + actConnectedComp.Links.Count;
                sumPoints += actCompPoints;

                _maxSublayoutPoints += 3 * actCompPoints; // the layout may be 2-phased

                _sublayoutPoints[sublayoutCounter++] = 3 * actCompPoints;
            }
            _sublayoutPoints[sublayoutCounter] = sumPoints;
            _maxSublayoutPoints += sumPoints;

            _actSublayoutPoints = 0;
        }

        private IGraphModel GetConnectedComponents(IGraphModel graphModel, bool isConnectivityTestDone)
        {
            if (_connectedCompCollection == null)
            {
                _connectedCompCollection = GraphLayoutUtil.GetConnectedComponents(graphModel, isConnectivityTestDone);
            }
            return _connectedCompCollection;
        }

        /// <summary>
        /// Determines if the model needs to be laid out.
        /// </summary>
        /// <returns>True if this layout needs to be run.</returns>
        protected internal virtual Boolean IsLayoutNeeded()
        {
            IGraphModel gm = GetGraphModel();
            return (gm != null && gm.IsLayoutNeeded(this));
        }

        /// <summary>
        /// Is called just before the layout starts.
        /// </summary>
        protected internal virtual void BeforeLayout()
        {
            IGraphModel graphModel = GetGraphModel();
            GraphModelUtil.BeforeLayout(graphModel, this, true);
        }

        /// <summary>
        /// Is called just before the layout of a subgraph starts.
        /// </summary>        
        protected internal virtual void BeforeLayoutOfSubgraph(IGraphModel subgraph)
        {
        }

        /// <summary>
        /// Is called after the layout of a subgraph.
        /// </summary>
        protected internal virtual void AfterLayoutOfSubgraph(IGraphModel subgraph)
        {
        }
        #endregion Protected methods

        #endregion Layout performing

        #region Layout status

        ///<summary>
        ///Determines if this layout is currently invoked.
        ///</summary>  
        public bool IsLayoutRunning()
        {
            return _isLayoutRunning;
        }

        #region Report results of layout performed

        #region Events
        /// <summary>
        /// Triggers the <see cref="LayoutStepPerformed">LayoutStepPerformed</see> event.
        /// </summary>
        public virtual void OnLayoutStepPerformed(bool layoutStarted,
                                                 bool layoutFinished)
        {
            // A layout with a parent forwards every step as a plain step and never calls its own
            // handlers. A sub-layout's started and finished flags therefore never reach listeners.
            GraphLayout parentLayout = GetParentLayout();
            if (parentLayout != null)
            {
                parentLayout.OnLayoutStepPerformed(false, false);
                return;
            }

            if (stepPerformedEventHandler != null)
            {
                GraphLayoutStepPerformedEventArgs e =
                    new GraphLayoutStepPerformedEventArgs(this);
                e.SetLayoutStarted(layoutStarted);
                e.SetLayoutFinished(layoutFinished);
                stepPerformedEventHandler(this, e);
            }
        }

        /// <summary>
        /// Forces the triggering of the <see cref="LayoutStepPerformed">LayoutStepPerformed</see> event, if needed.<br/>
        /// Checks if enough time has passed to honor the mimimum busy time criteria and then calls <see cref="OnLayoutStepPerformed">OnLayoutStepPerformed</see>.<br/>
        /// Also checks the allowed time criteria for stopping the layout prematurely and
        /// the stop immediately option. If neither criteria is met, simply returns without calling <c>OnLayoutStepPerformed</c>.
        /// </summary>
        public void OnLayoutStepPerformedIfNeeded()
        {
            // Once the run is stopped prematurely, no further step events are raised until the
            // next PerformNonRecursiveLayout resets the flag. Example: with MinBusyTime 50 and the
            // last step at 1000 ms, the next event fires only after 1050 ms.
            if (_isStoppedPrematurely)
            {
                return;
            }
            long now = TranslateUtil.CurrentTimeMillis();
            // Check if negative, can happen on Windows
            if (now > _lastLayoutStepPerformedTime + MinBusyTime ||
                now < _lastLayoutStepPerformedTime)
            {
                OnLayoutStepPerformed(false, false);

                // The clock is read again after the handlers run, so time spent in handlers does
                // not count toward the next busy interval.
                _lastLayoutStepPerformedTime = TranslateUtil.CurrentTimeMillis();

                // The stop is only recorded here. The algorithm has to test the flags itself to
                // actually stop.
                if ((SupportsAllowedTime() && IsLayoutTimeElapsed()) ||
                    (SupportsStopImmediately() && IsStoppedImmediately()))
                {
                    _isStoppedPrematurely = true;
                }
            }
        }
        #endregion Events

        #region Parameters

        #region Busy time parameter

        [GraphLayoutCategory("GraphLayout_Expert_Category")]
        [DefaultValue(_defaultMinBusyTime),
        Browsable(true), Localizable(false),
        GraphLayoutDescription("GraphLayout_MinBusyTime_Description")]
        public virtual long MinBusyTime
        {
            get
            {
                return _minBusyTime;
            }
            set
            {
                if (_minBusyTime != value)
                {
                    _minBusyTime = value;
                    this.OnParameterChanged("MinBusyTime");
                }
            }
        }

        #endregion Busy time parameter

        #region Obsolete flags
        [GraphLayoutCategory("GraphLayout_Expert_Category")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        GraphLayoutDescription("GraphLayout_StructureUpToDate_Description"),
        Browsable(false), Localizable(false)]
        public virtual bool StructureUpToDate
        {
            get
            {
                return _structureUpToDate;
            }
            set
            {
                _structureUpToDate = value;
                // Marking structure stale also clears the cached estimated region.
                if (!value)
                {
                    _estimatedLayoutRegion = null;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        GraphLayoutDescription("GraphLayout_GeometryUpToDate_Description"),
        Browsable(false), Localizable(false),
        GraphLayoutCategory("GraphLayout_Expert_Category")]
        public virtual bool GeometryUpToDate
        {
            get
            {
                return _geometryUpToDate;
            }
            set
            {
                _geometryUpToDate = value;
                if (!value)
                {
                    _estimatedLayoutRegion = null;
                }
            }
        }

        internal void SetOriginalCoordModeOfModel(int mode)
        {
            _originalCoordModeOfModel = mode;
        }

        internal int GetOriginalCoordModeOfModel()
        {
            return _originalCoordModeOfModel;
        }

        [GraphLayoutDescription("GraphLayout_CoordinatesMode_Description"),
        Browsable(false), Localizable(false),
        DefaultValue(_defaultCoordMode),
        GraphLayoutCategory("GraphLayout_Expert_Category")]
        public virtual CoordinatesMode CoordinatesMode
        {
            get
            {
                return _coordMode;
            }
            set
            {
                // Only these three modes are accepted. A change marks geometry stale, because the
                // region maps between coordinate spaces differently.
                if (value != CoordinatesMode.GraphicContainerCoordinates &&
                    value != CoordinatesMode.ViewCoordinates &&
                    value != CoordinatesMode.InverseViewCoordinates)
                {
                    throw new ArgumentException("Unsupported coordinates mode: " +
                                                (int)value);
                }
                if (value != _coordMode)
                {
                    _coordMode = value;
                    this.GeometryUpToDate = false;
                    this.OnParameterChanged("CoordinatesMode");
                }
            }
        }
        #endregion Obsolete flags

        #region Indicate parameters changed

        /// <summary>
        /// This method is called everytime one of the parameters of the layout changes.
        /// <br/><br/>
        /// Subclasses may override this method if they want to
        /// perform certain operations on parameter change (e.g. trigger auto-layout if <c>autoLayout</c> equals <c>true</c>).
        /// </summary>
        public virtual void OnParameterChanged(String parameterName)
        {
            OnParameterChangedImpl(null, parameterName);
        }

        /// <summary>
        /// This method is called everytime one of the node or link specific
        /// parameters of the layout changes.
        /// <br/><br/>
        /// Subclasses may override this method if they want
        /// to perform certain operations on parameter change (e.g. trigger auto-layout if <c>autoLayout</c> equals <c>true</c>).
        /// </summary>
        public virtual void OnParameterChanged(Object nodeOrLink, String parameterName)
        {
            OnParameterChangedImpl(nodeOrLink, parameterName);
        }

        private void OnParameterChangedImpl(Object nodeOrLink, String parameterName)
        {
            ParametersUpToDate = false;
            // A parameter name starting with '_' marks the parameters stale without raising any
            // event. A null or empty name still raises events.
            bool firePropertyChange = parameterName == null
                                      || parameterName.Length == 0
                                      || parameterName[0] != '_';
            if (firePropertyChange)
            {
                FireLayoutPropertyChanged(false, nodeOrLink, parameterName);
            }
        }

        private void FireLayoutPropertyChanged(Boolean uptodate, Object nodeOrLink, String parameterName)
        {
            GraphLayoutPropertyChangedEventArgs ea = null;
            if ((layoutPropertyChangedEventHandler != null) ||
                (propertyChangedEventHandler != null))
            {
                ea = new GraphLayoutPropertyChangedEventArgs(this, nodeOrLink, parameterName, uptodate);
            }
            if (layoutPropertyChangedEventHandler != null)
            {
                layoutPropertyChangedEventHandler(this, ea);
            }
            // PropertyChanged is raised only for layout-wide parameters. Per-node and per-link
            // changes reach LayoutPropertyChanged only. Both events share one argument instance.
            if (nodeOrLink == null && propertyChangedEventHandler != null)
            {
                propertyChangedEventHandler(this, ea);
            }
        }

        /// <summary>
        /// Occurs when a parameter is changed.
        /// </summary>
        [Browsable(false)]
        public event GraphLayoutPropertyChangedEventHandler LayoutPropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                layoutPropertyChangedEventHandler = (GraphLayoutPropertyChangedEventHandler)Delegate.Combine(layoutPropertyChangedEventHandler, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                layoutPropertyChangedEventHandler = (GraphLayoutPropertyChangedEventHandler)Delegate.Remove(layoutPropertyChangedEventHandler, value);
            }
        }

        /// <summary>
        /// This event is recommanded for data binding support.
        /// </summary>
        [Browsable(false)]
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                propertyChangedEventHandler = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                propertyChangedEventHandler = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler, value);
            }
        }

        [Browsable(false), Localizable(false),
        GraphLayoutCategory("GraphLayout_Expert_Category"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        GraphLayoutDescription("GraphLayout_ParametersUpToDate_Description")]
        public virtual bool ParametersUpToDate
        {
            // This getter has side effects. It can run the connectivity test, store its result,
            // and clear _parametersUpToDate.
            get
            {
                if (!_parametersUpToDate)
                {
                    return false;
                }

                // The components layout's parameters matter only for a disconnected graph. A stale
                // components layout makes this one stale only when the graph turns out not to be
                // connected.
                if (SupportsLayoutOfConnectedComponents() && LayoutOfConnectedComponentsEnabled)
                {
                    GraphLayout layout = _connectedComponentsLayout;
                    if (layout != null && !layout.ParametersUpToDate)
                    {
                        _isConnectedGraph = GraphLayoutUtil.IsConnected(GetGraphModel());
                        _isConnectivityTestDone = true;
                        if (!_isConnectedGraph)
                        {
                            _parametersUpToDate = false;
                            return false;
                        }
                    }
                }

                // Compares the current calculated region with the one recorded after the last
                // successful layout.
                if (SupportsLayoutRegion())
                {
                    InternalRect rect = TranslateUtil.Rectangle2D2InternalRect(GetCalcLayoutRegion());

                    if (IsLayoutRegionChanged(_oldLayoutRegion, rect))
                    {
                        _parametersUpToDate = false;
                        return false;
                    }
                }
                return true;
            }
            set
            {
                // Fires the change event directly with the new value instead of going through
                // OnParameterChangedImpl, which would force the flag back to false.
                if (value != _parametersUpToDate)
                {
                    _parametersUpToDate = value;
                    this.FireLayoutPropertyChanged(value, null, "ParametersUpToDate");
                }
            }
        }

        /// <summary>
        /// Compares in whole units after rounding. Example: X 10.2 against 10.4 counts as
        /// unchanged, 10.4 against 10.6 as changed. Two nulls count as unchanged, and a null on one
        /// side only as changed.
        /// </summary>
        private bool IsLayoutRegionChanged(InternalRect oldRect, InternalRect newRect)
        {
            if (oldRect != null)
            {
                if (newRect == null)
                {
                    return true;
                }
                return (Math.Round(oldRect.X) != Math.Round(newRect.X)) ||
                       (Math.Round(oldRect.Y) != Math.Round(newRect.Y)) ||
                       (Math.Round(oldRect.Width) != Math.Round(newRect.Width)) ||
                       (Math.Round(oldRect.Height) != Math.Round(newRect.Height));
            }
            return newRect != null;
        }

        [Browsable(true), Localizable(false),
        GraphLayoutCategory("GraphLayout_Expert_Category"),
        DefaultValue(true),
        GraphLayoutDescription("GraphLayout_InputCheckEnabled_Description")]
        public virtual bool InputCheckEnabled
        {
            get
            {
                return _inputCheckEnabled;
            }
            set
            {
                if (value != _inputCheckEnabled)
                {
                    _inputCheckEnabled = value;
                    this.OnParameterChanged("InputCheckEnabled");
                }
            }
        }
        #endregion Indicate parameters changes

        /// <summary>
        /// Determines whether the layout supports preserving fixed nodes.<br />
        /// </summary>
        /// <returns>true if support is provided</returns>
        public virtual bool SupportsPreserveFixedNodes()
        {
            return false;
        }
        #region Fix Nodes Parameters
        /// <summary>
        /// Gets or sets <c>preserveFixedNodes</c> option. If true,
        /// the fixed nodes remain in their original position.
        /// </summary>
        [DefaultValue(_defaultPreserveFixedNodes), Browsable(false),
        Localizable(false), GraphLayoutCategory("GraphLayout_Layout_Category"),
        GraphLayoutDescription("GraphLayout_PreserveFixedNodes_Description")]
        public virtual bool PreserveFixedNodes
        {
            get
            {
                if (!SupportsPreserveFixedNodes())
                {
                    return false;
                }
                return _preserveFixedNodesOption;
            }
            set
            {
                if (!SupportsPreserveFixedNodes())
                {
                    throw new System.Exception("this layout class does not support the fixed nodes preservation");
                }
                if (_preserveFixedNodesOption != value)
                {
                    _preserveFixedNodesOption = value;
                    this.OnParameterChanged("PreserveFixedNodes");
                }
            }
        }
        /// <summary>
        /// Sets the fixed state of the specified node or link. <br />
        /// Throws an exception when the node or link is fixed and the layout
        /// does not support fixed nodes or links. <br />
        /// </summary>
        /// <param name="nodeOrLink">The node or link to set the fixed state for.</param>
        /// <param name="f">If true, sets the node to fixed else to unfixed.</param>
        public virtual void SetFixed(Object nodeOrLink, Boolean f)
        {
            // Support is checked only when a model is attached. Without one, the value is stored
            // without any check.
            if (_graphModel != null)
            {
                if (_graphModel.IsNode(nodeOrLink))
                {
                    if (!SupportsPreserveFixedNodes())
                    {
                        throw new System.Exception("this layout class does not support the fixed nodes preservation");
                    }
                }
                else if (_graphModel.IsLink(nodeOrLink) ||
                         _graphModel.IsInterGraphLink(nodeOrLink))
                {
                    if (!SupportsPreserveFixedLinks())
                    {
                        throw new System.Exception("this layout class does not support the fixed links preservation");
                    }
                }
            }
            LayoutParametersUtil.SetNodeOrLinkParameter(this, nodeOrLink, FIXED_PROPERTY, (Boolean)f, false);
        }
        /// <summary>
        /// Gets the fixed state of a node or a link. If one of it is fixed true is returned. <br />
        /// </summary>
        /// <param name="nodeOrLink">The object to get the parameter setting for.</param>
        /// <returns>true if the node or link is fixed false otherwise</returns>
        [DefaultValue(false),
        Browsable(true), Localizable(false),
        GraphLayoutCategory("GraphLayoutCategory"),
        GraphLayoutDescription("GraphLayout_GetFixed_Object_Description")]
        public virtual bool GetFixed(Object nodeOrLink)
        {
            return LayoutParametersUtil.GetNodeOrLinkParameter(this, nodeOrLink, FIXED_PROPERTY, false);
        }
        /// <summary>
        /// Unfixes all nodes. <br />
        /// <p/>
        /// This method throws an exception when fixed nodes are <b>not</b> supported
        /// by the layout.<br/>You can use <see cref="SupportsPreserveFixedNodes">SupportsPreserveFixedNodes</see> to check whether fixed nodes
        /// are supported.
        /// </summary>
        public virtual void UnfixAllNodes()
        {
            if (!SupportsPreserveFixedNodes())
            {
                throw new System.Exception("this layout class does not support the fixed nodes preservation");
            }
            // A model is required so that its nodes can be enumerated.
            if (_graphModel == null)
            {
                throw new System.Exception(LayoutUtil.NO_ATTACHED_GRAPH_MODEL_OR_NULL);
            }
            IJavaStyleEnumerator nodeEnumeration = TranslateUtil.Collection2JavaStyleEnum(_graphModel.Nodes);
            while (nodeEnumeration.HasMoreElements())
            {
                SetFixed(nodeEnumeration.NextElement(), false);
            }
        }
        /// <summary>
        /// Determines whether the layout supports preserving fixed links.<br />
        /// </summary>
        /// <returns>true if support is provided</returns>
        public virtual bool SupportsPreserveFixedLinks()
        {
            return false;
        }
        #endregion Fix Nodes Parameters

        #region Fix Links Parameters
        /// <summary>
        /// Gets or sets <c>preserveFixedLinks</c> option. If true,
        /// the fixed links remain in their original position.
        /// </summary>
        [DefaultValue(_defaultPreserveFixedLinks), Browsable(false),
        Localizable(false), GraphLayoutCategory("GraphLayout_Layout_Category"),
        GraphLayoutDescription("GraphLayout_PreserveFixedLinks_Description")]
        public virtual bool PreserveFixedLinks
        {
            get
            {
                if (!SupportsPreserveFixedLinks())
                {
                    return false;
                }
                return _preserveFixedLinksOption;
            }
            set
            {
                if (!SupportsPreserveFixedLinks())
                {
                    throw new System.Exception("this layout class does not support the fixed links preservation");
                }
                if (_preserveFixedLinksOption != value)
                {
                    _preserveFixedLinksOption = value;
                    this.OnParameterChanged("PreserveFixedLinks");
                }
            }
        }
        /// <summary>
        /// Unfixes all links. <br />
        /// <p/>
        /// This method throws an exception when fixed link are <b>not</b> supported
        /// by the layout.<br/>You can use <see cref="SupportsPreserveFixedLinks">SupportsPreserveFixedLinks</see> to check whether fixed links
        /// are supported.
        /// </summary>
        public virtual void UnfixAllLinks()
        {
            if (!SupportsPreserveFixedLinks())
            {
                throw new System.Exception("this layout class does not support the fixed links preservation");
            }
            if (_graphModel == null)
            {
                throw new System.Exception(LayoutUtil.NO_ATTACHED_GRAPH_MODEL_OR_NULL);
            }
            IJavaStyleEnumerator linkEnumeration = TranslateUtil.Collection2JavaStyleEnum(_graphModel.Links);
            while (linkEnumeration.HasMoreElements())
            {
                SetFixed(linkEnumeration.NextElement(), false);
            }
            // Inter-graph links are unfixed as well as ordinary links.
            IJavaStyleEnumerator interGraphLinkEnumeration = TranslateUtil.Collection2JavaStyleEnum(_graphModel.InterGraphLinks);
            while (interGraphLinkEnumeration.HasMoreElements())
            {
                SetFixed(interGraphLinkEnumeration.NextElement(), false);
            }
        }
        #endregion Fix Links Parameters

        #region Percentage Complete Methods
        /// <summary>
        /// Determines whether the layout supports the percentage complete.<br />
        /// When it supports the percentage complete it calls the
        /// <see cref="IncreasePercentageComplete">IncreasePercentageComplete</see>
        /// function after certain steps of the algorithm.
        /// </summary>
        /// <returns>true if support is provided</returns>
        public virtual bool SupportsPercentageComplete()
        {
            return false;
        }

        /// <summary>
        /// Sets the percentage complete to this new value.<br />
        /// The new value cannot be lower then the old percentage.<br />
        /// The new value cannot be higher then 100.<br />
        /// </summary>
        /// <param name="newPercentage">The new percentage to set.</param>
        public virtual void IncreasePercentageComplete(int newPercentage)
        {
            GraphLayout parentLayout = GetParentLayout();
            if (parentLayout != null)
            {
                parentLayout.IncreasePercentageComplete(newPercentage);
                return;
            }
            if (newPercentage >= 0 && newPercentage <= 100 && _layoutReport != null)
            {
                int pc = newPercentage;
                if (_duringConnectedCompLayout && _sublayoutCounter < _numberOfSublayouts)
                {
                    // Maps the sub-layout's own 0..100 onto the current component's slice of the
                    // whole. Example: slices [12, 18, 10] (total 40) and the second component at
                    // 50%: 100 * (12 + 50 * 18 / 100) / 40 = 2100 / 40 = 52, using integer
                    // division throughout.
                    pc = (100 * (_actSublayoutPoints +
                                 (newPercentage * _sublayoutPoints[_sublayoutCounter]) / 100)) / _maxSublayoutPoints;
                }
                if (_layoutReport.PercentageComplete < pc)
                {
                    _layoutReport.SetPercentageComplete(pc);
                }
            }
        }

        #endregion Percentage Complete Methods

        #region Stop Immediately
        /// <summary>
        /// Determines whether the layout supports the stop immediately option, so that you
        /// can call StopImmediately to make this stop.
        /// </summary>
        /// <returns>true if support is provided</returns>
        public virtual bool SupportsStopImmediately()
        {
            return false;
        }

        /// <summary>
        /// This method stops a running layout immediately. It returns if the layout
        /// should actually stop just now. It returns false if e.g. the layout cannot
        /// be stopped just because it is just performing IO...
        /// <br/>
        /// Subclasses should override this method to perform the stop here with the
        /// help of interrupt()...
        /// </summary>
        /// <returns>true if the layout is stopped by this call</returns>
        public virtual Boolean StopImmediately()
        {
            if (!SupportsStopImmediately())
            {
                return false;
            }
            if (_isStoppedImmediately)
            {
                return true;
            }
            // The flag stays set until the next run resets it, so repeated calls just return true.
            _isStoppedImmediately = true;

            bool ret = true;
            GraphLayout layout = this._connectedComponentsLayout;
            // A running components layout is stopped too. The result is true only if both stops
            // succeed.
            if (layout != null && layout.IsLayoutRunning() && layout.SupportsStopImmediately())
            {
                ret &= layout.StopImmediately();
            }
            return ret;
        }

        /// <summary>
        /// Determines whether the layout is indeed stopped immediately.
        /// <i>(Can be true after a layout was stopped immediately.)</i>
        /// </summary>
        public virtual bool IsStoppedImmediately()
        {
            return _isStoppedImmediately;
        }
        #endregion Stop Immediately

        #endregion Report results of the layout performed

        #region Connected Component Layout

        #region Connected components parameter
        /// <summary>
        /// Gets or sets <c>layoutOfConnectedComponentsEnabled</c> option.
        /// </summary>
        [DefaultValue(false), Browsable(false), Localizable(false),
        GraphLayoutCategory("GraphLayout_Layout_Category"),
        GraphLayoutDescription("GraphLayout_LayoutOfConnectedComponentsEnabled_Description")]
        public virtual bool LayoutOfConnectedComponentsEnabled
        {
            get
            {
                return _connectedCompLayoutEnabled;
            }
            set
            {
                if (!SupportsLayoutOfConnectedComponents())
                {
                    throw new System.Exception("this layout class does not support the connected component layout mechanism");
                }
                if (_connectedCompLayoutEnabled != value)
                {
                    _connectedCompLayoutEnabled = value;

                    // Switching component-wise layout on or off changes what gets laid out, so
                    // structure is marked stale.
                    this.StructureUpToDate = false;
                    this.OnParameterChanged("LayoutOfConnectedComponentsEnabled");
                }
            }
        }
        /// <summary>
        /// Returns the default value of the connected components layout boolean flag.<br />
        /// Override this method for layout algorithm which need in the majority this
        /// flag activated on default.
        /// </summary>
        /// <returns>The default value of the flag.</returns>
        protected internal virtual bool IsLayoutOfConnectedComponentsEnabledByDefault()
        {
            return false;
        }

        /// <summary>
        /// This property defines the layout that is used to lay out
        /// the newly calculated disconnected graphs.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false), Localizable(false),
        GraphLayoutCategory("GraphLayout_Layout_Category"),
        GraphLayoutDescription("GraphLayout_LayoutOfConnectedComponents_Description")]
        public virtual GraphLayout LayoutOfConnectedComponents
        {
            get
            {
                if (!SupportsLayoutOfConnectedComponents())
                {
                    return null;
                }
                // Created on first request as rows of tiles in an 800 x 800 region. It is parented
                // to this layout so its progress feeds into this one.
                if (_connectedComponentsLayout == null)
                {
                    GridLayout layout = new GridLayout();
                    layout.SetParentLayout(this);
                    layout.LayoutMode = GridLayoutMode.TileToRows;
                    layout.LayoutRegion = new Rectangle2D(0, 0, 800, 800);
                    _connectedComponentsLayout = layout;
                }
                return _connectedComponentsLayout;
            }
            set
            {
                if (!SupportsLayoutOfConnectedComponents())
                {
                    throw new System.Exception("this layout class does not support the connected component layout mechanism");
                }
                if (_connectedComponentsLayout != null)
                {
                    _connectedComponentsLayout.SetParentLayout(null);
                    _connectedComponentsLayout.Detach();
                }
                // The replacement becomes a child of this layout, and structure is marked stale so
                // the next run re-evaluates.
                if (value != _connectedComponentsLayout)
                {
                    if (value != null)
                    {
                        value.SetParentLayout(this);
                    }
                    _connectedComponentsLayout = value;
                    this.StructureUpToDate = false;
                    this.OnParameterChanged("LayoutOfConnectedComponents");
                }
            }
        }

        private void CopyLayoutOfConnectedComponents(GraphLayout source)
        {
            GraphLayout sourceCCL = null;
            if (source.SupportsLayoutOfConnectedComponents())
            {
                sourceCCL = source._connectedComponentsLayout;
            }
            if (sourceCCL == _connectedComponentsLayout)
            {
                return;
            }
            if (sourceCCL == null)
            {
                LayoutOfConnectedComponents = null;
                return;
            }
            // An existing components layout of the same type is kept and updated in place.
            // Otherwise it is replaced by a copy, so the source's instance is never shared.
            if ((_connectedComponentsLayout != null) && (_connectedComponentsLayout.GetType() == sourceCCL.GetType()))
            {
                _connectedComponentsLayout.CopyParameters(sourceCCL);
            }
            else
            {
                this.LayoutOfConnectedComponents = sourceCCL.Copy();
            }
        }

        public GraphLayoutReport GetLayoutOfConnectedComponentsReport()
        {
            GraphLayout layout = _connectedComponentsLayout;
            if (layout == null)
            {
                return null;
            }
            // Gives the live report while the components layout runs, and otherwise the report
            // stored from the last run.
            if (!layout.IsLayoutRunning())
            {
                return _connectedCompLayoutReport;
            }
            return layout.GetLayoutReport();
        }
        #endregion Connected components parameter

        #endregion Connected Components Layout

        #region General Layout Region
        private void RecordLayoutRegion()
        {
            if (SupportsLayoutRegion())
            {
                InternalRect rect = TranslateUtil.Rectangle2D2InternalRect(GetCalcLayoutRegion());
                // This snapshot is what ParametersUpToDate compares against. It is taken only
                // after a successful layout.
                _oldLayoutRegion = rect;
            }
        }

        /// <summary>
        /// Determines whether the layout supports the specification
        /// of a layout region.
        /// </summary>
        /// <returns>true if support is provided.</returns>
        public virtual bool SupportsLayoutRegion()
        {
            return false;
        }

        /// <summary>
        /// Returns the layout region specified by the user.
        /// </summary>
        /// <remarks>
        /// Returns the layout region specified by the user.<br/>
        /// This method will only return the coordinates and size specified
        /// by the user with the help of the coordinates mode.<br/>
        /// It will not come up with any value in the case there was
        /// no layout region and no fit to view region specified.</remarks>
        public virtual Rectangle2D GetSpecLayoutRegion()
        {
            return SupportsLayoutRegion() ? GetSpecLayoutRegionImpl() : TranslateUtil.InternalRect2Rectangle2D(null);
        }

        /// <summary>
        /// This method returns the specified layout region of the layout
        /// or Rectangle2D.Invalid if there is currently no specified specification
        /// of a layout region.
        /// </summary>
        private Rectangle2D GetSpecLayoutRegionImpl()
        {
            Rectangle2D region = new Rectangle2D();

            IDiagramView dView = null;

            // When fitting to a view, no region is available without a view, so Invalid is
            // returned.
            if (_fitToViewEnabled)
            {
                dView = (_viewToFit == null) ? GetFirstManagerView() : _viewToFit;
                if (dView == null)
                {
                    return Rectangle2D.Invalid;
                }

                if (_rectangleToFit == null)
                {
                    Size2D size = dView.ViewSize;

                    region.X = 0f;
                    region.Y = 0f;
                    region.Width = size.Width;
                    region.Height = size.Height;

                    // View size starts at 0,0 in view coordinates. Unless the mode is
                    // ViewCoordinates, it is mapped back through the inverse view transform.
                    // Example: an 800 x 600 view under a pure 2x zoom gives a 400 x 300 region.
                    if (this.CoordinatesMode != CoordinatesMode.ViewCoordinates)
                    {
                        Transform transform = dView.Transform;
                        // Inverse view transformation
                        Transform transform2 = transform.Inverse();
                        region = transform2.TransformRectangle(region);
                    }
                    // A view with no usable area counts as no specification, so the caller falls
                    // back to the estimated region.
                    if (region.Width < 1.0E-20f || region.Height < 1.0E-20f)
                    {
                        return Rectangle2D.Invalid;
                    }
                }
                else
                {
                    region.X = _rectangleToFit.X;
                    region.Y = _rectangleToFit.Y;
                    region.Width = _rectangleToFit.Width;
                    region.Height = _rectangleToFit.Height;

                    if (this.CoordinatesMode != CoordinatesMode.ViewCoordinates)
                    {
                        Transform transform3 = dView.Transform;
                        region = transform3.Inverse().TransformRectangle(region);
                    }
                }
            }
            else
            {
                // Without fitting to a view, the rectangle is used as stored, with no transform
                // applied.
                if (_rectangleToFit != null)
                {
                    region.X = _rectangleToFit.X;
                    region.Y = _rectangleToFit.Y;
                    region.Width = _rectangleToFit.Width;
                    region.Height = _rectangleToFit.Height;
                }
                else
                {
                    return Rectangle2D.Invalid;
                }
            }

            return region;
        }

        /// <summary>
        /// This method returns the layout region of the layout.<br/>
        /// This region takes into consideration the
        /// fitToViewEnabled and the specified coordinates mode.
        /// It returns always a valid rectangle.
        /// It returns the layout region specified by the lauout and
        /// if the layout region is not valid then another one.
        /// </summary>
        /// <returns>The <c>calculated</c> layout region.</returns>
        public virtual Rectangle2D GetCalcLayoutRegion()
        {
            return GetCalcLayoutRegionImpl();
        }

        /// <summary>
        /// This method returns the layout region given for the layout or the
        /// estimated region of the attached model when no valid region is specified.
        /// </summary>
        private Rectangle2D GetCalcLayoutRegionImpl()
        {
            // Falls back to the model's estimated bounds, which are computed once and cached. The
            // cache is cleared by model changes, Attach and stale structure or geometry. With no
            // attached model, the specified region is returned even when it is invalid.
            Rectangle2D layoutRegion = GetSpecLayoutRegion();
            if (layoutRegion == Rectangle2D.Invalid ||
                (layoutRegion.Width < 1.0E-20f || layoutRegion.Height < 1.0E-20f))
            {
                if (GetGraphModel() != null)
                {
                    if (_estimatedLayoutRegion == null)
                    {
                        _estimatedLayoutRegion = LayoutUtil.GetEstimatedLayoutRegion(GetGraphModel());
                    }

                    if ((_estimatedLayoutRegion == null) ||
                        (_estimatedLayoutRegion.Width < 1.0E-20f) ||
                        (_estimatedLayoutRegion.Height < 1.0E-20f))
                    {
                        // An empty or degenerate estimate gives a fixed 1000 x 1000 region at the
                        // origin.
                        return new Rectangle2D(0, 0, 1000, 1000);//non-special if graph model is empty
                    }

                    layoutRegion = TranslateUtil.InternalRect2Rectangle2D(_estimatedLayoutRegion);
                }
            }
            return layoutRegion;
        }

        /// <summary>
        /// Indicates that you want to fit the graph to a view. That
        /// a call to <see cref="GetCalcLayoutRegion">GetCalcLayoutRegion</see> will return the view region.
        /// </summary>
        /// <returns>true if the graph was specified to fit in a view.</returns>
        public virtual bool IsFitToView()
        {
            return _fitToViewEnabled;
        }

        internal void SetFitToView(bool flag)
        {
            this._fitToViewEnabled = flag;
        }

        /// <summary>
        /// This method is to help the layout adjust the layout region automatically.
        /// </summary>
        /// <returns>
        /// In the default implementation it returns always null.
        /// </returns>
        private IDiagramView GetFirstManagerView()
        {
            return null;
        }
        #endregion General Layout Region

        #region Layout Region Parameters

        #region Random generator parameters

        /// <summary>
        /// Determines whether the layout supports a user defined random generator
        /// seed value.
        /// </summary>
        /// <remarks>
        /// Determines whether the layout supports a user defined random generator
        /// seed value.<br/>
        /// If it returns <c>true</c> then you can call <see cref="SeedValueForRandomGenerator">SeedValueForRandomGenerator</see>.
        /// </remarks>
        /// <returns>true if support is provided.</returns>
        public virtual bool SupportsRandomGenerator()
        {
            return false;
        }

        /// <summary>
        /// Gets or sets the seed value used by this layout's random number
        /// generator.
        /// </summary>
        [GraphLayoutDescription("GraphLayout_SeedValueForRandomGenerator_Description"), Browsable(false),
        Localizable(true), GraphLayoutCategory("GraphLayout_Layout_Category"),
        DefaultValue(_defaultSeedValue)]
        public virtual int SeedValueForRandomGenerator
        {
            get
            {
                return _seedValue;
            }
            set
            {
                if (!this.SupportsRandomGenerator())
                {
                    throw new System.Exception("this layout class does not support the random generator seed value mechanism");
                }
                if (value != _seedValue)
                {
                    _seedValue = value;
                    this.OnParameterChanged("SeedValueForRandomGenerator");
                }
            }
        }

        /// <summary>
        /// Gets or sets if to use a user defined seed value.
        /// If this variable is true then the internal seed value of the layout is used.
        /// </summary>
        [GraphLayoutDescription("GraphLayout_UseSeedValueForRandomGenerator_Description"), Browsable(false),
        Localizable(false), GraphLayoutCategory("GraphLayout_Layout_Category"),
        DefaultValue(_defaultUserDefinedSeedOption)]
        public virtual bool UseSeedValueForRandomGenerator
        {
            get
            {
                return _userDefinedSeedOption;
            }
            set
            {
                if (!SupportsRandomGenerator())
                {
                    throw new System.Exception("this layout class does not support the random generator seed value mechanism");
                }
                if (_userDefinedSeedOption != value)
                {
                    _userDefinedSeedOption = value;
                    this.OnParameterChanged("UseSeedValueForRandomGenerator");
                }
            }
        }
        #endregion Random generator parameters

        #region Allowed time parameter

        /// <summary>
        /// Determines whether the layout supports the allowed time parameter,
        /// so that you can set the max. time allowance for the layout algorithm.
        /// </summary>
        /// <remarks>
        /// Determines whether the layout supports the allowed time parameter,
        /// so that you can set the max. time allowance for the layout algorithm.
        /// </remarks>
        /// <returns>true if support is provided.</returns>
        public virtual bool SupportsAllowedTime()
        {
            return false;
        }

        /// <summary>
        /// Gets or sets the max. time allowance for the layout algorithm.
        /// </summary>
        [Browsable(false), GraphLayoutDescription("GraphLayout_AllowedTime_Description"),
        DefaultValue(_defaultAllowedTime), Localizable(false),
        GraphLayoutCategory("GraphLayout_Layout_Category")]
        public virtual long AllowedTime
        {
            get
            {
                if (!SupportsAllowedTime())
                {
                    // When the feature is unsupported, the maximum value keeps elapsed-time checks
                    // from ever tripping.
                    return Int64.MaxValue;
                }
                return _allowedTime;
            }
            set
            {
                if (!SupportsAllowedTime())
                {
                    throw new System.Exception("this layout class does not support the allowed time mechanism");
                }
                // Must be strictly positive. The value is in milliseconds, and the default 32000
                // is 32 seconds.
                if (value <= 0)
                {
                    throw new ArgumentException("Allowed time cannot be negative or zero!");
                }
                if (_allowedTime != value)
                {
                    _allowedTime = value;
                    this.OnParameterChanged("AllowedTime");
                }
            }
        }

        /// <summary>
        /// If <c>{supportsAllowedTime()}</c> returns true then this method returns
        /// true if the <c>{layoutMaxTime}</c> is elapsed.<br />
        /// <br />
        /// Algorithms can check this <c>{layoutMaxTime}</c> very often and have a chance to return real good
        /// results when returning because of elapsed <c>{layoutMaxTime}</c>.<br />
        /// <p />
        /// This method return false if the algorithm does not support allowed time.
        /// </summary>
        /// <returns>true if the layoutMaxTime is elapsed</returns>
        protected internal virtual Boolean IsLayoutTimeElapsed()
        {
            if (!SupportsAllowedTime())
            {
                return false;
            }
            if (_layoutReport == null)
            {
                return false;
            }
            // Measured from the start time stored in this run's report. Elapsed time must exceed
            // the allowance, not just equal it.
            return ((TranslateUtil.CurrentTimeMillis() - _layoutReport.GetStartLayoutTime()) > AllowedTime);
        }

        /// <summary>
        /// This method returns the time remaining for the allowed time option of the layout.
        /// It returns <c>-1</c> if no layout is currently running or the layout option is not supported.
        /// </summary>
        internal long GetRemainingAllowedTime()
        {
            if (_layoutReport == null || !SupportsAllowedTime())
            {
                return -1;
            }
            // Goes negative once the allowance has been exceeded.
            return AllowedTime - (TranslateUtil.CurrentTimeMillis() - _layoutReport.GetStartLayoutTime());
        }
        #endregion Allowed time parameter

        #region Connected components parameter
        /// <summary>
        /// Determines whether or not a the layout supports the layout of
        /// connected components.
        /// </summary>
        /// <remarks>
        /// Determines whether or not a the layout supports the layout of
        /// connected components.<br/>
        /// If it returns true then you can use <see cref="LayoutOfConnectedComponentsEnabled">LayoutOfConnectedComponentsEnabled</see>.
        /// </remarks>
        /// <returns>true if support is provided.</returns>
        public virtual bool SupportsLayoutOfConnectedComponents()
        {
            return false;
        }
        #endregion Connected components parameter

        #endregion Layout Regions
        #endregion Layout parameters

        #region Model events
        internal void AddToModelEventHandlers(IGraphModel model)
        {
            // The set keeps the handler from being added twice to the same model.
            if (modelsWeListenTo.Contains(model))
            {
                return;
            }
            model.ContentsChanged += new GraphModelContentsChangedEventHandler(ModelContentsChanged);
            modelsWeListenTo.Add(model);
        }

        internal void RemoveFromModelEventHandlers(IGraphModel model)
        {
            if (!modelsWeListenTo.Contains(model))
            {
                return;
            }
            model.ContentsChanged -= new GraphModelContentsChangedEventHandler(ModelContentsChanged);
            modelsWeListenTo.Remove(model);
        }

        /// <summary>
        /// This method is called each time a model contents changes.
        /// </summary>
        public virtual void ModelContentsChanged(object sender, GraphModelContentsChangedEventArgs e)
        {
            ContentsChangedImpl(e);
        }

        private void ContentsChangedImpl(GraphModelContentsChangedEventArgs e)
        {
            if (_isLayoutRunning)
            {
                // This can happen if before and after node layout callbacks
                // or listeners change the model, e.g. add geometry...
                return;
            }

            // Any contents change can move the model bounds, so the estimated region is recomputed
            // on next use.
            _estimatedLayoutRegion = null;

            // The end-of-update notification skips invalidation and goes straight to the
            // auto-layout check.
            if (!e.IsEndUpdate())
            {
                // A structure change invalidates the connectivity result and the cached
                // components, and detaches the components layout. Structure takes precedence: when
                // both bits are set, the geometry branch is skipped.
                if ((e.Action & GraphModelContentsChangedEventAction.StructureChanged) != 0)
                {
                    // The structure has changed.
                    // So we cannot be sure that our layout still is correct.
                    // We mark this layout to be not structure valid any
                    // more.
                    StructureUpToDate = false;
                    _isConnectivityTestDone = false;
                    if (_connectedComponentsLayout != null)
                    {
                        _connectedComponentsLayout.Detach();
                    }
                    if (_connectedCompCollection != null)
                    {
                        _connectedCompCollection.Dispose();
                        _connectedCompCollection = null;
                    }
                }
                else if ((e.Action & GraphModelContentsChangedEventAction.GeometryChanged) != 0)
                {
                    GeometryUpToDate = false;
                    if (_connectedComponentsLayout != null)
                    {
                        _connectedComponentsLayout.GeometryUpToDate = false;
                    }
                }

                // Per-instance parameters of a removed node or link are cleared, so the layout
                // keeps no data for objects that are gone.
                object nodeOrLink = e.NodeOrLink;
                if (nodeOrLink != null)
                {
                    // We have to clean the cached information about the removed node or link
                    // that the client program uses to make it possible to garbage collect
                    // the layout info.
                    if ((e.Action & GraphModelContentsChangedEventAction.NodeRemoved) != 0)
                    {
                        CleanNode(e.Model, nodeOrLink);
                    }
                    else if ((e.Action & GraphModelContentsChangedEventAction.LinkRemoved) != 0)
                    {
                        CleanLink(e.Model, nodeOrLink);
                    }
                }
            }

            Boolean oldUptodate = false;
            // Automatic layout does not run while the model is in the middle of an update, and
            // only runs for node or link changes when the model reports that a layout is needed.
            if (!e.IsUpdating()
                && AutoLayout
                && IsLayoutNeeded()
                && ((e.Action & GraphModelContentsChangedEventAction.NodeGeometryChanged) != 0 ||
                    (e.Action & GraphModelContentsChangedEventAction.LinkGeometryChanged) != 0 ||
                    (e.Action & GraphModelContentsChangedEventAction.NodeAdded) != 0 ||
                    (e.Action & GraphModelContentsChangedEventAction.NodeRemoved) != 0 ||
                    (e.Action & GraphModelContentsChangedEventAction.LinkAdded) != 0 ||
                    (e.Action & GraphModelContentsChangedEventAction.LinkRemoved) != 0))
            {

                try
                {
                    // Setting AutoLayout fires OnParameterChanged, which clears
                    // ParametersUpToDate. The value reached after the run is therefore saved here
                    // and written back after AutoLayout is switched on again. If PerformAutoLayout
                    // throws, the saved value stays false. Switching AutoLayout off also keeps
                    // anything the run triggers from starting another automatic layout.
                    AutoLayout = false;
                    PerformAutoLayout();
                    oldUptodate = ParametersUpToDate;
                }
                finally
                {
                    AutoLayout = true;
                    ParametersUpToDate = oldUptodate;
                }
            }
        }
        #endregion Model events

        #region Auto layout parameters

        /// <summary>
        /// Get or set the AutoLayoutHandler delegate.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false), Localizable(false),
        DefaultValue(null),
        GraphLayoutCategory("GraphLayout_Expert_Category"),
        GraphLayoutDescription("GraphLayout_AutoLayoutHandler_Description")]
        public virtual IAutoLayoutHandler AutoLayoutHandler
        {
            get
            {
                return _autoLayoutHandler;
            }
            set
            {
                if (value != _autoLayoutHandler)
                {
                    _autoLayoutHandler = value;
                    this.OnParameterChanged("AutoLayoutHandler");
                }
            }
        }

        /// <summary>
        /// This method performs an auto layout, usually called when the model changes.
        /// <br/><br/>
        /// Subclasses can override this method to handle the auto layout in a specific
        /// way.  The default layout performs a <c>PerformLayout(true)</c> and throws
        /// a possible exception.
        /// </summary>
        protected internal virtual void PerformAutoLayout()
        {
            // A configured handler replaces the default entirely. The default is a forced layout,
            // so it runs even if the model reports that no layout is needed.
            IAutoLayoutHandler alh = AutoLayoutHandler;
            if (alh != null)
            {
                alh.PerformAutoLayout(this, null);
            }
            else
            {
                try
                {
                    this.PerformLayout(true);
                }
                catch (Exception exc)
                {
                    throw exc;
                }
            }
        }

        /// <summary>
        /// Gets or sets <c>autoLayout</c>, that is, if the layout must be
        /// auto-triggered when the model changes.
        /// </summary>
        [Browsable(true),
        DefaultValue(_defaultAutoLayout),
        Localizable(false),
        GraphLayoutDescription("GraphLayout_AutoLayout_Description"),
        GraphLayoutCategory("GraphLayout_Layout_Category")]
        public virtual bool AutoLayout
        {
            get
            {
                return _autoLayout;
            }
            set
            {
                if (value != _autoLayout)
                {
                    _autoLayout = value;
                    this.OnParameterChanged("AutoLayout");
                }
            }
        }
        #endregion Auto layout parameters

        #region Link connection box provider

        /// <summary>
        /// Determines whether the layout supports the specification
        /// of a link connection provider that can influence the selection of the connection boxes
        /// used for the routing.
        /// </summary>
        /// <returns>true if support is provided</returns>
        public virtual bool SupportsLinkConnectionBox()
        {
            return false;
        }

        /// <summary>
        /// Gets or sets the link connection box object.<br />
        /// This object is detected and it can provide specific connection box stuff to the link layouts.<br />
        /// </summary>
        [GraphLayoutCategory("GraphLayout_Layout_Category"),
        DefaultValue(null),
        Browsable(false), Localizable(false),
        GraphLayoutDescription("GraphLayout_LinkConnectionBoxProvider_Description"),
        TypeConverter(typeof(ILOG.Diagrammer.Design.GraphLayoutGenericProviderConverter))]
        public virtual ILinkConnectionBoxProvider LinkConnectionBoxProvider
        {
            get
            {
                return _linkConnectionBoxInterface;
            }
            set
            {
                if (!SupportsLinkConnectionBox())
                {
                    throw new System.Exception("this layout class does not support the link connection box mechanism");
                }
                if (value != _linkConnectionBoxInterface)
                {
                    _linkConnectionBoxInterface = value;
                    this.OnParameterChanged("LinkConnectionBoxInterface");
                }
            }
        }
        #endregion Link connection box provider

        #region Clip Links (Edges)
        /// <summary>
        /// Gets or sets the option that low level link layout should clip in the cases link endings are hidden
        /// behind the nodes.<br />
        /// This takes time but makes it better. It is an option.<br />
        /// </summary>
        [DefaultValue(true), Browsable(true), Localizable(true),
        GraphLayoutCategory("GraphLayout_Layout_Category"),
        GraphLayoutDescription("GraphLayout_LinkClipping_Description")]
        public virtual bool LinkClipping
        {
            get
            {
                return _linkClipping;
            }
            set
            {
                if (value != _linkClipping)
                {
                    _linkClipping = value;
                    OnParameterChanged("LinkClipping");
                }
            }
        }
        #endregion Link clipping (links)

        #region User settable properties (structured graph)
        public object SetProperty(String key, Object val)
        {
            if (_properties == null)
            {
                _properties = new DefaultPropertyContainer();
            }
            return _properties.SetProperty(key, val);
        }

        public Object GetProperty(String key)
        {
            if (_properties == null)
            {
                return null;
            }
            return _properties.GetProperty(key);
        }

        public Object SetProperty(IGraphModel graphModel, Object nodeOrLink, String key, Object val)
        {
            if (graphModel == null)
            {
                throw new ArgumentException("graphModel cannot be null");
            }
            // All parameters of one node or link for this layout live in one container, stored on
            // the model under this instance's key.
            IPropertyContainer ip = (IPropertyContainer)
                                     graphModel.GetProperty(nodeOrLink, NODE_OR_LINK_PROPERTY_NAME);
            // The container is created only when a non-null value is set. Clearing a value that
            // was never set creates nothing and returns null.
            if (ip == null && val != null)
            {
                ip = new DefaultPropertyContainer();
                graphModel.SetProperty(nodeOrLink, NODE_OR_LINK_PROPERTY_NAME, ip);
            }
            if (ip == null)
            {
                return null;
            }
            return ip.SetProperty(key, val);
        }

        public Object GetProperty(IGraphModel graphModel, Object nodeOrLink, String key)
        {
            if (graphModel == null)
            {
                throw new ArgumentException("graphModel cannot be null");
            }
            IPropertyContainer ip = (IPropertyContainer)graphModel.GetProperty(nodeOrLink, NODE_OR_LINK_PROPERTY_NAME);
            if (ip == null)
            {
                return null;
            }
            return ip.GetProperty(key);
        }
        #endregion User settable properties (structured graph)

        public virtual GraphLayoutReport CreateLayoutReport()
        {
            return new GraphLayoutReport();
        }

        #region Attaching
        /// <summary>
        /// Attaches a graph to the layout.
        /// </summary>
        public virtual void Attach(GraphicContainer grapher)
        {
            if (grapher == null)
            {
                throw new ArgumentException("graph cannot be null");
            }
            IGraphModel graphModel = GetGraphModel();
            // Re-attaching to the container already wrapped by an adapter this layout created is a
            // no-op. Anything else gets a new adapter.
            if (graphModel != null && graphModel is GraphicContainerAdapter &&
                ((GraphicContainerAdapter)graphModel).GetOriginatingLayout() == this &&
                ((GraphicContainerAdapter)graphModel).GraphicContainer == grapher)
            {
                return;
            }
            GraphicContainerAdapter gca = new GraphicContainerAdapter(grapher);
            this.Attach(gca);
            // The originating layout is set only after Attach. Attach rejects adapters that
            // already have an originating layout while internal model checking is on. The mark
            // later makes Detach dispose this adapter.
            gca.SetOriginatingLayout(this);
        }

        /// <summary>
        /// Attaches this layout to a given graph model.
        /// </summary>
        /// <param name="graphModel"><see cref="IGraphModel">IGraphModel</see>to which this layout will be attached.</param>
        public virtual void Attach(IGraphModel graphModel)
        {
            if (graphModel == null)
            {
                throw new ArgumentException("graphModel cannot be null");
            }
            // Attaching the current model again does nothing and raises no events.
            if (graphModel == this._graphModel)
            {
                return;
            }
            if (GraphModelData.Get(graphModel).InternalGraphModelChecking &&
                (graphModel is GraphicContainerAdapter) &&
                ((GraphicContainerAdapter)graphModel).GetOriginatingLayout() != null)
            {

                throw new System.Exception("Cannot attach an internally created model: " + graphModel);
            }
            // Only one model is attached at a time. The previous one is fully detached first,
            // including its event handlers and per-object data.
            if (_graphModel != null)
            {
                // Detach from what is already attached...
                Detach();
            }
            _graphModel = graphModel;

            AddToModelEventHandlers(_graphModel);

            _graphModel.OnAttach(this);

            if (_connectedCompCollection != null)
            {
                _connectedCompCollection.Dispose();
                _connectedCompCollection = null;
            }

            // The fields are set directly, so attaching raises no parameter change events.
            _structureUpToDate = false;
            _geometryUpToDate = false;
            _parametersUpToDate = false;

            _estimatedLayoutRegion = null;

            // Raised last, so UpdateLayoutRegion and the Attached handlers see the new model.
            OnAttached();
        }
        #endregion Attaching

        #region Detaching
        /// <summary>
        /// Detaches the layout of the graph model it was attached to.
        /// </summary>
        public virtual void Detach()
        {
            if (_graphModel != null)
            {
                // Detached handlers run while the model is still attached.
                OnDetached();

                StructureUpToDate = false;
                GeometryUpToDate = false;
                ParametersUpToDate = false;

                CleanGraphModel(_graphModel);

                IJavaStyleEnumerator nodeEnumeration = TranslateUtil.Collection2JavaStyleEnum(_graphModel.Nodes);
                while (nodeEnumeration.HasMoreElements())
                {
                    CleanNode(_graphModel, nodeEnumeration.NextElement());
                }
                IJavaStyleEnumerator linkEnumeration = TranslateUtil.Collection2JavaStyleEnum(_graphModel.Links);
                while (linkEnumeration.HasMoreElements())
                {
                    CleanLink(_graphModel, linkEnumeration.NextElement());
                }
                IJavaStyleEnumerator interGraphLinkEnumeration = TranslateUtil.Collection2JavaStyleEnum(_graphModel.InterGraphLinks);
                while (interGraphLinkEnumeration.HasMoreElements())
                {
                    CleanLink(_graphModel, interGraphLinkEnumeration.NextElement());
                }
                if (_connectedCompCollection != null)
                {
                    _connectedCompCollection.Dispose();
                    _connectedCompCollection = null;
                }
                _isConnectivityTestDone = false;

                if (_connectedComponentsLayout != null)
                {
                    _connectedComponentsLayout.Detach();
                }

                // _graphModel is cleared before the recursive layout is detached. Any call back
                // into Detach on this layout then finds no model and returns at once.
                IGraphModel tmp = _graphModel;
                _graphModel = null;

                if (_recursiveLayout != null)
                {
                    GraphLayout rg = _recursiveLayout;
                    _recursiveLayout = null;
                    // Detach model from recursive layout
                    rg.Detach();
                }

                // Preferred-layout entries that point at this layout are cleared before the model
                // is told about the detach.
                CleanLayoutProvidersThatContainMe(tmp);

                tmp.OnDetach(this);

                // Only an adapter that this layout created is disposed, and only after everything
                // above has used it.
                if (tmp is GraphicContainerAdapter &&
                    ((GraphicContainerAdapter)tmp).GetOriginatingLayout() == this)
                {
                    tmp.Dispose();
                }
            }
        }

        internal void AddLayoutProviderThatContainsMe(DefaultLayoutProvider layoutProvider)
        {
            if (_providersThatContainMe == null)
            {
                _providersThatContainMe = layoutProvider;
                return;
            }
            // Holds one provider directly, or an ArrayList once a second distinct provider is
            // added. Duplicates are ignored.
            if (_providersThatContainMe is DefaultLayoutProvider)
            {
                if (_providersThatContainMe != layoutProvider)
                {
                    ArrayList list = new ArrayList(2);
                    list.Add(_providersThatContainMe);
                    list.Add(layoutProvider);
                    _providersThatContainMe = list;
                    return;
                }
            }
            else if (_providersThatContainMe is ArrayList)
            {
                ArrayList list2 = (ArrayList)_providersThatContainMe;
                if (!list2.Contains(layoutProvider))
                {
                    list2.Add(layoutProvider);
                    return;
                }
            }
            else
            {
                throw new Exception("Illegal situation");
            }
        }

        internal void RemoveLayoutProviderThatContainsMe(DefaultLayoutProvider layoutProvider)
        {
            if (_providersThatContainMe == null)
            {
                return;
            }
            if (_providersThatContainMe == layoutProvider)
            {
                _providersThatContainMe = null;
                return;
            }
            if (_providersThatContainMe is ArrayList)
            {
                ArrayList list = (ArrayList)_providersThatContainMe;
                list.Remove(layoutProvider);
                // With one provider left, storage goes back to the single-object form.
                if (list.Count == 1)
                {
                    _providersThatContainMe = list[0];
                }
            }
        }

        private void CleanLayoutProvidersThatContainMe(IGraphModel graphModel)
        {
            if (_providersThatContainMe == null)
            {
                return;
            }
            // The field is cleared before calling back into the providers, so any removal they
            // trigger finds nothing to remove.
            object tmp2 = _providersThatContainMe;
            _providersThatContainMe = null;
            bool savedValue = GraphModelData.Get(graphModel).InternalGraphModelChecking;
            try
            {
                GraphModelData.SetInternalGraphModelChecking(graphModel, false);
                if (tmp2 is DefaultLayoutProvider)
                {
                    DefaultLayoutProvider tmp = (DefaultLayoutProvider)tmp2;
                    tmp.SetPreferredLayout(graphModel, null);
                    return;
                }
                if (tmp2 is ArrayList)
                {
                    IJavaStyleEnumerator e = TranslateUtil.Collection2JavaStyleEnum((ArrayList)tmp2);
                    while (e.HasMoreElements())
                    {
                        DefaultLayoutProvider tmp = (DefaultLayoutProvider)e.NextElement();
                        tmp.SetPreferredLayout(graphModel, null);
                    }
                }
            }
            finally
            {
                GraphModelData.SetInternalGraphModelChecking(graphModel, savedValue);
            }
        }
        #endregion Detaching

        #region Cleaning up

        /// <summary>
        /// Removes all references to the graph with respect to this layout.
        /// </summary>
        public virtual void CleanGraphModel(IGraphModel graphModel)
        {
            if (graphModel == null)
            {
                throw new ArgumentException("graph model cannot be null");
            }
            RemoveFromModelEventHandlers(graphModel);
        }

        /// <summary>
        /// Removes all references to the node with respect to this layout.
        /// </summary>
        public virtual void CleanNode(IGraphModel graphModel, Object node)
        {
            CleanNodeOrLink(graphModel, node);
        }

        /// <summary>
        /// Removes all references to the link with respect to this layout.
        /// </summary>
        public virtual void CleanLink(IGraphModel graphModel, Object link)
        {
            CleanNodeOrLink(graphModel, link);
        }

        private void CleanNodeOrLink(IGraphModel graphModel, Object nodeOrLink)
        {
            if (graphModel == null)
            {
                throw new ArgumentException("graph model cannot be null");
            }
            // Setting the container to null drops all of this layout's parameters for that object
            // at once.
            graphModel.SetProperty(nodeOrLink, NODE_OR_LINK_PROPERTY_NAME, null);
        }
        #endregion Cleaning up

        #region Setting and getting the model
        internal virtual void SetGraphModel(IGraphModel graphModel)
        {
            // Does not attach, subscribe or raise events. It only swaps the model and marks
            // structure and geometry stale.
            _graphModel = graphModel;
            StructureUpToDate = false;
            GeometryUpToDate = false;
        }

        /// <summary>
        /// Returns the model attached to this layout.
        /// </summary>
        /// <returns>a <see cref="IGraphModel">IGraphModel</see> instance refered by this layout.</returns>
        public virtual IGraphModel GetGraphModel()
        {
            return _graphModel;
        }

        /// <summary>
        /// Returns the graphic container wrapped by the attached model, or null
        /// if the attached model does not wrap a graphic container.
        /// </summary>
        public GraphicContainer GetGraphicContainer()
        {
            GraphicContainerAdapter gca = GetGraphModel() as GraphicContainerAdapter;
            if (gca != null)
            {
                return gca.GraphicContainer;
            }
            return null;
        }
        #endregion Setting and getting the model

        #region Parent layout
        /// <summary>
        /// Sets the parent layout.
        /// <br />
        /// Null can be passed to remove any parent layout status.
        /// <br />
        /// </summary>
        public virtual void SetParentLayout(GraphLayout parent)
        {
            _parentLayout = parent;
        }

        /// <summary>
        /// Gets the parent layout or null if there is no parent layout specified.
        /// </summary>
        public virtual GraphLayout GetParentLayout()
        {
            return _parentLayout;
        }
        #endregion Parent layout

        #region Layout Result
        /// <summary>
        /// Returns the last layout result or null if no layout was performed.
        /// </summary>
        public GraphLayoutReport GetLayoutReport()
        {
            return _layoutReport;
        }

        /// <summary>
        /// Sets the layout result report.
        /// </summary>
        protected internal virtual void SetLayoutReport(GraphLayoutReport report)
        {
            this._layoutReport = report;
        }
        #endregion Layout Result
        #endregion Layout status
        #endregion Layout stuff
    }
}
