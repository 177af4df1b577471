namespace ILOG.Diagrammer
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using ILOG.Diagrammer.Graphic;

    /// <summary>
    /// A place on a graphic object where links connect. The owner is the object whose
    /// <see cref="GraphicObject.Anchors"/> holds the anchor; <see cref="GetPoint"/> works in the
    /// owner's own space and <see cref="GetRelativePoint(GraphicContainer, Point2D)"/> in a container's.
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    [TypeConverter(typeof(AnchorConverter))]
    public abstract class Anchor : Component
    {
        /// <summary>The size to which the owner's bounds are zoomed while points are computed.</summary>
        public const float MINIMUM_BOUNDS_SIZE = 100f;

        private static readonly object EventChanged = new object();
        private static readonly object EventChanging = new object();

        private GraphicObject _owner;
        private string _name;
        private bool _isDefault;
        private bool _isDuplicated;
        private bool _canMove = true;
        private int _connectionsLimit = -1;
        private AnchorConnectionType _connectionType = AnchorConnectionType.InputOutput;
        private readonly List<Link> _links = new List<Link>();

        protected Anchor()
        {
        }

        public event AnchorChangeEventHandler Changed
        {
            add { Events.AddHandler(EventChanged, value); }
            remove { Events.RemoveHandler(EventChanged, value); }
        }

        public event AnchorChangeEventHandler Changing
        {
            add { Events.AddHandler(EventChanging, value); }
            remove { Events.RemoveHandler(EventChanging, value); }
        }

        [Browsable(false)]
        public GraphicObject Owner
        {
            get { return _owner; }
        }

        [DefaultValue(null)]
        public string Name
        {
            get
            {
                if (_name == null && Site != null) return Site.Name;
                return _name;
            }
            set { _name = value; }
        }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDuplicated
        {
            get { return _isDuplicated; }
            set { _isDuplicated = value; }
        }

        [DefaultValue(true)]
        public bool CanMove
        {
            get { return _canMove; }
            set { _canMove = value; }
        }

        /// <summary>The most links the anchor takes; negative means no limit.</summary>
        [DefaultValue(-1)]
        public int ConnectionsLimit
        {
            get { return _connectionsLimit; }
            set
            {
                if (_connectionsLimit != value)
                {
                    OnAnchorChanging();
                    _connectionsLimit = value;
                    OnAnchorChanged();
                }
            }
        }

        [DefaultValue(AnchorConnectionType.InputOutput)]
        public AnchorConnectionType ConnectionType
        {
            get { return _connectionType; }
            set
            {
                if (_connectionType != value)
                {
                    OnAnchorChanging();
                    _connectionType = value;
                    OnAnchorChanged();
                }
            }
        }

        [Browsable(false)]
        public ReadOnlyCollection<Link> Links
        {
            get { return _links.AsReadOnly(); }
        }

        [Browsable(false)]
        public bool IsReferencePointNeeded
        {
            get { return NeedsReferencePoint(); }
        }

        internal void SetOwner(GraphicObject owner)
        {
            if (ReferenceEquals(owner, _owner)) return;
            if (_owner != null)
            {
                _owner.Changing -= Owner_Changing;
                _owner.Changed -= Owner_Changed;
            }
            _owner = owner;
            if (_owner != null)
            {
                _owner.Changing += Owner_Changing;
                _owner.Changed += Owner_Changed;
            }
        }

        private void Owner_Changing(object sender, GraphicChangeEventArgs args)
        {
            if ((args.GraphicChange & (GraphicChange.BoundsMask | GraphicChange.GeometryMask | GraphicChange.VisibilityMask)) != 0)
                FireChange(EventChanging, new AnchorChangeEventArgs(args));
        }

        private void Owner_Changed(object sender, GraphicChangeEventArgs args)
        {
            if ((args.GraphicChange & (GraphicChange.BoundsMask | GraphicChange.GeometryMask | GraphicChange.VisibilityMask)) != 0)
                FireChange(EventChanged, new AnchorChangeEventArgs(args));
        }

        private void FireChange(object key, AnchorChangeEventArgs args)
        {
            AnchorChangeEventHandler handler = Events[key] as AnchorChangeEventHandler;
            if (handler != null) handler(this, args);
        }

        protected void OnAnchorChanging()
        {
            FireChange(EventChanging, new AnchorChangeEventArgs());
        }

        protected void OnAnchorChanged()
        {
            FireChange(EventChanged, new AnchorChangeEventArgs());
        }

        internal void Connect(Link link)
        {
            if (!_links.Contains(link)) _links.Add(link);
        }

        internal void Disconnect(Link link)
        {
            _links.Remove(link);
        }

        /// <summary>Computes the connection point and the point the link comes from, in the owner's own space.</summary>
        public abstract void GetPoint(Point2D referencePoint, out Point2D connectionPoint, out Point2D originPoint);

        public virtual bool NeedsReferencePoint()
        {
            return false;
        }

        public virtual bool ValidFor(GraphicObject obj)
        {
            return true;
        }

        /// <summary>True when the anchor takes the start (or end) of <paramref name="link"/>.</summary>
        public virtual bool Accepts(ILink link, bool start)
        {
            AnchorConnectionType needed = start ? AnchorConnectionType.Output : AnchorConnectionType.Input;
            if ((_connectionType & needed) == 0) return false;
            if (_connectionsLimit >= 0)
            {
                Link l = link as Link;
                int count = _links.Count;
                if (l != null && _links.Contains(l)) count--;
                if (count >= _connectionsLimit) return false;
            }
            return true;
        }

        public virtual bool IsSame(Anchor anchor)
        {
            return anchor != null && anchor.GetType() == GetType() && ReferenceEquals(anchor.Owner, Owner);
        }

        protected virtual bool SupportsMove()
        {
            return false;
        }

        public bool CanBeMoved()
        {
            return _canMove && SupportsMove();
        }

        /// <summary>Moves the anchor by <paramref name="offset"/>, in the owner's own space.</summary>
        public virtual void Move(Point2D offset)
        {
        }

        /// <summary>Moves the anchor so that its point is <paramref name="newPoint"/> (in the space of <paramref name="container"/>).</summary>
        public void MoveTo(Point2D newPoint, Point2D referencePoint, GraphicContainer container)
        {
            if (_owner == null || !CanBeMoved()) return;
            Point2D current = GetRelativePoint(container, referencePoint);
            Transform t = _owner.GetGeometryToContainerTransform(container);
            if (!t.IsInvertible) return;
            Transform inv = t.Inverse();
            Point2D a = inv.TransformPoint(current);
            Point2D b = inv.TransformPoint(newPoint);
            Move(new Point2D(b.X - a.X, b.Y - a.Y));
        }

        public Point2D GetRelativePoint(GraphicContainer container, Point2D referencePoint)
        {
            Point2D connection, origin;
            GetRelativePoint(container, referencePoint, out connection, out origin);
            return connection;
        }

        /// <summary><see cref="GetPoint"/> with the points mapped to the space of <paramref name="container"/>.</summary>
        public void GetRelativePoint(GraphicContainer container, Point2D referencePoint, out Point2D connectionPoint, out Point2D originPoint)
        {
            if (_owner == null)
            {
                connectionPoint = originPoint = referencePoint;
                return;
            }
            Transform t = _owner.GetGeometryToContainerTransform(container);
            Point2D r = t.IsInvertible ? t.Inverse().TransformPoint(referencePoint) : referencePoint;
            GetPoint(r, out connectionPoint, out originPoint);
            connectionPoint = t.TransformPoint(connectionPoint);
            originPoint = t.TransformPoint(originPoint);
        }

        /// <summary>The owner's bounds in the space of <paramref name="container"/>.</summary>
        public Rectangle2D GetRelativeConnectionBounds(GraphicContainer container)
        {
            if (_owner == null) return Rectangle2D.Invalid;
            return _owner.GetStyledBounds(_owner.GetGeometryToContainerTransform(container));
        }

        /// <summary>A copy with the same settings, no owner and no links.</summary>
        public virtual Anchor Clone()
        {
            Anchor copy = (Anchor)Activator.CreateInstance(GetType(), true);
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(this))
            {
                if (pd.IsReadOnly || pd.Name == "Site" || pd.Name == "Name") continue;
                try
                {
                    pd.SetValue(copy, pd.GetValue(this));
                }
                catch (Exception)
                {
                }
            }
            copy._name = _name;
            copy._isDefault = _isDefault;
            return copy;
        }

        /// <summary>Finds the anchor named <paramref name="name"/> on <paramref name="obj"/>, or on its descendants.</summary>
        public static Anchor FindAnchor(GraphicObject obj, string name, bool recursive)
        {
            if (obj == null || string.IsNullOrEmpty(name)) return null;
            foreach (Anchor a in obj.Anchors)
                if (a.Name == name) return a;
            if (recursive)
            {
                GraphicContainer c = obj as GraphicContainer;
                if (c != null && c.Children != null)
                {
                    foreach (GraphicObject child in c.Children)
                    {
                        Anchor a = FindAnchor(child, name, true);
                        if (a != null) return a;
                    }
                }
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Link link in _links.ToArray())
                {
                    if (ReferenceEquals(link.StartAnchor, this)) link.StartAnchor = null;
                    if (ReferenceEquals(link.EndAnchor, this)) link.EndAnchor = null;
                }
                GraphicObject owner = _owner;
                if (owner != null && !owner.IsDisposing && owner.Anchors.Contains(this))
                    owner.Anchors.Remove(this);
                SetOwner(null);
            }
            base.Dispose(disposing);
        }
    }
}
