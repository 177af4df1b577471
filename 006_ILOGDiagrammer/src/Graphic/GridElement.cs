using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// Represents a series of information that describes the location and size of some diagram elements.
    /// </summary>
    public sealed class GridElement
    {
        #region Public constructors
        /// <summary>
        /// Constructs an elastic grid element with size equal to 100.
        /// </summary>
        public GridElement()
            : this(GridUnitType.Elastic, 100f)
        {
        }

        /// <summary>
        /// Constructs a grid element with a unit type and a size.
        /// </summary>
        /// <param name="type">The initial unit type.</param>
        /// <param name="size">The nominal size.</param>
        public GridElement(GridUnitType type, float size)
        {
            // The constructor does not reject a negative size and raises no change notification;
            // only the Size setter checks and notifies.
            this._size = size;
            this._type = type;
        }
        /// <summary>
        /// Clone operator.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        internal GridElement Clone()
        {
            return new GridElement(_type, _size);
        }
        #endregion

        #region Internal fields and methods
        private float _size;
        private float _position;
        /// <summary>
        /// Computed size laid out by the owning collection, as opposed to the nominal _size set by
        /// the user.
        /// </summary>
        private float _realSize;
        private GridUnitType _type;
        private GridElementCollection _owner;
        /// <summary>
        /// Null until the first object is added, and reset to null when the last one is removed, so
        /// Objects may return null.
        /// </summary>
        private HashSet _objects;

        internal void SetGrid(GridElementCollection owner)
        {
            this._owner = owner;
        }

        internal void GetLocation(out float position, out float size)
        {
            position = this._position;
            size = this._realSize;
        }

        internal void SetLocation(float position, float size)
        {
            this._position = position;
            this._realSize = size;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets a nominal value.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="value"/> is negative.</exception>
        [LocalizedDescription("GridElement_SizeDescription")]
        [Localizable(true)]
        [DefaultValue(100f)]
        public float Size
        {
            get { return _size; }
            set
            {
                // Zero is allowed; only negative sizes are rejected.
                if (value < 0f)
                {
                    throw new ArgumentOutOfRangeException("value", "Grid Column size cannot be negative.");
                }
                // Setting the same value raises no notifications, so the owner does not recompute
                // for a no-op.
                if (_size != value)
                {
                    OnGridElementChanging();
                    _size = value;
                    OnGridElementChanged();
                }
            }
        }

        /// <summary>
        /// Writes the size without validation or notifications; used by layout to store a computed
        /// auto size without triggering another change cycle.
        /// </summary>
        [Browsable(false)]
        internal float InternalSize
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// Gets or sets the unit of measurement.
        /// </summary>
        [LocalizedDescription("GridElement_UnitTypeDescription")]
        [DefaultValue(GridUnitType.Elastic)]
        [Localizable(true)]
        public GridUnitType UnitType
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    OnGridElementChanging();
                    _type = value;
                    OnGridElementChanged();
                }
            }
        }
        #endregion

        #region Grid Element changes management
        private void OnGridElementChanging()
        {
            if (_owner != null)
            {
                // Without an owner, changes to a detached element notify nobody.
                _owner.OnGridElementChanging();
            }
        }

        private void OnGridElementChanged()
        {
            if (_owner != null)
            {
                _owner.OnGridElementChanged();
            }
        }
        #endregion

        #region Internal fields and methods, objects management

        internal GridElementCollection Owner
        {
            get { return _owner; }
        }

        internal ICollection Objects
        {
            get { return _objects; }
        }

        internal void AddObject(GraphicObject obj)
        {
            if (_objects == null)
            {
                _objects = new HashSet();
            }
            _objects.Add(obj);
        }

        internal void RemoveObject(GraphicObject obj)
        {
            // Assumes AddObject was called earlier; with no objects left, the set is dropped to
            // free it.
            _objects.Remove(obj);
            if (_objects.Count == 0)
            {
                _objects = null;
            }
        }
        #endregion
    }
}
