using System;
using System.ComponentModel;
using System.Drawing;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// A text placed along a <see cref="Link"/>: at <see cref="Position"/> (read by
    /// <see cref="PositionType"/>), aligned along and across the link, and drawn by a text graphic
    /// that the link creates.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LinkTextItem
    {
        private string _text;
        private TextAppearance _textAppearance;
        private float _position = 0.5f;
        private LinkTextPositionType _positionType = LinkTextPositionType.Relative;
        private LinkTextParallelAlignment _parallelAlignment = LinkTextParallelAlignment.Middle;
        private LinkTextOrthogonalAlignment _orthogonalAlignment = LinkTextOrthogonalAlignment.Center;
        private float _distance;
        private float _rotation;
        private bool _autoRotate;
        [NonSerialized]
        private GraphicObject _textGraphic;
        [NonSerialized]
        private Rectangle2D _textBounds = Rectangle2D.Empty;
        [NonSerialized]
        private Point2D[] _textCorners;
        [NonSerialized]
        internal Link _owner;

        public LinkTextItem() { }

        public LinkTextItem(string text)
        {
            _text = text;
        }

        private void Changed()
        {
            if (_owner != null)
                _owner.OnTextItemsCollectionChanged();
        }

        [DefaultValue(null)]
        public string Text
        {
            get { return _text; }
            set { if (_text != value) { _text = value; Changed(); } }
        }

        [DefaultValue(null)]
        public TextAppearance TextAppearance
        {
            get { return _textAppearance ?? (_owner != null ? _owner.TextAppearance : null); }
            set { _textAppearance = value; Changed(); }
        }

        [DefaultValue(0.5f)]
        public float Position
        {
            get { return _position; }
            set { if (_position != value) { _position = value; Changed(); } }
        }

        [DefaultValue(LinkTextPositionType.Relative)]
        public LinkTextPositionType PositionType
        {
            get { return _positionType; }
            set { if (_positionType != value) { _positionType = value; Changed(); } }
        }

        [DefaultValue(LinkTextParallelAlignment.Middle)]
        public LinkTextParallelAlignment ParallelAlignment
        {
            get { return _parallelAlignment; }
            set { if (_parallelAlignment != value) { _parallelAlignment = value; Changed(); } }
        }

        [DefaultValue(LinkTextOrthogonalAlignment.Center)]
        public LinkTextOrthogonalAlignment OrthogonalAlignment
        {
            get { return _orthogonalAlignment; }
            set { if (_orthogonalAlignment != value) { _orthogonalAlignment = value; Changed(); } }
        }

        /// <summary>The gap between the link and the text when it is aligned to one side.</summary>
        [DefaultValue(0f)]
        public float Distance
        {
            get { return _distance; }
            set { if (_distance != value) { _distance = value; Changed(); } }
        }

        /// <summary>Degrees; added to the segment's angle when <see cref="AutoRotate"/> is set.</summary>
        [DefaultValue(0f)]
        public float Rotation
        {
            get { return _rotation; }
            set { if (_rotation != value) { _rotation = value; Changed(); } }
        }

        [DefaultValue(false)]
        public bool AutoRotate
        {
            get { return _autoRotate; }
            set { if (_autoRotate != value) { _autoRotate = value; Changed(); } }
        }

        [Browsable(false)]
        internal GraphicObject TextGraphic
        {
            get { return _textGraphic; }
            set { _textGraphic = value; }
        }

        /// <summary>The untransformed bounds of the text graphic, centered on the origin.</summary>
        internal Rectangle2D TextBounds
        {
            get { return _textBounds; }
        }

        /// <summary>The four corners of the placed text, in the link's geometry.</summary>
        internal Point2D[] TextCorners
        {
            get { return _textCorners; }
        }

        internal void ComputeBounds()
        {
            if (_textGraphic == null)
            {
                _textBounds = Rectangle2D.Empty;
                _textCorners = null;
                return;
            }
            Rectangle2D g = _textGraphic.GeometryBounds;
            _textBounds = new Rectangle2D(-g.Width / 2, -g.Height / 2, g.Width, g.Height);
            Transform t = _textGraphic.Transform;
            Point2D[] corners = new Point2D[] {
                new Point2D(g.Left, g.Top), new Point2D(g.Right, g.Top),
                new Point2D(g.Right, g.Bottom), new Point2D(g.Left, g.Bottom) };
            if (t != null && !t.IsIdentity)
                for (int i = 0; i < 4; i++)
                    corners[i] = t.TransformPoint(corners[i]);
            _textCorners = corners;
        }

        internal bool TextContains(Point2D point)
        {
            Point2D[] c = _textCorners;
            if (c == null)
                return false;
            // Inside a convex quadrilateral: the point is on the same side of all four edges.
            bool? sign = null;
            for (int i = 0; i < 4; i++)
            {
                Point2D a = c[i], b = c[(i + 1) % 4];
                float cross = (b.X - a.X) * (point.Y - a.Y) - (b.Y - a.Y) * (point.X - a.X);
                if (cross == 0)
                    continue;
                bool s = cross > 0;
                if (sign == null)
                    sign = s;
                else if (sign.Value != s)
                    return false;
            }
            return true;
        }

        internal void Clear()
        {
            if (_textGraphic != null)
                _textGraphic.Dispose();
            _textGraphic = null;
            _textBounds = Rectangle2D.Empty;
            _textCorners = null;
        }
    }

    /// <summary>The text items of one link; changing it tells the link.</summary>
    internal sealed class LinkTextItemCollection : System.Collections.ObjectModel.Collection<LinkTextItem>
    {
        private readonly Link _link;

        public LinkTextItemCollection(Link link)
        {
            _link = link;
        }

        protected override void InsertItem(int index, LinkTextItem item)
        {
            base.InsertItem(index, item);
            item._owner = _link;
            _link.OnTextItemsCollectionChanged();
        }

        protected override void SetItem(int index, LinkTextItem item)
        {
            this[index]._owner = null;
            base.SetItem(index, item);
            item._owner = _link;
            _link.OnTextItemsCollectionChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Clear();
            this[index]._owner = null;
            base.RemoveItem(index);
            _link.OnTextItemsCollectionChanged();
        }

        protected override void ClearItems()
        {
            foreach (LinkTextItem item in this)
            {
                item.Clear();
                item._owner = null;
            }
            base.ClearItems();
            _link.OnTextItemsCollectionChanged();
        }
    }

    /// <summary>The selection of a link: the line handles of <see cref="LineSelectionGraphic"/>, one per point.</summary>
    public class LinkSelectionGraphic : LineSelectionGraphic
    {
        public LinkSelectionGraphic(GraphicObject obj) : base(obj) { }
    }
}
