namespace ILOG.Diagrammer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Windows.Forms;
    using ILOG.Diagrammer.Design;
    using ILOG.Diagrammer.Graphic;
    using ILOG.Diagrammer.Serialization;
    using ILOG.Diagrammer.Windows.Forms;

    /// <summary>
    /// Root of every graphic object: geometry bounds in its own space, a transform to its parent's
    /// space, visibility, text, anchors, change notification, painting and hit testing.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    [TypeConverter(typeof(ComponentConverter))]
    public abstract class GraphicObject : Component, ISupportInitialize
    {
        #region Nested types

        /// <summary>Region of a tool tip and its text.</summary>
        public sealed class ToolTipData
        {
            public static readonly ToolTipData Empty = new ToolTipData(null, null);

            private readonly Region _region;
            private readonly string _text;

            public ToolTipData(Region region, string text)
            {
                _region = region;
                _text = text;
            }

            public Region Region { get { return _region; } }
            public string Text { get { return _text; } }
        }

        /// <summary>Keeps the last bounds computed for a few transforms.</summary>
        internal sealed class BoundsCache
        {
            private const int Size = 4;
            private readonly bool _translationInvariant;
            private readonly Transform[] _keys = new Transform[Size];
            private readonly Rectangle2D[] _values = new Rectangle2D[Size];
            private int _count;
            private int _next;

            public BoundsCache(bool translationInvariant)
            {
                _translationInvariant = translationInvariant;
            }

            public void AddValue(Transform t, Rectangle2D value)
            {
                _keys[_next] = t;
                _values[_next] = value;
                _next = (_next + 1) % Size;
                if (_count < Size) _count++;
            }

            public bool GetValue(Transform t, out Rectangle2D value)
            {
                for (int i = 0; i < _count; i++)
                {
                    Transform k = _keys[i];
                    if (k == t)
                    {
                        value = _values[i];
                        return true;
                    }
                    // With the same linear part, bounds only move by the difference in offsets.
                    if (_translationInvariant && k.M11 == t.M11 && k.M12 == t.M12 && k.M21 == t.M21 && k.M22 == t.M22)
                    {
                        value = _values[i];
                        if (!value.IsInvalid)
                            value.Offset(t.DX - k.DX, t.DY - k.DY);
                        return true;
                    }
                }
                value = Rectangle2D.Invalid;
                return false;
            }
        }

        /// <summary>Object-keyed storage for rarely set values.</summary>
        internal sealed class PropertyStore
        {
            private Hashtable _table;

            public object this[object key]
            {
                get { return _table == null ? null : _table[key]; }
                set
                {
                    if (_table == null) _table = new Hashtable();
                    _table[key] = value;
                }
            }

            public bool Contains(object key)
            {
                return _table != null && _table.ContainsKey(key);
            }

            public void Add(object key, object value)
            {
                this[key] = value;
            }

            public void Remove(object key)
            {
                if (_table != null) _table.Remove(key);
            }
        }

        /// <summary>The anchors owned by an object; adding one makes the object its owner.</summary>
        private sealed class AnchorCollection : Collection<Anchor>
        {
            private readonly GraphicObject _owner;

            public AnchorCollection(GraphicObject owner)
            {
                _owner = owner;
            }

            protected override void InsertItem(int index, Anchor item)
            {
                if (item == null) throw new ArgumentNullException("item");
                base.InsertItem(index, item);
                item.SetOwner(_owner);
            }

            protected override void SetItem(int index, Anchor item)
            {
                this[index].SetOwner(null);
                base.SetItem(index, item);
                item.SetOwner(_owner);
            }

            protected override void RemoveItem(int index)
            {
                Anchor a = this[index];
                base.RemoveItem(index);
                a.SetOwner(null);
            }

            protected override void ClearItems()
            {
                Anchor[] all = new Anchor[Count];
                CopyTo(all, 0);
                base.ClearItems();
                foreach (Anchor a in all) a.SetOwner(null);
            }
        }

        #endregion

        #region Fields

        private const int CAN_MOVE = 0x0001;
        private const int CAN_REPARENT = 0x0002;
        private const int CAN_RESIZE = 0x0004;
        private const int CAN_ROTATE = 0x0008;
        private const int CAN_SELECT = 0x0010;
        private const int CAN_HITTEST = 0x0020;
        private const int AUTO_SIZE = 0x0040;
        private const int DISPOSING = 0x0080;
        private const int INITIALIZING = 0x0100;
        private const int CAN_CONNECT = 0x0200;
        private const int CAN_COPY = 0x0400;
        private const int CAN_EDIT_TEXT = 0x0800;
        private const int RECEIVE_PARENT_CHANGES = 0x1000;
        private const int ENABLED = 0x2000;

        private static readonly object EventChanged = new object();
        private static readonly object EventChanging = new object();
        private static readonly object EventParentChanged = new object();
        private static readonly object EventBoundsChanged = new object();
        private static readonly object EventIsUpdatingChanged = new object();
        private static readonly object EventMouseClick = new object();
        private static readonly object EventMouseDown = new object();
        private static readonly object EventMouseUp = new object();
        private static readonly object EventMouseMove = new object();
        private static readonly object EventMouseEnter = new object();
        private static readonly object EventMouseLeave = new object();

        private static readonly object _textKey = new object();
        private static readonly object _textAppearanceKey = new object();
        private static readonly object _toolTipKey = new object();
        private static readonly object _cursorKey = new object();
        private static readonly object _filterKey = new object();
        private static readonly object _clipKey = new object();
        private static readonly object _nameKey = new object();
        private static readonly object _viewVisibilityKey = new object();
        private static readonly object _viewHitTestKey = new object();

        private static Font _defaultFont;

        private GraphicContainer _parent;
        private Transform _transform = Transform.Identity;
        private Visibility _visibility = Visibility.Visible;
        private ResizeMode _resizeMode = ResizeMode.Resize;
        private float _opacity = 1f;
        private int _flags = CAN_MOVE | CAN_REPARENT | CAN_RESIZE | CAN_ROTATE | CAN_SELECT | CAN_HITTEST | CAN_CONNECT | CAN_COPY | CAN_EDIT_TEXT | ENABLED;
        private int _updateCount;
        private PropertyStore _properties = new PropertyStore();
        private AnchorCollection _anchors;

        #endregion

        protected GraphicObject()
        {
        }

        #region Events

        public event GraphicChangeEventHandler Changed
        {
            add { Events.AddHandler(EventChanged, value); }
            remove { Events.RemoveHandler(EventChanged, value); }
        }

        public event GraphicChangeEventHandler Changing
        {
            add { Events.AddHandler(EventChanging, value); }
            remove { Events.RemoveHandler(EventChanging, value); }
        }

        public event GraphicChangeEventHandler ParentChanged
        {
            add { Events.AddHandler(EventParentChanged, value); }
            remove { Events.RemoveHandler(EventParentChanged, value); }
        }

        public event EventHandler BoundsChanged
        {
            add { Events.AddHandler(EventBoundsChanged, value); }
            remove { Events.RemoveHandler(EventBoundsChanged, value); }
        }

        public event EventHandler IsUpdatingChanged
        {
            add { Events.AddHandler(EventIsUpdatingChanged, value); }
            remove { Events.RemoveHandler(EventIsUpdatingChanged, value); }
        }

        public event ObjectMouseEventHandler MouseClick
        {
            add { Events.AddHandler(EventMouseClick, value); }
            remove { Events.RemoveHandler(EventMouseClick, value); }
        }

        public event ObjectMouseEventHandler MouseDown
        {
            add { Events.AddHandler(EventMouseDown, value); }
            remove { Events.RemoveHandler(EventMouseDown, value); }
        }

        public event ObjectMouseEventHandler MouseUp
        {
            add { Events.AddHandler(EventMouseUp, value); }
            remove { Events.RemoveHandler(EventMouseUp, value); }
        }

        public event ObjectMouseEventHandler MouseMove
        {
            add { Events.AddHandler(EventMouseMove, value); }
            remove { Events.RemoveHandler(EventMouseMove, value); }
        }

        public event ObjectEventHandler MouseEnter
        {
            add { Events.AddHandler(EventMouseEnter, value); }
            remove { Events.RemoveHandler(EventMouseEnter, value); }
        }

        public event ObjectEventHandler MouseLeave
        {
            add { Events.AddHandler(EventMouseLeave, value); }
            remove { Events.RemoveHandler(EventMouseLeave, value); }
        }

        /// <summary>Raises the handler stored under <paramref name="key"/>, whatever its delegate type.</summary>
        protected internal void FireEvent(object key, EventArgs args)
        {
            Delegate handler = Events[key];
            if (handler != null)
                handler.DynamicInvoke(this, args);
        }

        #endregion

        #region Infrastructure

        internal PropertyStore Properties
        {
            get { return _properties; }
        }

        private bool GetFlag(int flag)
        {
            return (_flags & flag) != 0;
        }

        private void SetFlag(int flag, bool value)
        {
            if (value) _flags |= flag; else _flags &= ~flag;
        }

        [Browsable(false)]
        public bool IsUpdating
        {
            get
            {
                if (_updateCount > 0) return true;
                return _parent != null && _parent.IsUpdating;
            }
        }

        [Browsable(false)]
        public bool IsDisposing
        {
            get { return GetFlag(DISPOSING); }
        }

        public void BeginUpdate()
        {
            if (_updateCount++ == 0)
            {
                Invalidate();
                FireEvent(EventIsUpdatingChanged, EventArgs.Empty);
            }
        }

        public void EndUpdate()
        {
            if (_updateCount == 0) return;
            if (--_updateCount == 0)
            {
                FireEvent(EventIsUpdatingChanged, EventArgs.Empty);
                OnGraphicChanged(new GraphicChangeEventArgs(this, GraphicChange.EndUpdate));
                Invalidate();
            }
        }

        void ISupportInitialize.BeginInit()
        {
            SetFlag(INITIALIZING, true);
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            SetFlag(INITIALIZING, false);
            EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetFlag(DISPOSING, true);
                try
                {
                    if (_anchors != null)
                    {
                        foreach (Anchor a in new List<Anchor>(_anchors))
                            a.Dispose();
                        _anchors.Clear();
                    }
                    if (_parent != null && _parent.SupportsChildManagement && !_parent.IsDisposing)
                        _parent.RemoveChild(this);
                }
                finally
                {
                    SetFlag(DISPOSING, false);
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Identity, text, appearance

        [LocalizedCategory("Design")]
        [DefaultValue(null)]
        public string Name
        {
            get
            {
                string name = _properties[_nameKey] as string;
                if (name == null && Site != null) return Site.Name;
                return name;
            }
            set
            {
                if (Name != value)
                {
                    OnGraphicChanging(new GraphicChangeEventArgs(this, "Name"));
                    _properties[_nameKey] = value;
                    OnGraphicChanged(new GraphicChangeEventArgs(this, "Name"));
                }
            }
        }

        [LocalizedCategory("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public virtual string Text
        {
            get
            {
                string text = _properties[_textKey] as string;
                return text ?? string.Empty;
            }
            set
            {
                if (value == null) value = string.Empty;
                string old = Text;
                if (old != value)
                {
                    OnGraphicChanging(new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "Text"));
                    _properties[_textKey] = value;
                    OnTextChanged(value, old);
                    OnGraphicChanged(new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "Text"));
                }
            }
        }

        protected virtual void OnTextChanged(string newvalue, string oldvalue)
        {
        }

        /// <summary>True when the object draws a text over its shape.</summary>
        [Browsable(false)]
        public virtual bool IsDrawingText
        {
            get { return Text.Length != 0; }
        }

        [LocalizedCategory("Appearance")]
        public virtual TextAppearance TextAppearance
        {
            get
            {
                TextAppearance ta = _properties[_textAppearanceKey] as TextAppearance;
                return ta ?? TextAppearance._defaultTextAppearance;
            }
            set
            {
                TextAppearance old = _properties[_textAppearanceKey] as TextAppearance;
                if (ReferenceEquals(old, value)) return;
                OnGraphicChanging(new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "TextAppearance"));
                if (old != null)
                {
                    old.Changing -= TextAppearance_Changing;
                    old.Changed -= TextAppearance_Changed;
                }
                if (value != null)
                {
                    _properties[_textAppearanceKey] = value;
                    value.Changing += TextAppearance_Changing;
                    value.Changed += TextAppearance_Changed;
                }
                else
                    _properties.Remove(_textAppearanceKey);
                OnTextAppearanceChanged(StyleChangeType.Bounds);
                OnGraphicChanged(new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "TextAppearance"));
            }
        }

        private bool ShouldSerializeTextAppearance()
        {
            return _properties.Contains(_textAppearanceKey);
        }

        private void TextAppearance_Changing(object sender, StyleChangeEventArgs e)
        {
            OnGraphicChanging(new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "TextAppearance"));
        }

        private void TextAppearance_Changed(object sender, StyleChangeEventArgs e)
        {
            OnTextAppearanceChanged(e.ChangeType);
            OnGraphicChanged(new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "TextAppearance"));
        }

        protected virtual void OnTextAppearanceChanged(StyleChangeType changeType)
        {
        }

        [Browsable(false)]
        public static Font DefaultFont
        {
            get
            {
                if (_defaultFont == null)
                    _defaultFont = System.Windows.Forms.Control.DefaultFont;
                return _defaultFont;
            }
        }

        [LocalizedCategory("Behavior")]
        [DefaultValue(null)]
        [Localizable(true)]
        public string ToolTip
        {
            get { return _properties[_toolTipKey] as string; }
            set
            {
                if (value != null) _properties[_toolTipKey] = value; else _properties.Remove(_toolTipKey);
            }
        }

        [LocalizedCategory("Behavior")]
        [DefaultValue(null)]
        public Cursor Cursor
        {
            get { return _properties[_cursorKey] as Cursor; }
            set
            {
                if (value != null) _properties[_cursorKey] = value; else _properties.Remove(_cursorKey);
            }
        }

        [LocalizedCategory("Appearance")]
        [DefaultValue(1f)]
        public float Opacity
        {
            get { return _opacity; }
            set
            {
                if (value < 0f) value = 0f;
                if (value > 1f) value = 1f;
                if (_opacity != value)
                {
                    OnGraphicChanging(new GraphicChangeEventArgs(this, GraphicChange.Appearance, "Opacity"));
                    _opacity = value;
                    OnGraphicChanged(new GraphicChangeEventArgs(this, GraphicChange.Appearance, "Opacity"));
                }
            }
        }

        [LocalizedCategory("Appearance")]
        [DefaultValue(null)]
        public Filter Filter
        {
            get { return _properties[_filterKey] as Filter; }
            set
            {
                Filter old = Filter;
                if (ReferenceEquals(old, value)) return;
                OnGraphicChanging(new GraphicChangeEventArgs(this, GraphicChange.Bounds, "Filter"));
                if (old != null)
                {
                    old.Changing -= Style_Changing;
                    old.Changed -= Style_Changed;
                }
                if (value != null)
                {
                    _properties[_filterKey] = value;
                    value.Changing += Style_Changing;
                    value.Changed += Style_Changed;
                }
                else
                    _properties.Remove(_filterKey);
                OnGraphicChanged(new GraphicChangeEventArgs(this, GraphicChange.Bounds, "Filter"));
            }
        }

        private void Style_Changing(object sender, StyleChangeEventArgs e)
        {
            OnGraphicChanging(new GraphicChangeEventArgs(this, GraphicChange.Bounds));
        }

        private void Style_Changed(object sender, StyleChangeEventArgs e)
        {
            OnGraphicChanged(new GraphicChangeEventArgs(this, GraphicChange.Bounds));
        }

        /// <summary>True when a filter that can render is set.</summary>
        [Browsable(false)]
        public bool IsFiltered
        {
            get
            {
                Filter f = Filter;
                return f != null && f.IsWellSpecified();
            }
        }

        [Browsable(false)]
        public bool HasAFilterWithBounds
        {
            get
            {
                if (!IsFiltered) return false;
                Rectangle2D r = Filter.GetBounds(this);
                return !r.IsInvalid && !r.IsEmpty;
            }
        }

        [LocalizedCategory("Appearance")]
        [DefaultValue(null)]
        public ClipPath Clip
        {
            get { return _properties[_clipKey] as ClipPath; }
            set
            {
                OnGraphicChanging(new GraphicChangeEventArgs(this, GraphicChange.Bounds, "Clip"));
                if (value != null) _properties[_clipKey] = value; else _properties.Remove(_clipKey);
                OnGraphicChanged(new GraphicChangeEventArgs(this, GraphicChange.Bounds, "Clip"));
            }
        }

        /// <summary>True when the object applies its opacity itself while painting.</summary>
        protected internal virtual bool SupportsCoreTransparency
        {
            get { return false; }
        }

        #endregion

        #region Visibility and capabilities

        [LocalizedCategory("Appearance")]
        [DefaultValue(Visibility.Visible)]
        public Visibility Visibility
        {
            get { return _visibility; }
            set
            {
                if (_visibility != value)
                {
                    Visibility old = _visibility;
                    GraphicChange change = GraphicChange.VisibilityMask | GraphicChange.Bounds;
                    OnGraphicChanging(new GraphicChangeEventArgs(this, change, "Visibility"));
                    _visibility = value;
                    OnVisibilityChanged(value, old);
                    OnGraphicChanged(new GraphicChangeEventArgs(this, change, "Visibility"));
                }
            }
        }

        protected virtual void OnVisibilityChanged(Visibility newvalue, Visibility oldvalue)
        {
        }

        [Browsable(false)]
        public virtual bool IsVisible
        {
            get { return _visibility == Visibility.Visible; }
        }

        [Browsable(false)]
        public virtual bool IsCollapsed
        {
            get { return _visibility == Visibility.Collapsed; }
        }

        [DefaultValue(true)]
        public bool Enabled
        {
            get { return GetFlag(ENABLED); }
            set
            {
                bool old = Enabled;
                if (old != value)
                {
                    OnGraphicChanging(new GraphicChangeEventArgs(this, GraphicChange.Appearance, "Enabled"));
                    SetFlag(ENABLED, value);
                    OnEnabledChanged(value, old);
                    OnGraphicChanged(new GraphicChangeEventArgs(this, GraphicChange.Appearance, "Enabled"));
                }
            }
        }

        protected virtual void OnEnabledChanged(bool newvalue, bool oldvalue)
        {
        }

        [LocalizedCategory("Behavior")]
        [DefaultValue(true)]
        public virtual bool CanMove
        {
            get { return GetFlag(CAN_MOVE); }
            set { SetFlag(CAN_MOVE, value); }
        }

        [LocalizedCategory("Behavior")]
        [DefaultValue(true)]
        public virtual bool CanReparent
        {
            get { return GetFlag(CAN_REPARENT); }
            set { SetFlag(CAN_REPARENT, value); }
        }

        [LocalizedCategory("Behavior")]
        [DefaultValue(true)]
        public bool CanResize
        {
            get { return GetFlag(CAN_RESIZE); }
            set { SetFlag(CAN_RESIZE, value); }
        }

        [LocalizedCategory("Behavior")]
        [DefaultValue(true)]
        public bool CanRotate
        {
            get { return GetFlag(CAN_ROTATE); }
            set { SetFlag(CAN_ROTATE, value); }
        }

        [LocalizedCategory("Behavior")]
        [DefaultValue(true)]
        public bool CanSelect
        {
            get { return GetFlag(CAN_SELECT); }
            set { SetFlag(CAN_SELECT, value); }
        }

        [LocalizedCategory("Behavior")]
        [DefaultValue(true)]
        public bool CanHitTest
        {
            get { return GetFlag(CAN_HITTEST); }
            set { SetFlag(CAN_HITTEST, value); }
        }

        [LocalizedCategory("Behavior")]
        [DefaultValue(true)]
        public bool CanConnect
        {
            get { return GetFlag(CAN_CONNECT); }
            set { SetFlag(CAN_CONNECT, value); }
        }

        [LocalizedCategory("Behavior")]
        [DefaultValue(true)]
        public bool CanCopy
        {
            get { return GetFlag(CAN_COPY); }
            set { SetFlag(CAN_COPY, value); }
        }

        [LocalizedCategory("Behavior")]
        [DefaultValue(true)]
        public bool CanEditText
        {
            get { return GetFlag(CAN_EDIT_TEXT); }
            set { SetFlag(CAN_EDIT_TEXT, value); }
        }

        #endregion

        #region Per-view state

        private Dictionary<IDiagramView, bool> GetViewTable(object key, bool create)
        {
            Dictionary<IDiagramView, bool> table = _properties[key] as Dictionary<IDiagramView, bool>;
            if (table == null && create)
            {
                table = new Dictionary<IDiagramView, bool>();
                _properties[key] = table;
            }
            return table;
        }

        public bool IsVisibleInView(IDiagramView view)
        {
            Dictionary<IDiagramView, bool> table = GetViewTable(_viewVisibilityKey, false);
            bool visible;
            if (table != null && view != null && table.TryGetValue(view, out visible))
                return visible && IsVisible;
            return IsVisible;
        }

        public void SetVisibleInView(IDiagramView view, bool visible)
        {
            Invalidate();
            GetViewTable(_viewVisibilityKey, true)[view] = visible;
            Invalidate();
        }

        internal bool IsHitTestableInView(IDiagramView view)
        {
            Dictionary<IDiagramView, bool> table = GetViewTable(_viewHitTestKey, false);
            bool testable;
            if (table != null && view != null && table.TryGetValue(view, out testable))
                return testable && CanHitTest;
            return CanHitTest;
        }

        public void SetHitTestableInView(IDiagramView view, bool testable)
        {
            GetViewTable(_viewHitTestKey, true)[view] = testable;
        }

        public void ResetViewProperties(IDiagramView view)
        {
            Dictionary<IDiagramView, bool> table = GetViewTable(_viewVisibilityKey, false);
            if (table != null && table.Remove(view))
                Invalidate();
            table = GetViewTable(_viewHitTestKey, false);
            if (table != null) table.Remove(view);
        }

        #endregion

        #region Hierarchy

        [Browsable(false)]
        public GraphicContainer Parent
        {
            get { return _parent; }
        }

        /// <summary>The container that manages this object as a logical child.</summary>
        [Browsable(false)]
        public GraphicContainer LogicalParent
        {
            get
            {
                GraphicContainer p = _parent;
                while (p != null && !p.IsALogicalChild(this) && p.Parent != null)
                {
                    GraphicContainer up = p.Parent;
                    if (up.IsALogicalChild(this)) return up;
                    p = up;
                }
                return _parent;
            }
        }

        internal void SetParent(GraphicContainer parent)
        {
            _parent = parent;
        }

        public void RemoveFromParent()
        {
            if (_parent != null)
                _parent.RemoveChild(this);
        }

        public bool IsDescendantOf(GraphicContainer container)
        {
            for (GraphicContainer p = _parent; p != null; p = p.Parent)
                if (p == container) return true;
            return false;
        }

        protected internal virtual bool ShouldReceiveParentChangeNotifications
        {
            get { return GetFlag(RECEIVE_PARENT_CHANGES); }
        }

        protected internal void OnShouldReceiveParentChangeNotificationsChanged()
        {
            if (_parent != null)
                _parent.ChildTrackingOfParentChangesChanged(this);
        }

        protected internal virtual void OnParentChanging(GraphicChangeEventArgs args)
        {
        }

        protected internal virtual void OnParentChanged(GraphicChangeEventArgs args)
        {
            GraphicChangeEventHandler handler = Events[EventParentChanged] as GraphicChangeEventHandler;
            if (handler != null) handler(this, args);
        }

        #endregion

        #region Anchors and links

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ICollection<Anchor> Anchors
        {
            get
            {
                if (_anchors == null)
                {
                    // The default anchors become the object's own anchors here, so they are not
                    // marked IsDefault: that flag is for the temporary anchors that the anchor
                    // editor shows, and the graph model ignores links attached to those.
                    _anchors = new AnchorCollection(this);
                    foreach (Anchor a in GetDefaultAnchors())
                    {
                        _anchors.Add(a);
                    }
                }
                return _anchors;
            }
        }

        /// <summary>The anchors are written with their owner, so that links saved with it refer to them.</summary>
        private bool ShouldSerializeAnchors()
        {
            return _anchors != null && _anchors.Count != 0;
        }

        /// <summary>The anchors an object gets before any is added: those named by its [Anchor] attributes.</summary>
        public virtual ICollection<Anchor> GetDefaultAnchors()
        {
            List<Anchor> list = new List<Anchor>();
            foreach (AnchorAttribute attr in TypeDescriptor.GetAttributes(this).OfType<AnchorAttribute>())
            {
                if (!attr.Valid) continue;
                Type t = Type.GetType(attr.AnchorType, false);
                if (t != null && typeof(Anchor).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    Anchor a = (Anchor)Activator.CreateInstance(t);
                    if (a.ValidFor(this)) list.Add(a);
                }
            }
            return list;
        }

        public ICollection<Anchor> GetPossibleAnchors(ILink link, bool start)
        {
            List<Anchor> list = new List<Anchor>();
            foreach (Anchor a in Anchors)
                if (a.Accepts(link, start)) list.Add(a);
            return list;
        }

        public bool HasPossibleAnchors(ILink link, bool start)
        {
            foreach (Anchor a in Anchors)
                if (a.Accepts(link, start)) return true;
            return false;
        }

        /// <summary>The links whose start (Starting, Outgoing, Child) or end (Ending, Incoming, Parent) is on this object.</summary>
        public ReadOnlyCollection<ILink> GetLinks(LinkType type)
        {
            List<ILink> list = new List<ILink>();
            if (_anchors != null)
            {
                foreach (Anchor a in _anchors)
                {
                    foreach (Link link in a.Links)
                    {
                        bool add = ((type & LinkType.Starting) != 0 && ReferenceEquals(link.StartAnchor, a))
                            || ((type & LinkType.Ending) != 0 && ReferenceEquals(link.EndAnchor, a));
                        if (add && !list.Contains(link)) list.Add(link);
                    }
                }
            }
            return list.AsReadOnly();
        }

        /// <summary>The objects at the other end of the links <see cref="GetLinks"/> returns.</summary>
        public ReadOnlyCollection<GraphicObject> GetNodes(LinkType type)
        {
            List<GraphicObject> list = new List<GraphicObject>();
            foreach (ILink l in GetLinks(type))
            {
                Link link = (Link)l;
                GraphicObject other = ReferenceEquals(link.Start, this) ? link.End : link.Start;
                if (other != null && !list.Contains(other)) list.Add(other);
            }
            return list.AsReadOnly();
        }

        public void CopyStylePropertiesTo(Link link)
        {
            Link source = this as Link;
            if (source == null || link == null) return;
            link.Stroke = source.Stroke;
            link.StartArrow = source.StartArrow == null ? null : (LinkArrow)source.StartArrow.Clone();
            link.EndArrow = source.EndArrow == null ? null : (LinkArrow)source.EndArrow.Clone();
            link.TextAppearance = source.TextAppearance;
        }

        #endregion

        #region Transform and bounds

        [LocalizedCategory("Geometry")]
        public virtual Transform Transform
        {
            get { return _transform; }
            set
            {
                if (_transform != value)
                {
                    Transform old = _transform;
                    OnGraphicChanging(new GraphicChangeEventArgs(this, GraphicChange.Transform, "Transform"));
                    _transform = value;
                    OnTransformChanged(value, old);
                    OnGraphicChanged(new GraphicChangeEventArgs(this, GraphicChange.Transform, "Transform"));
                }
            }
        }

        private bool ShouldSerializeTransform()
        {
            return !_transform.IsIdentity;
        }

        protected virtual void OnTransformChanged(Transform newvalue, Transform oldvalue)
        {
        }

        [Browsable(false)]
        public bool IsTransformed
        {
            get { return !Transform.IsIdentity; }
        }

        [LocalizedCategory("Layout")]
        [DefaultValue(ResizeMode.Resize)]
        public ResizeMode ResizeMode
        {
            get { return _resizeMode; }
            set { _resizeMode = value; }
        }

        [LocalizedCategory("Layout")]
        [DefaultValue(false)]
        public bool AutoSize
        {
            get { return GetFlag(AUTO_SIZE); }
            set
            {
                if (AutoSize != value)
                {
                    SetFlag(AUTO_SIZE, value);
                    if (value) ResizeToPreferredSize();
                }
            }
        }

        /// <summary>Bounds of the geometry in the object's own space (before <see cref="Transform"/>).</summary>
        [LocalizedCategory("Geometry")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle2D GeometryBounds
        {
            get { return GetGeometryBounds(); }
            set
            {
                if (GetGeometryBounds() != value)
                    SetGeometryBounds(value);
            }
        }

        protected virtual Rectangle2D GetGeometryBounds()
        {
            return Rectangle2D.Empty;
        }

        protected virtual void SetGeometryBounds(Rectangle2D rect)
        {
        }

        /// <summary>Bounds in the parent's space.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle2D Bounds
        {
            get { return GetBounds(Transform); }
            set { SetBounds(Transform, value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Point2D Location
        {
            get { return Bounds.Location; }
            set { Move(value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size2D Size
        {
            get { return Bounds.Size; }
            set
            {
                Rectangle2D b = Bounds;
                SetBounds(Transform, new Rectangle2D(b.Location, value));
            }
        }

        [Browsable(false)]
        public float Width
        {
            get { return Bounds.Width; }
        }

        [Browsable(false)]
        public float Height
        {
            get { return Bounds.Height; }
        }

        /// <summary>Bounds of the geometry under <paramref name="t"/>, which maps the object's own space.</summary>
        public virtual Rectangle2D GetBounds(Transform t)
        {
            Rectangle2D g = GetGeometryBounds();
            if (g.IsInvalid) return g;
            return t.TransformRectangle(g);
        }

        /// <summary>Bounds including the stroke and text, under a transform of the object's own space.</summary>
        public virtual Rectangle2D GetStyledBounds(Transform t)
        {
            Rectangle2D r = GetBounds(t);
            if (IsDrawingText && !r.IsInvalid)
            {
                Rectangle2D text = GetTextBounds(t);
                if (!text.IsInvalid && !text.IsEmpty)
                    r = r.IsEmpty ? text : Rectangle2D.Union(r, text);
            }
            return r;
        }

        /// <summary>Bounds of all that is painted, under a transform of the parent's space.</summary>
        public virtual Rectangle2D GetRenderBounds(Transform t)
        {
            Transform full = Transform * t;
            Rectangle2D r = GetStyledBounds(full);
            if (IsFiltered)
            {
                Rectangle2D fb = full.TransformRectangle(Filter.GetBounds(this));
                r = r.IsInvalid ? fb : Rectangle2D.Union(r, fb);
            }
            return r;
        }

        /// <summary>The bounds shown in the property grid: the bounds in the parent's space.</summary>
        public virtual Rectangle2D GetDisplayBounds()
        {
            return Bounds;
        }

        /// <summary>Bounds of the object in the space of <paramref name="container"/>'s children.</summary>
        public Rectangle2D GetRelativeBounds(GraphicContainer container)
        {
            return GetBounds(GetGeometryToContainerTransform(container));
        }

        internal Rectangle2D GetBoundsForFilter()
        {
            return GetStyledBounds(Transform.Identity);
        }

        /// <summary>Geometry bounds under <paramref name="t"/>, widened by half the stroke width.</summary>
        internal Rectangle2D GetBoundsForStroke(Stroke stroke, Transform t)
        {
            Rectangle2D r = GetGeometryBounds();
            if (stroke != null && !r.IsInvalid)
            {
                float w = stroke.Width / 2f;
                r.Inflate(w, w);
            }
            return r;
        }

        public virtual void SetBounds(Transform t, Rectangle2D rect)
        {
            Rectangle2D bbox = GetBounds(t);
            if (bbox == rect) return;
            if (!t.IsScale || ResizeMode == ResizeMode.Zoom || bbox.Size == rect.Size)
            {
                SetBoundsWithTransform(t, bbox, rect);
                return;
            }
            SetGeometryBounds(t.Inverse().TransformRectangle(rect));
        }

        /// <summary>
        /// Moves <paramref name="oldRect"/> onto <paramref name="newRect"/> (both under <paramref name="t"/>)
        /// by changing <see cref="Transform"/> instead of the geometry.
        /// </summary>
        internal void SetBoundsWithTransform(Transform t, Rectangle2D oldRect, Rectangle2D newRect)
        {
            if (oldRect.IsInvalid || newRect.IsInvalid) return;
            Transform map;
            if (oldRect.Width == 0f || oldRect.Height == 0f || oldRect.Size == newRect.Size)
                map = new Transform(new Point2D(newRect.X - oldRect.X, newRect.Y - oldRect.Y));
            else
                map = new Transform(oldRect, newRect);
            // t = Transform * rest: the part after this object's own transform stays.
            Transform rest = Transform.Inverse() * t;
            Transform = t * map * rest.Inverse();
        }

        public void Move(Point2D location)
        {
            Rectangle2D b = Bounds;
            if (b.IsInvalid) return;
            Translate(location.X - b.X, location.Y - b.Y);
        }

        public void Move(Point2D point, ContentAlignment alignment)
        {
            Rectangle2D b = Bounds;
            float x = point.X, y = point.Y;
            switch (alignment)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    x -= b.Width / 2f;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    x -= b.Width;
                    break;
            }
            switch (alignment)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    y -= b.Height / 2f;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    y -= b.Height;
                    break;
            }
            Move(new Point2D(x, y));
        }

        public void Translate(float dx, float dy)
        {
            if (dx == 0f && dy == 0f) return;
            Transform = Transform * new Transform(new Point2D(dx, dy));
        }

        public void Resize(float width, float height)
        {
            Rectangle2D b = Bounds;
            SetBounds(Transform, new Rectangle2D(b.X, b.Y, width, height));
        }

        [Browsable(false)]
        public virtual bool HasPreferredWidth
        {
            get { return false; }
        }

        [Browsable(false)]
        public virtual bool HasPreferredHeight
        {
            get { return false; }
        }

        public virtual Size2D GetPreferredSize(Size2D proposedSize)
        {
            return GetPreferredSizeCore(proposedSize);
        }

        protected virtual Size2D GetPreferredSizeCore(Size2D proposedSize)
        {
            if (IsDrawingText)
                return GetPreferredSizeCoreFromText(proposedSize);
            return GeometryBounds.Size;
        }

        /// <summary>The size the text needs, with the text appearance's margins.</summary>
        protected Size2D GetPreferredSizeCoreFromText(Size2D proposedSize)
        {
            TextAppearance ta = TextAppearance;
            Font font = ta != null && ta.Font != null ? ta.Font : DefaultFont;
            Margins m = ta != null ? ta.Margins : Margins.Empty;
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
            using (StringFormat sf = ta != null ? ta.GetStringFormat() : new StringFormat())
            {
                int width = proposedSize.Width > m.Horizontal ? (int)Math.Ceiling(proposedSize.Width - m.Horizontal) : 0;
                SizeF s = width > 0 ? g.MeasureString(Text, font, width, sf) : g.MeasureString(Text, font, PointF.Empty, sf);
                return m.Inflate(new Size2D((float)Math.Ceiling(s.Width), (float)Math.Ceiling(s.Height)));
            }
        }

        public Size2D GetAutoSize()
        {
            return GetAutoSize(Size2D.Empty);
        }

        public Size2D GetAutoSize(Size2D proposedSize)
        {
            if (!AutoSize)
                return GeometryBounds.Size;
            return GetPreferredSize(proposedSize);
        }

        public void ResizeToPreferredSize()
        {
            Size2D size = GetPreferredSize(Size2D.Empty);
            Rectangle2D g = GeometryBounds;
            if (g.IsInvalid || size == g.Size) return;
            SetGeometryBounds(new Rectangle2D(g.Location, size));
        }

        public void FitToSize()
        {
            ResizeToPreferredSize();
        }

        /// <summary>Maps the object's own space to the space of <paramref name="container"/>'s children.</summary>
        public Transform GetGeometryToContainerTransform(GraphicContainer container)
        {
            if (ReferenceEquals(this, container))
                return Transform.Identity;
            if (_parent == null || container == null)
                return Transform;
            return Transform * _parent.GetTransformToContainer(container);
        }

        /// <summary>Maps the object's own space to the view's pixels.</summary>
        public Transform GetGeometryToViewTransform(IDiagramView view)
        {
            if (view == null) throw new ArgumentNullException("view");
            if (_parent == null)
                return ReferenceEquals(this, view.Content) ? view.Transform : Transform * view.Transform;
            return Transform * _parent.GetTransformToView(view);
        }

        protected virtual void OnBoundsChanged(EventArgs args)
        {
            EventHandler handler = Events[EventBoundsChanged] as EventHandler;
            if (handler != null) handler(this, args);
        }

        #endregion

        #region Change notification

        protected void OnGraphicChanging(GraphicChange change)
        {
            OnGraphicChanging(new GraphicChangeEventArgs(this, change));
        }

        /// <summary>Tells that the appearance of the object changed.</summary>
        protected void OnGraphicChanged()
        {
            OnGraphicChanged(GraphicChange.Appearance);
        }

        protected void OnGraphicChanged(GraphicChange change)
        {
            OnGraphicChanged(new GraphicChangeEventArgs(this, change));
        }

        protected void OnGraphicChanged(GraphicChange change, string property)
        {
            OnGraphicChanged(new GraphicChangeEventArgs(this, change, property));
        }

        protected void OnGraphicChanging(GraphicChange change, string property)
        {
            OnGraphicChanging(new GraphicChangeEventArgs(this, change, property));
        }

        internal void OnGraphicChanged(string property)
        {
            OnGraphicChanged(new GraphicChangeEventArgs(this, property));
        }

        internal void OnGraphicChanging(string property)
        {
            OnGraphicChanging(new GraphicChangeEventArgs(this, property));
        }

        /// <summary>Called before a change: the old area is repainted and listeners are told.</summary>
        protected virtual void OnGraphicChanging(GraphicChangeEventArgs args)
        {
            if ((args.GraphicChange & GraphicChange.AppearanceMask) != 0)
                Invalidate();
            GraphicChangeEventHandler handler = Events[EventChanging] as GraphicChangeEventHandler;
            if (handler != null) handler(this, args);
            if (_parent != null)
                _parent.OnChildChanging(args);
        }

        /// <summary>Called after a change: the new area is repainted and listeners are told.</summary>
        protected virtual void OnGraphicChanged(GraphicChangeEventArgs args)
        {
            GraphicChangeEventHandler handler = Events[EventChanged] as GraphicChangeEventHandler;
            if (handler != null) handler(this, args);
            if (args.IsBoundsChangeEvent)
                OnBoundsChanged(EventArgs.Empty);
            if ((args.GraphicChange & GraphicChange.AppearanceMask) != 0)
                Invalidate();
            if (_parent != null)
                _parent.OnChildChanged(args);
        }

        /// <summary>Asks the views showing this object to repaint its area.</summary>
        public virtual void Invalidate()
        {
            if (_parent != null && !IsUpdating)
                _parent.InvalidateChild(this);
        }

        #endregion

        #region Painting

        /// <summary>Paints the object; the context's transform maps the parent's space.</summary>
        public void Paint(DrawingContext context)
        {
            if (IsFiltered)
            {
                Filter.Draw(this, context);
                return;
            }
            context.PushGraphicObject(this);
            try
            {
                InternalPaint(context);
            }
            finally
            {
                context.PopGraphicObject();
            }
        }

        /// <summary>Paints with opacity; the context's transform already maps the object's own space.</summary>
        internal void InternalPaint(DrawingContext context)
        {
            if (_opacity <= 0f) return;
            if (_opacity < 1f && !SupportsCoreTransparency)
            {
                // The renderer works from the parent's space, so the object's transform is popped for it.
                Transform own = Transform;
                Transform parent = own.IsInvertible ? own.Inverse() * context.Transform : context.Transform;
                using (Matrix saved = context.Graphics.Transform)
                {
                    using (Matrix m = parent.ToMatrix())
                        context.Graphics.Transform = m;
                    DrawingContext parentContext = new DrawingContext(context.Graphics, context.Root);
                    OpacityRenderer.Draw(this, parentContext);
                    context.Graphics.Transform = saved;
                }
                return;
            }
            InternalPaintFullOpacity(context);
        }

        internal void InternalPaintFullOpacity(DrawingContext context)
        {
            PaintCore(context);
            if (IsDrawingText)
                PaintText(context);
        }

        protected virtual void PaintCore(DrawingContext context)
        {
        }

        /// <summary>Draws <see cref="Text"/> inside the geometry bounds with the text appearance.</summary>
        protected virtual void PaintText(DrawingContext context)
        {
            string text = Text;
            if (text.Length == 0) return;
            TextAppearance ta = TextAppearance;
            Rectangle2D r = GetTextLayoutRectangle();
            if (r.IsInvalid) return;
            Font font = ta != null && ta.Font != null ? ta.Font : DefaultFont;
            using (StringFormat sf = ta != null ? ta.GetStringFormat(context) : new StringFormat())
            {
                if (ta != null && ta.Background != null)
                    using (Brush bg = context.GetBrush(ta.Background, r, null))
                        context.Graphics.FillRectangle(bg, (RectangleF)r);
                Fill fg = ta != null ? ta.Foreground : null;
                using (Brush brush = fg != null ? context.GetBrush(fg, r, null) : new SolidBrush(Color.Black))
                    context.Graphics.DrawString(text, font, brush, (RectangleF)r, sf);
            }
        }

        private Rectangle2D GetTextLayoutRectangle()
        {
            Rectangle2D r = GetGeometryBounds();
            if (r.IsInvalid) return r;
            TextAppearance ta = TextAppearance;
            return ta != null ? ta.Margins.Deflate(r) : r;
        }

        private Rectangle2D GetTextBounds(Transform t)
        {
            Rectangle2D r = GetTextLayoutRectangle();
            if (r.IsInvalid) return r;
            if (r.IsEmpty)
            {
                Size2D s = GetPreferredSizeCoreFromText(Size2D.Empty);
                r = new Rectangle2D(r.X, r.Y, s.Width, s.Height);
            }
            return t.TransformRectangle(r);
        }

        #endregion

        #region Hit testing

        /// <summary>The object hit at <paramref name="point"/>, given in the parent's space, or null.</summary>
        public GraphicObject HitTest(Point2D point, DrawingContext context)
        {
            Transform t = Transform;
            if (!t.IsInvertible) return null;
            Point2D local = t.Inverse().TransformPoint(point);
            context.PushTransform(t);
            try
            {
                GraphicObject hit = HitTestCore(local, context);
                if (hit == null && IsDrawingText && HitTestText(local, context))
                    hit = this;
                return hit;
            }
            finally
            {
                context.PopTransform();
            }
        }

        protected virtual GraphicObject HitTestCore(Point2D point, DrawingContext context)
        {
            Rectangle2D r = GetGeometryBounds();
            return !r.IsInvalid && r.Contains(point) ? this : null;
        }

        protected virtual bool HitTestText(Point2D point, DrawingContext context)
        {
            Rectangle2D r = GetTextBounds(Transform.Identity);
            return !r.IsInvalid && r.Contains(point);
        }

        /// <summary>True when the object's painted area meets <paramref name="region"/>, given in the parent's space.</summary>
        public bool Intersects(Region region, DrawingContext context)
        {
            Transform t = Transform;
            if (!t.IsInvertible) return false;
            using (Region local = region.Clone())
            {
                if (!t.IsIdentity)
                    t.Inverse().TransformRegion(local);
                context.PushTransform(t);
                try
                {
                    return IntersectsCore(local, context);
                }
                finally
                {
                    context.PopTransform();
                }
            }
        }

        protected virtual bool IntersectsCore(Region region, DrawingContext context)
        {
            Rectangle2D r = GetStyledBounds(Transform.Identity);
            if (r.IsInvalid) return false;
            return region.IsVisible((RectangleF)r);
        }

        /// <summary>True when the render bounds meet <paramref name="rect"/>, given in the parent's space, which <paramref name="t"/> maps to the device.</summary>
        public bool Intersects(Rectangle2D rect, Transform t)
        {
            Rectangle2D r = GetRenderBounds(t);
            if (r.IsInvalid) return false;
            return r.IntersectsWith(t.TransformRectangle(rect));
        }

        public virtual ToolTipData GetToolTipData(Point2D point, Transform t)
        {
            string tip = ToolTip;
            if (string.IsNullOrEmpty(tip)) return ToolTipData.Empty;
            Rectangle2D r = GetRenderBounds(t);
            return new ToolTipData(new Region((RectangleF)r), tip);
        }

        #endregion

        #region Input

        internal static void OnMouseClickDispatcher(GraphicObject obj, ObjectEventArgs e)
        {
            obj.OnMouseClick((ObjectMouseEventArgs)e);
        }

        internal static void OnMouseDownDispatcher(GraphicObject obj, ObjectEventArgs e)
        {
            obj.OnMouseDown((ObjectMouseEventArgs)e);
        }

        internal static void OnMouseUpDispatcher(GraphicObject obj, ObjectEventArgs e)
        {
            obj.OnMouseUp((ObjectMouseEventArgs)e);
        }

        internal static void OnMouseMoveDispatcher(GraphicObject obj, ObjectEventArgs e)
        {
            obj.OnMouseMove((ObjectMouseEventArgs)e);
        }

        internal static void OnMouseEnterDispatcher(GraphicObject obj, ObjectEventArgs e)
        {
            obj.OnMouseEnter(e);
        }

        internal static void OnMouseLeaveDispatcher(GraphicObject obj, ObjectEventArgs e)
        {
            obj.OnMouseLeave(e);
        }

        protected virtual void OnMouseClick(ObjectMouseEventArgs e)
        {
            ObjectMouseEventHandler h = Events[EventMouseClick] as ObjectMouseEventHandler;
            if (h != null) h(this, e);
        }

        protected virtual void OnMouseDown(ObjectMouseEventArgs e)
        {
            ObjectMouseEventHandler h = Events[EventMouseDown] as ObjectMouseEventHandler;
            if (h != null) h(this, e);
        }

        protected virtual void OnMouseUp(ObjectMouseEventArgs e)
        {
            ObjectMouseEventHandler h = Events[EventMouseUp] as ObjectMouseEventHandler;
            if (h != null) h(this, e);
        }

        protected virtual void OnMouseMove(ObjectMouseEventArgs e)
        {
            ObjectMouseEventHandler h = Events[EventMouseMove] as ObjectMouseEventHandler;
            if (h != null) h(this, e);
        }

        protected virtual void OnMouseEnter(ObjectEventArgs e)
        {
            ObjectEventHandler h = Events[EventMouseEnter] as ObjectEventHandler;
            if (h != null) h(this, e);
        }

        protected virtual void OnMouseLeave(ObjectEventArgs e)
        {
            ObjectEventHandler h = Events[EventMouseLeave] as ObjectEventHandler;
            if (h != null) h(this, e);
        }

        protected virtual void OnLostMouseCapture(ObjectEventArgs e)
        {
        }

        protected virtual void OnKeyDown(ObjectKeyEventArgs e)
        {
        }

        protected virtual void OnKeyUp(ObjectKeyEventArgs e)
        {
        }

        protected virtual void OnKeyPress(ObjectKeyPressEventArgs e)
        {
        }

        #endregion

        #region Copy and XML

        /// <summary>A deep copy made by writing the object to XML and reading it back.</summary>
        public virtual GraphicObject Clone()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                SaveAsXml(ms);
                ms.Position = 0;
                return FromXmlStream(ms);
            }
        }

        public void SaveAsXml(Stream stream)
        {
            new DiagramXmlSerializer().Serialize(this, stream);
        }

        public static GraphicObject FromXmlStream(Stream stream)
        {
            return new DiagramXmlSerializer().Deserialize(stream) as GraphicObject;
        }

        public static GraphicObject FromUri(Uri uri)
        {
            WebRequest request = WebRequest.Create(uri);
            using (WebResponse response = request.GetResponse())
            using (Stream s = response.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                s.CopyTo(ms);
                ms.Position = 0;
                return FromXmlStream(ms);
            }
        }

        #endregion
    }
}
