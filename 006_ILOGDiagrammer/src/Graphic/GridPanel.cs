/*
 * Lays out child graphic objects in a grid of rows and columns and optionally paints lines between
 * the cells. Each child's row, column and spans are attached values stored in the child's own
 * property bag, and changes to them are routed to the child's parent panel. The parent then
 * re-places the child or invalidates row and column sizes. A per-cell cache of which children
 * cover which cells is kept in step with those values through RecordLocation and UnRecordLocation,
 * and is dropped whenever the row or column definitions change. Layout first sizes the rows and
 * columns over the client rectangle, then places each child inside its cell range by alignment.
 * Painting can clip each child to its cells and draws grid lines only where no spanning child
 * crosses them.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;
using System.Collections.ObjectModel;

namespace ILOG.Diagrammer.Graphic
{
	/// <include file='Graphic/doc.xml' path='doc/class[@name="GridPanel"]/*' />
	[Designer("ILOG.Diagrammer.Design.GridPanelDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(IDesigner))]
	[LocalizedDescription("GridPanelDescription")]
	[ProvideProperty("ColumnSpan", typeof(GraphicObject))]
	[ProvideProperty("RowSpan", typeof(GraphicObject))]
	[ProvideProperty("Row", typeof(GraphicObject))]
	[ProvideProperty("Column", typeof(GraphicObject))]
	public class GridPanel : Panel
	{
		/// <summary>
		/// Keys for the handler list in Events; each event's add, remove and fire paths use the
		/// same key object.
		/// </summary>
		private static readonly object EventClipCellsChanged = new object();
		private static readonly object EventHorizontalGridLinesChanged = new object();
		private static readonly object EventVerticalGridLinesChanged = new object();

		/// <summary>
		/// Keys into each child's Properties bag for the attached grid values. Because they are
		/// static, a value set through any GridPanel is read by every GridPanel.
		/// </summary>
		private static readonly object _gridPanelRowProperty = new object();
		private static readonly object _gridPanelRowSpanProperty = new object();
		private static readonly object _gridPanelColumnProperty = new object();
		private static readonly object _gridPanelColumnSpanProperty = new object();
		/// <summary>
		/// Key for the Rectangle (X = column, Y = row, Width = column span, Height = row span)
		/// under which a child was last recorded in the cache, so it can be removed from exactly
		/// those cells later.
		/// </summary>
		private static readonly object _previouslocationProperty = new object();

		/// <summary>
		/// Per-cell sets of the children covering each cell, indexed [column, row]; null until the
		/// first RecordLocation, which sizes it to the current counts, and reset to null when the
		/// grid shape changes. A cell with no children holds null rather than an empty set.
		/// </summary>
		private HashSet[,] _columnRowCache = null;

		/// <summary>
		/// Row and column definitions; each element also tracks the children whose starting row or
		/// column it is.
		/// </summary>
		private GridElementCollection _rows;
		private GridElementCollection _columns;

		/// <summary>
		/// Strokes used for grid lines; null means no line in that direction.
		/// </summary>
		private Stroke _horizontalGridLines;
		private Stroke _verticalGridLines;
		private bool _clipCells;

		/* Constructors */

		/// <include file='Graphic/doc.xml' path='doc/ctor[@name="GridPanel"]/*' />
		/// <overloads>
		/// Initializes a new instance of the class. 
		/// </overloads>
		public GridPanel() : this(0, 0)
		{
		}

		/// <include file='Graphic/doc.xml' path='doc/ctor[@name="GridPanel"]/*' />
		public GridPanel(int columns, int rows)
		{
			// Both collections are given this panel as owner; ComputeAutoSize tells columns from
			// rows by comparing an element's Owner with _columns.
			_columns = new GridElementCollection(this, columns);
			_rows = new GridElementCollection(this, rows);
		}

		/* Protected & dispose methods */

		//
		// Clean permanent listeners added during construction.
		//
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only mutable strokes were subscribed by the property setters, so only those are
				// unsubscribed here.
				if (_horizontalGridLines != null && _horizontalGridLines.Mutable)
					_horizontalGridLines.Changed -=
						new StyleChangeEventHandler(HGridLinesHasChanged);

				if (_verticalGridLines != null && _verticalGridLines.Mutable)
					_verticalGridLines.Changed -=
						new StyleChangeEventHandler(VGridLinesHasChanged);
			}

			base.Dispose(disposing);
		}

		/* Public properties & events */

		/// <include file='Graphic/doc.xml' path='doc/property[@name="GridPanel/ClipCells"]/*' />
		/// <overloads>
		/// Indicates whether the contents of this object are clipped to the bounds of their cell. 
		/// </overloads>
		[LocalizedCategory("Appearance")]
		[DefaultValue(false)]
		[Localizable(true)]
		[LocalizedDescription("GridPanel_ClipCellsDescription")]
		public bool ClipCells
		{
			get
			{
				return _clipCells;
			}
			set
			{
				if (_clipCells != value)
				{
					// The same args object goes to OnGraphicChanging and OnGraphicChanged so
					// listeners see a matched pair around the field write.
					GraphicChangeEventArgs args =
						new GraphicChangeEventArgs(this, GraphicChange.AppearanceMask, "ClipCells");
					OnGraphicChanging(args);
					_clipCells = value;
					// For a bool that has just changed, the previous value is always the negation
					// of the new one.
					OnClipCellsChanged(value, !value);
					OnGraphicChanged(args);
				}
			}
		}

		protected virtual void OnClipCellsChanged(bool newvalue, bool oldvalue)
		{
			FireEvent(EventClipCellsChanged, EventArgs.Empty);
		}

		/// <include file='Graphic/doc.xml' path='doc/event[@name="GridPanel/ClipCellsChanged"]/*' />
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("GridPanel_ClipCellsChangedDescription")]
		public event EventHandler ClipCellsChanged
		{
			add
			{
				Events.AddHandler(GridPanel.EventClipCellsChanged, value);
			}
			remove
			{
				Events.RemoveHandler(GridPanel.EventClipCellsChanged, value);
			}
		}

		/// <include file='Graphic/doc.xml' path='doc/property[@name="GridPanel/HorizontalGridLines"]/*' />
		/// <overloads>
		/// The desired Stroke object to use to paint the horizontal grid lines.
		/// </overloads>
		[Localizable(true)]
		[DefaultValue(null)]
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("GridPanel_HorizontalGridLinesDescription")]
		public Stroke HorizontalGridLines
		{
			get
			{
				return _horizontalGridLines;
			}
			set
			{
				if (_horizontalGridLines != value)
				{
					Stroke oldvalue = _horizontalGridLines;

					GraphicChangeEventArgs args =
						new GraphicChangeEventArgs(this, GraphicChange.AppearanceMask, "HorizontalGridLines");
					OnGraphicChanging(args);

					// Detach from the old stroke before replacing it so that later edits to that
					// stroke no longer repaint this panel.
					if (_horizontalGridLines != null && _horizontalGridLines.Mutable)
						_horizontalGridLines.Changed -=
							new StyleChangeEventHandler(HGridLinesHasChanged);

					_horizontalGridLines = value;

					// Subscribe to a mutable stroke so edits made to the stroke itself, not only a
					// new assignment, raise HorizontalGridLinesChanged and repaint.
					if (_horizontalGridLines != null && _horizontalGridLines.Mutable)
						_horizontalGridLines.Changed +=
							new StyleChangeEventHandler(HGridLinesHasChanged);

					OnHorizontalGridLinesChanged(value, oldvalue);
					OnGraphicChanged(args);
				}
			}
		}

		protected virtual void OnHorizontalGridLinesChanged(
			Stroke newvalue, Stroke oldvalue)
		{
			FireEvent(EventHorizontalGridLinesChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Parameterless overload used when the assigned stroke mutates in place, where there is no
		/// old and new value to report.
		/// </summary>
		protected virtual void OnHorizontalGridLinesChanged()
		{
			FireEvent(EventHorizontalGridLinesChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Handler attached to a mutable horizontal stroke; it raises the panel's change event and
		/// an appearance change so the lines are repainted.
		/// </summary>
		private void HGridLinesHasChanged(object source, StyleChangeEventArgs args)
		{
			OnHorizontalGridLinesChanged();
			OnGraphicChanged(GraphicChange.AppearanceMask);
		}

		/// <include file='Graphic/doc.xml' path='doc/event[@name="GridPanel/HorizontalGridLinesChanged"]/*' />
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("GridPanel_HorizontalGridLinesChangedDescription")]
        public event EventHandler HorizontalGridLinesChanged
		{
			add
			{
				Events.AddHandler(GridPanel.EventHorizontalGridLinesChanged, value);
			}
			remove
			{
				Events.RemoveHandler(GridPanel.EventHorizontalGridLinesChanged, value);
			}
		}

		/// <include file='Graphic/doc.xml' path='doc/property[@name="GridPanel/VerticalGridLines"]/*' />
		/// <overloads>
		/// The desired Stroke object that is used to paint the vertical grid lines.
		/// </overloads>
		[Localizable(true)]
		[DefaultValue(null)]
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("GridPanel_VerticalGridLinesDescription")]
		public Stroke VerticalGridLines
		{
			get
			{
				return _verticalGridLines;
			}
			set
			{
				if (_verticalGridLines != value)
				{
					Stroke oldvalue = _verticalGridLines;

					GraphicChangeEventArgs args =
						new GraphicChangeEventArgs(this, GraphicChange.AppearanceMask, "VerticalGridLines");
					OnGraphicChanging(args);

					// Same detach-then-attach order as HorizontalGridLines, so at most one stroke
					// is subscribed at a time.
					if (_verticalGridLines != null && _verticalGridLines.Mutable)
						_verticalGridLines.Changed -=
							new StyleChangeEventHandler(VGridLinesHasChanged);

					_verticalGridLines = value;

					if (_verticalGridLines != null && _verticalGridLines.Mutable)
						_verticalGridLines.Changed +=
							new StyleChangeEventHandler(VGridLinesHasChanged);

					OnVerticalGridLinesChanged(value, oldvalue);
					OnGraphicChanged(args);
				}
			}
		}

		protected virtual void OnVerticalGridLinesChanged(
			Stroke newvalue, Stroke oldvalue)
		{
			FireEvent(EventVerticalGridLinesChanged, EventArgs.Empty);
		}

		/// <include file='Graphic/doc.xml' path='doc/event[@name="GridPanel/VerticalGridLinesChanged"]/*' />
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("GridPanel_VerticalGridLinesChangedDescription")]
        public event EventHandler VerticalGridLinesChanged
		{
			add
			{
				Events.AddHandler(GridPanel.EventVerticalGridLinesChanged, value);
			}
			remove
			{
				Events.RemoveHandler(GridPanel.EventVerticalGridLinesChanged, value);
			}
		}

		protected virtual void OnVerticalGridLinesChanged()
		{
			FireEvent(EventVerticalGridLinesChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Handler attached to a mutable vertical stroke; mirrors HGridLinesHasChanged.
		/// </summary>
		private void VGridLinesHasChanged(object source, StyleChangeEventArgs args)
		{
			OnVerticalGridLinesChanged();
			OnGraphicChanged(GraphicChange.AppearanceMask);
		}

		/// <include file='Graphic/doc.xml' path='doc/property[@name="GridPanel/Rows"]/*' />
		/// <overloads>
		/// Gets the collection of GridElement that define the rows of cells for the grid panel. 
		/// </overloads>
		[LocalizedCategory("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("GridPanel_RowsDescription")]
		public System.Collections.ObjectModel.Collection<GridElement> Rows
		{
			get
			{
				return _rows;
			}
		}

		/// <summary>
		/// Designer hook: the rows are serialized only when at least one row is defined.
		/// </summary>
		private bool ShouldSerializeRows()
		{
			return _rows.Count != 0;
		}

		/// <summary>
		/// Designer reset hook; clearing the collection goes through GridElementCollection, which
		/// owns any side effects.
		/// </summary>
		private void ResetRows()
		{
			Rows.Clear();
		}

		/// <include file='Graphic/doc.xml' path='doc/method[@name="GridPanel_GetRow"]/*' />
		[DefaultValue(-1)]
		[DisplayName("Row")]
		[StyleProperty(true)]
		[LocalizedCategory("Layout")]
		[LocalizedDescription("GridPanel_RowDescription")]
		public int GetRow(GraphicObject obj)
		{
			// Acts as an attached-property getter: the value lives on the child, not on the panel.
			if(obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			// A child with no stored row reports -1, which the layout treats as being outside
			// every cell.
			int row = (obj.Properties.Contains(_gridPanelRowProperty))
				? (int)obj.Properties[_gridPanelRowProperty]
				: -1;
			
			return row;
		}

		/// <include file='Graphic/doc.xml' path='doc/method[@name="GridPanel_SetRow"]/*' />
		public void SetRow(GraphicObject obj, int row)
		{
			if(obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			int oldvalue = GetRow(obj);

			// The value is stored even when obj is not a child of a GridPanel, so it takes effect
			// once obj is added to one.
			obj.Properties[GridPanel._gridPanelRowProperty] = row;

			// The notification goes to obj's own parent, which may be a different GridPanel from
			// the one this method was called on.
			if (obj.Parent is GridPanel)
				(((GridPanel)obj.Parent)).OnRowChanged(obj, row, oldvalue);
		}

		/// <summary>
		/// Reacts to a row change on one of this panel's children by re-placing it or, for
		/// auto-sized rows, relaying out the whole panel.
		/// </summary>
		protected virtual void OnRowChanged(
			GraphicObject obj, int newvalue, int oldvalue)
		{
			// The child is told of the change before the early exits, so its listeners hear of it
			// even when no layout follows.
			obj.OnGraphicChanged("GridPanel.Row");

			if (obj.IsCollapsed)
				return;

			if (IsLayoutSuspended || IsInitializing)
				return;

			// Row sizes are invalidated if either the old or the new row is auto-sized; for
			// example, leaving auto row 0 for fixed row 2 can shrink row 0, so its size must be
			// recomputed.
			ObjectCellChanged(obj, false, AutoSizedRow(newvalue) || AutoSizedRow(oldvalue));

			// Force repaint of grid lines
			if (HorizontalGridLines != null || VerticalGridLines != null)
				Invalidate();
		}

		/// <include file='Graphic/doc.xml' path='doc/method[@name="GridPanel_GetRowSpan"]/*' />
		[StyleProperty(true)]
		[DefaultValue(1)]
		[DisplayName("RowSpan")]
		[LocalizedCategory("Layout")]
		[LocalizedDescription("GridPanel_RowSpanDescription")]
		public int GetRowSpan(GraphicObject obj)
		{
			if(obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			// An unset span defaults to 1, one cell.
			int span = (obj.Properties.Contains(_gridPanelRowSpanProperty))
				? (int)obj.Properties[_gridPanelRowSpanProperty]
				: 1;
			
			return span;
		}

		/// <include file='Graphic/doc.xml' path='doc/method[@name="GridPanel_SetRowSpan"]/*' />
		public void SetRowSpan(GraphicObject obj, int span)
		{
			if(obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			// Any span below 1 throws; 1 itself is accepted.
			if (span < 1)
				throw new ArgumentOutOfRangeException(
					"span", "span must be greater than 1");

			int oldvalue = GetRowSpan(obj);

			obj.Properties[GridPanel._gridPanelRowSpanProperty] = span;

			if (obj.Parent is GridPanel)
				(((GridPanel)obj.Parent)).OnRowSpanChanged(obj, span, oldvalue);
		}

		/// <summary>
		/// A span change only re-places the child; unlike a row change it does not invalidate row
		/// sizes.
		/// </summary>
		protected virtual void OnRowSpanChanged(
			GraphicObject obj, int newvalue, int oldvalue)
		{
			obj.OnGraphicChanged("GridPanel.RowSpan");

			if (obj.IsCollapsed)
				return;

			if (IsLayoutSuspended || IsInitializing)
				return;

			// PlaceObject clears the old cache entries and records the new span before moving the
			// child.
			PlaceObject(obj);

			// Force repaint of intersecting grid lines
			if (HorizontalGridLines != null || VerticalGridLines != null)
				Invalidate();
		}

		/// <include file='Graphic/doc.xml' path='doc/property[@name="GridPanel/Columns"]/*' />
		/// <overloads>
		/// Gets collection of GridElement objects that defines the columns of cells for the grid panel.
		/// </overloads>
		[LocalizedCategory("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("GridPanel_ColumnsDescription")]
		public System.Collections.ObjectModel.Collection<GridElement> Columns
		{
			get
			{
				return _columns;
			}
		}

		/// <summary>
		/// Designer hook: the columns are serialized only when at least one column is defined.
		/// </summary>
		private bool ShouldSerializeColumns()
		{
			return _columns.Count != 0;
		}

		private void ResetColumns()
		{
			Columns.Clear();
		}

		/// <include file='Graphic/doc.xml' path='doc/method[@name="GridPanel_GetColumn"]/*' />
		[DefaultValue(-1)]
		[DisplayName("Column")]
		[StyleProperty(true)]
		[LocalizedCategory("Layout")]
		[LocalizedDescription("GridPanel_ColumnDescription")]
		public int GetColumn(GraphicObject obj)
		{
			if(obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			// A child with no stored column reports -1, meaning it is outside every cell.
			int column = (obj.Properties.Contains(_gridPanelColumnProperty))
				? (int)obj.Properties[_gridPanelColumnProperty]
				: -1;
			
			return column;
		}

		/// <include file='Graphic/doc.xml' path='doc/method[@name="GridPanel_SetColumn"]/*' />
		public void SetColumn(GraphicObject obj, int column)
		{
			if(obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			int oldvalue = GetColumn(obj);

			// As in SetRow, the value is stored on obj regardless of its current parent.
			obj.Properties[GridPanel._gridPanelColumnProperty] = column;

			if (obj.Parent is GridPanel)
				(((GridPanel)obj.Parent)).OnColumnChanged(obj, column, oldvalue);
		}

		/// <summary>
		/// Column counterpart of OnRowChanged: the first flag of ObjectCellChanged is set when the
		/// old or new column is auto-sized.
		/// </summary>
		protected virtual void OnColumnChanged(
			GraphicObject obj, int newvalue, int oldvalue)
		{
			obj.OnGraphicChanged("GridPanel.Column");

			if (obj.IsCollapsed)
				return;

			if (IsLayoutSuspended || IsInitializing)
				return;

			ObjectCellChanged(obj, AutoSizedColumn(newvalue) || AutoSizedColumn(oldvalue), false);

			// Force repaint of grid lines
			if (HorizontalGridLines != null || VerticalGridLines != null)
				Invalidate();
		}

		/// <include file='Graphic/doc.xml' path='doc/method[@name="GridPanel_GetColumnSpan"]/*' />
		[DefaultValue(1)]
		[StyleProperty(true)]
		[DisplayName("ColumnSpan")]
		[LocalizedCategory("Layout")]
		[LocalizedDescription("GridPanel_ColumnSpanDescription")]
		public int GetColumnSpan(GraphicObject obj)
		{
			if(obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			// An unset span defaults to 1.
			int span = (obj.Properties.Contains(_gridPanelColumnSpanProperty))
				? (int)obj.Properties[_gridPanelColumnSpanProperty]
				: 1;
			
			return span;
		}

		/// <include file='Graphic/doc.xml' path='doc/method[@name="GridPanel_SetColumnSpan"]/*' />
		public void SetColumnSpan(GraphicObject obj, int span)
		{
			if(obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			// Any span below 1 throws; 1 itself is accepted.
			if (span < 1)
				throw new ArgumentOutOfRangeException(
					"span", "span must be greater than 1");

			int oldvalue = GetColumnSpan(obj);

			obj.Properties[GridPanel._gridPanelColumnSpanProperty] = span;

			if (obj.Parent is GridPanel)
				(((GridPanel)obj.Parent)).OnColumnSpanChanged(obj, span, oldvalue);
		}

		/// <summary>
		/// Column-span counterpart of OnRowSpanChanged: re-places the child without invalidating
		/// column sizes.
		/// </summary>
		protected virtual void OnColumnSpanChanged(
			GraphicObject obj, int newvalue, int oldvalue)
		{
			obj.OnGraphicChanged("GridPanel.ColumnSpan");

			if (obj.IsCollapsed)
				return;

			if (IsLayoutSuspended || IsInitializing)
				return;

			PlaceObject(obj);

			// Force repaint of intersecting grid lines
			if (HorizontalGridLines != null || VerticalGridLines != null)
				Invalidate();
		}

		/* Private & internal methods */

		private bool AutoSizedColumn(int column)
		{
			// Indices of -1 or past the last column are not auto-sized; this also keeps the
			// indexer below in range.
			if (column == -1 || column >= _columns.Count)
				return false;

			return _columns[column].UnitType == GridUnitType.AutoSize;
		}

		private bool AutoSizedColumn(GraphicObject obj)
		{
			return AutoSizedColumn(GetColumn(obj));
		}

		private bool AutoSizedRow(int row)
		{
			// Indices of -1 or past the last row are not auto-sized; this also keeps the indexer
			// below in range.
			if (row == -1 || row >= _rows.Count)
				return false;

			return _rows[row].UnitType == GridUnitType.AutoSize;
		}

		private bool AutoSizedRow(GraphicObject obj)
		{
			return AutoSizedRow(GetRow(obj));
		}

		/// <summary>
		/// Chooses between a cheap and a full update. When no auto-sized row or column is affected,
		/// only this child is re-placed. Otherwise the affected sizes are invalidated, the child's
		/// cache entry is refreshed, and a full layout is requested, because other children in the
		/// same rows or columns may move.
		/// </summary>
		private void ObjectCellChanged(GraphicObject obj,
		                               bool invalidateColumns, bool invalidateRows)
		{
			if (invalidateColumns)
				_columns.InvalidateSizes();

			if (invalidateRows)
				_rows.InvalidateSizes();

			if (!invalidateColumns && !invalidateRows)
			{
				PlaceObject(obj);
			}
			else
			{
				UpdateLocation(obj);
				InvalidateLayout(true);
			}
		}

		/// <summary>
		/// Returns the auto size of one row or column: the largest margin-inflated auto size among
		/// the children starting in it. For example, inflated widths of 40 and 60 give 60; with no
		/// children it returns 0.
		/// </summary>
		internal float ComputeAutoSize(GridElement element)
		{
			if (element.Objects == null)
				return 0.0f;

			float autoSize = 0.0f;

			// A row element and a column element share this code; ownership decides whether widths
			// or heights are measured.
			bool isColumnELement = this._columns == element.Owner;

			foreach (GraphicObject obj in element.Objects)
			{
				if (obj.IsCollapsed)
					continue;

				// Stretched children take whatever size the cell gives them, so they do not
				// contribute to an auto-sized column or row.
				if (isColumnELement
				    && GetHorizontalAlignment(obj) == HorizontalAlignment.Stretch)
					continue;

				if ( ! isColumnELement
				    && GetVerticalAlignment(obj) == VerticalAlignment.Stretch)
					continue;

				Margins marg = GetWholeMargins(obj);

				Size2D size = obj.GetAutoSize();
				size = marg.Inflate(size);

				if (isColumnELement)
					autoSize = Math.Max(autoSize, size.Width);
				else
					autoSize = Math.Max(autoSize, size.Height);
			}

			return autoSize;
		}

		/// <summary>
		/// Called when the grid shape changes. Dropping both the cache and each child's recorded
		/// location makes the next UnRecordLocation a no-op, so indices recorded under the old
		/// shape are never used on the new one.
		/// </summary>
		private void InvalidateColumnRowCache()
		{
			_columnRowCache = null;
			foreach (GraphicObject child in this.Children)
				child.Properties.Remove(_previouslocationProperty);
		}

		/// <summary>
		/// With AutoSize on, a row or column change can change the panel's own bounds, so it is
		/// reported as a geometry change rather than an appearance change.
		/// </summary>
		internal void OnGridElementChanging()
		{
			if (this.AutoSize)
				OnGraphicChanging(GraphicChange.GeometryBounds);
			else
				OnGraphicChanging(GraphicChange.AppearanceMask);
		}

		/// <summary>
		/// A row or column was added, removed or changed: cell membership and sizes are both stale,
		/// so the cache is dropped and a full layout requested.
		/// </summary>
		internal void OnGridElementChanged()
		{
			InvalidateColumnRowCache();
			InvalidateLayout(true);
		}

		/* Patterns support */

		public override void BeginInit()
		{
			// Layout stays suspended for the whole initialization so attached values can be set in
			// any order without intermediate placement.
			base.BeginInit();
			SuspendLayout();
		}

		public override void EndInit()
		{
			base.EndInit();

			// The cache is built only now, once every child's row, column and spans have been
			// assigned.
			foreach (GraphicObject obj in this.Objects)
				RecordLocation(obj);

			_columns.InvalidateSizes();
			_rows.InvalidateSizes();

			// Resumes the layout suspended in BeginInit; the sizes were invalidated just above so
			// they are recomputed from the final children.
			ResumeLayout(true/*resetSize*/);
		}

		public void SetObjectAt(GraphicObject obj, int row, int column)
		{
			SetRow(obj, row);
			SetColumn(obj, column);
		}

		/// <summary>
		/// Sets all four attached values in turn; each setter notifies the parent separately, so
		/// one call may re-place the child more than once.
		/// </summary>
		public void SetObjectAt(GraphicObject obj,
		                        int row, int column, int rowSpan, int columnSpan)
		{
			SetRow(obj, row);
			SetColumn(obj, column);
			SetRowSpan(obj, rowSpan);
			SetColumnSpan(obj, columnSpan);
		}

		/* Children support */

		internal protected override void OnChildrenRemoved(IEnumerable<GraphicObject> children)
		{
			// Children leave the cell cache before the base removal runs, while their recorded
			// locations are still available.
			foreach (GraphicObject child in children)
				UnRecordLocation(child);

			// Removing a child may shrink auto-sized rows or columns.
			_columns.InvalidateSizes();
			_rows.InvalidateSizes();

			base.OnChildrenRemoved(children);
		}

		internal protected override void OnChildrenAdded(IEnumerable<GraphicObject> children)
		{
			// New children enter the cell cache using their attached values; children outside the
			// grid are simply not recorded.
			foreach (GraphicObject child in children)
				RecordLocation(child);

			_columns.InvalidateSizes();
			_rows.InvalidateSizes();

			base.OnChildrenAdded(children);
		}

		protected override void OnChildBoundsChanged(GraphicChangeEventArgs args)
		{
			// During suspended layout or initialization bounds changes are ignored; EndInit or
			// ResumeLayout rebuilds the layout afterwards.
			if (IsLayoutSuspended || IsInitializing)
				return;

			// A child resizing itself only matters to the sizes of the auto-sized row or column it
			// starts in; otherwise it is just re-placed.
			ObjectCellChanged(args.Source, this.AutoSizedColumn(args.Source),
			                  this.AutoSizedRow(args.Source));
		}

		internal protected override void OnChildZOrderChanged(GraphicObject child)
		{
			if (child.IsVisible)
				child.Invalidate ();
			base.OnChildZOrderChanged(child);
		}

		/* Layout */

		protected override Size2D GetPreferredSizeCore(Size2D proposedSize)
		{
			// A zero proposed width or height means the grid's own fixed row or column total is
			// used; border margins are then added around it.
			proposedSize = CheckProposedSize(proposedSize);

			Size2D preferredSize = proposedSize;
			if (proposedSize.Width == 0)
				preferredSize.Width = _columns.FixedSize;
			if (proposedSize.Height == 0)
				preferredSize.Height = _rows.FixedSize;

			preferredSize = this.BorderMargins.Inflate(preferredSize);

			return CheckPreferredSize(preferredSize);
		}

		/// <summary>
		/// The panel has its own preferred height only when AutoSize is on and the rows do not all
		/// stretch: no rows at all counts as true, and any row that is not Elastic also gives true.
		/// </summary>
		public override bool HasPreferredHeight
		{
			get
			{
				if (!this.AutoSize)
					return false;

				if (_rows.Count == 0)
					return true;

				foreach (GridElement element in _rows)
				{
					if (element.UnitType != GridUnitType.Elastic)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Column counterpart of HasPreferredHeight: false only when AutoSize is off or every
		/// column is Elastic.
		/// </summary>
		public override bool HasPreferredWidth
		{
			get
			{
				if (!this.AutoSize)
					return false;

				if (_columns.Count == 0)
					return true;

				foreach (GridElement element in _columns)
				{
					if (element.UnitType != GridUnitType.Elastic)
						return true;
				}
				return false;
			}
		}

		public override bool CanResizeChild(
			GraphicObject obj, Orientation orientation)
		{
			if (!base.CanResizeChild(obj, orientation))
				return false;

			int column = GetColumn(obj);
			int row = GetRow(obj);

			// If in 'invisible' cell
			if (column == -1 || row == -1)
			{
				// Outside the grid, a child may be resized in a direction only if it has no
				// preferred size of its own there. Any orientation other than Horizontal is
				// handled as vertical.
				if (orientation != Orientation.Horizontal)
				{
					return !obj.HasPreferredHeight;
				}
				else
				{
					return !obj.HasPreferredWidth;
				}
			}

			// Check if there is a rotation, the objet can't be resized
			bool isNotRotated =
				GeometryUtil.IsNotARotation(obj.Transform);

			if (!isNotRotated)
				return false;

			// Inside a cell, stretching or a preferred size fixes the child's size in that
			// direction, so interactive resizing is refused there.
			bool stretchedHor =
				GetHorizontalAlignment(obj) == HorizontalAlignment.Stretch;
			bool stretchedVer =
				GetVerticalAlignment(obj) == VerticalAlignment.Stretch;

			if (((stretchedVer || obj.HasPreferredHeight)
			     && orientation == Orientation.Vertical) ||
				((stretchedHor || obj.HasPreferredWidth)
				&& orientation == Orientation.Horizontal))
			{
				return false;
			}

			return true;
		}

		public override bool CanMoveChild(
			GraphicObject obj)
		{
			if (!base.CanMoveChild(obj))
				return false;

			// Moveable only in an 'invisible' cell
			int column = GetColumn(obj);
			int row = GetRow(obj);
			// Children inside a cell are placed by the layout, so only children with row or column
			// -1 can be moved.
			return (column == -1 || row == -1);
		}

		public override bool CanRotateChild(
			GraphicObject obj)
		{
			if (!base.CanRotateChild(obj))
				return false;

			int column = GetColumn(obj);
			int row = GetRow(obj);

			// Always rotatable in an 'invisible' cell
			if (column == -1 || row == -1)
				return true;

			bool stretchedHor = GetHorizontalAlignment(obj) == HorizontalAlignment.Stretch;
			bool stretchedVer = GetVerticalAlignment(obj) == VerticalAlignment.Stretch;

			// A stretched child fills its cell exactly, so rotating it would break that fit; it
			// may be rotated only if stretched in neither direction.
			return !stretchedHor && !stretchedVer;
		}

		/* Public layout services */

		/// <include file='Graphic/doc.xml' path='doc/method[@name="GridPanel_GetCellBounds"]/*' />
		/// <overloads>
		/// Gets the bounds of the specified cell.
		/// </overloads>
		public Rectangle2D GetCellBounds(int column, int row)
		{
			return GetCellBounds(column, row, 1, 1);
		}

		/// <include file='Graphic/doc.xml' path='doc/method[@name="GridPanel_GetCellBounds"]/*' />
		/// <overloads>
		/// Gets the bounds of the cell or cells that start at the specified column and row and extend only for the specified span in each direction.
		/// </overloads>
		public Rectangle2D GetCellBounds(
			int column, int row, int columnSpan, int rowSpan)
		{
			// Force value checking.
			GridElement columnelement = _columns[column];
			// Indexing throws for a column or row outside the collection, before any location is
			// computed.
			GridElement rowelement = _rows[row];

			float x, width;
			// GetLocation returns the start and total extent of the span; the two calls give x and
			// width, then y and height.
			_columns.GetLocation(column, columnSpan, out x, out width);
			float y, height;
			_rows.GetLocation(row, rowSpan, out y, out height);

			Rectangle2D bounds = new Rectangle2D(x, y, width, height);
			return bounds;
		}

		/* Layout services */

		private void CheckCellsBounds()
		{
			// Rows and columns share out the client rectangle, so it must be current before any
			// child is placed.
			Rectangle2D client = ClientRectangle;

			_rows.ComputeSizes(client.Y, client.Height);
			_columns.ComputeSizes(client.X, client.Width);
		}

		protected override void DoLayout(Rectangle2D rect)
		{
			// Sizes are computed once here, and every child is then placed against them.
			CheckCellsBounds();

			foreach (GraphicObject obj in Objects)
				PlaceObject(obj);
		}

		/// <include file='Graphic/doc.xml' path='doc/method[@name="GridPanel_GetObjectsAt"]/*' />
		/// <overloads>
		/// Gets an array of objects at the specified cell.
		/// </overloads>
		public GraphicObject[] GetObjectsAtCell(int column, int row)
		{
			// Both indices must name an existing cell, so -1 is rejected here even though it is a
			// valid attached value.
			if (column < 0 || column >= _columns.Count)
				throw new ArgumentOutOfRangeException("column");
			if (row < 0 || row >= _rows.Count)
				throw new ArgumentOutOfRangeException("row");

			// The result is a copy, so callers cannot alter the cache. A null set, or no cache
			// yet, gives an empty array.
			ICollection col = InternalGetObjectsAt(column, row);
			if (col == null)
				return new GraphicObject[0];
			
			GraphicObject[] objects = new GraphicObject[col.Count];
			col.CopyTo(objects, 0);

			return objects;
		}

		/// <include file='Graphic/doc.xml' path='doc/method[@name="GridPanel_GetObjectsAt"]/*' />
		/// <overloads>
		/// Gets an array of objects at the specified row.
		/// </overloads>
		public GraphicObject[] GetObjectsAtRow(int row)
		{
			if (row < 0 || row >= _rows.Count)
				throw new ArgumentOutOfRangeException("row");

			// Each element lists only the children whose starting row is this one, so children
			// reaching this row from a span that starts above are not returned.
			ICollection col = _rows[row].Objects;
			if (col == null)
				return new GraphicObject[0];
			
			GraphicObject[] objects = new GraphicObject[col.Count];
			col.CopyTo(objects, 0);

			return objects;
		}

		/// <include file='Graphic/doc.xml' path='doc/method[@name="GridPanel_GetObjectsAt"]/*' />
		/// <overloads>
		/// Gets an array of objects at the specified column.
		/// </overloads>
		public GraphicObject[] GetObjectsAtColumn(int column)
		{
			if (column < 0 || column >= _columns.Count)
				throw new ArgumentOutOfRangeException("column");

			// As with rows, only children whose starting column is this one are returned.
			ICollection col = _columns[column].Objects;
			if (col == null)
				return new GraphicObject[0];
			
			GraphicObject[] objects = new GraphicObject[col.Count];
			col.CopyTo(objects, 0);

			return objects;
		}

		/// <summary>
		/// Returns the set of children covering the cell, or null when the cache has not been built
		/// or the cell is empty.
		/// </summary>
		private ICollection InternalGetObjectsAt(
			int column, int row)
		{
			return (_columnRowCache != null)
				? _columnRowCache[column, row]
				: null;
		}

		/// <summary>
		/// Moves a child's cache entries to match its current attached values.
		/// </summary>
		private void UpdateLocation(GraphicObject obj)			
		{
			UnRecordLocation(obj);
			RecordLocation(obj);
		}

		private void UnRecordLocation(GraphicObject obj)
		{
			// Nothing can have been recorded while the cache is absent or the grid has no rows or
			// columns.
			if ((_columnRowCache == null)
				|| (_columns.Count == 0)
				|| (_rows.Count == 0))
				return;

			// A child that was never recorded, or whose record was cleared, has no stored location
			// and is left alone.
			object lastbounds = obj.Properties[_previouslocationProperty];
			if (lastbounds == null) return;
			Rectangle rect = (Rectangle)lastbounds;

			UnRecordLocation(obj, rect.X, rect.Y, rect.Width, rect.Height);
		}

		private void UnRecordLocation(
			GraphicObject obj, int column, int row, int columnSpan, int rowSpan)
		{
			if (_columnRowCache == null) return;

			// The stored location is removed first, so a second call for the same child returns
			// early.
			obj.Properties.Remove (_previouslocationProperty);

			_columns[column].RemoveObject(obj);
			_rows[row].RemoveObject(obj);

			for ( int x = column; x < column + columnSpan; x++)
			{
				for ( int y = row; y < row + rowSpan; y++)
				{
					HashSet set = _columnRowCache[x, y];
					if (set != null)
					{
						set.Remove(obj);
						// Empty cells go back to null, so InternalGetObjectsAt reports them as
						// empty.
						if (set.Count == 0)
							_columnRowCache[x, y] = null;
					}
				}
			}
		}

		/// <summary>
		/// Records a child from its attached values. Children with row or column -1, or beyond the
		/// last one, stay out of the cache.
		/// </summary>
		private void RecordLocation(GraphicObject obj)
		{
			int column = GetColumn(obj);
			if (column == -1 || column >= _columns.Count)
				return;

			int row = GetRow(obj);
			if (row == -1 || row >= _rows.Count)
				return;

			int columnSpan = GetColumnSpan(obj);
			// Spans are clamped to the grid edge. With 4 columns, column 1 and span 5, 1 + 5 >= 4
			// gives span 4 - 1 = 3; span 2 stays 2, since 1 + 2 < 4.
			if (columnSpan < 0 || column + columnSpan >= _columns.Count)
				columnSpan = _columns.Count - column;

			int rowSpan = GetRowSpan(obj);
			if (rowSpan < 0 || row + rowSpan >= _rows.Count)
				rowSpan = _rows.Count - row;

			RecordLocation(obj, column, row, columnSpan, rowSpan);
		}

		private void RecordLocation(
			GraphicObject obj, int column, int row, int columnSpan, int rowSpan)
		{
			// The cache is created lazily and sized to the grid's shape at this moment.
			if (_columnRowCache == null)
				_columnRowCache = new HashSet[_columns.Count, _rows.Count];

			// The exact range used is stored so that UnRecordLocation later clears the same cells,
			// even if the attached values have changed since.
			obj.Properties[
				GridPanel._previouslocationProperty] =
					new Rectangle(column, row, columnSpan, rowSpan);

			// Only the starting row and column elements list the child; these lists feed
			// ComputeAutoSize and GetObjectsAtRow and GetObjectsAtColumn.
			_columns[column].AddObject(obj);
			_rows[row].AddObject(obj);

			// The Math.Min bounds keep the loops inside the array even if a span passed in reaches
			// past the grid.
			for ( int x = column;
			      x < Math.Min(column + columnSpan, _columns.Count);
			      x++)
			{
				for ( int y = row;
				      y < Math.Min(row + rowSpan, _rows.Count);
				      y++)
				{
					HashSet set = _columnRowCache[x, y];
					if (set == null)
					{
						set = new HashSet();
						_columnRowCache[x, y] = set;
					}
					set.Add(obj);
				}
			}
		}

		/// <summary>
		/// Re-places one child. Its old cache entry is always removed first; collapsed children and
		/// children outside the grid are left out of the cache.
		/// </summary>
		private void PlaceObject(GraphicObject obj)
		{
			UnRecordLocation(obj);

			if (obj.IsCollapsed)
				return;

			int column = GetColumn(obj);
			int row = GetRow(obj);
			if (column == -1
				|| row == -1
				|| column >= _columns.Count
				|| row >= _rows.Count)
			{
				// A child outside every cell keeps its position and only takes its preferred size.
				obj.ResizeToPreferredSize();
				return;
			}

			int columnSpan = GetColumnSpan(obj);
			if (columnSpan < 0 || column + columnSpan >= _columns.Count)
				columnSpan = _columns.Count - column;

			int rowSpan = GetRowSpan(obj);
			if (rowSpan < 0 || row + rowSpan >= _rows.Count)
				rowSpan = _rows.Count - row;

			PlaceObject(obj, column, row, columnSpan, rowSpan);
		}

		/// <summary>
		/// Records the child's cells, then computes the child's bounds from its auto size plus
		/// margins, aligned within the union of those cells.
		/// </summary>
		private void PlaceObject(
			GraphicObject obj, int column, int row, int columnSpan, int rowSpan)
		{
			// Record where this obj is
			RecordLocation(obj, column, row, columnSpan, rowSpan);

			// Compute obj bounds
			Rectangle2D cellbounds = GetCellBounds(
				column, row, columnSpan, rowSpan);

			HorizontalAlignment halign = GetHorizontalAlignment(obj);
			VerticalAlignment valign = GetVerticalAlignment(obj);

			// The starting rectangle keeps the current location and uses the auto size; each
			// alignment branch below then replaces X and Y.
			Rectangle2D bounds = new Rectangle2D(obj.Location, obj.GetAutoSize());

			Margins marg = GetWholeMargins(obj);
			bounds = marg.Inflate(bounds);

			switch (halign)
			{
				case HorizontalAlignment.Left:
					bounds.X = cellbounds.X;
					break;
				case HorizontalAlignment.Right:
					bounds.X = cellbounds.Right - bounds.Width;
					break;
				case HorizontalAlignment.Center:
					// Centering example: a cell at X = 10 with width 100 and bounds of width 40
					// gives X = 10 + (100 - 40) / 2 = 40.
					bounds.X = cellbounds.X + (cellbounds.Width - bounds.Width) / 2;
					break;
				// Every other value, including Stretch, fills the cell's full width.
				default:
					bounds.X = cellbounds.X;
					bounds.Width = cellbounds.Width;
					break;
			}

			switch (valign)
			{
				case VerticalAlignment.Top:
					bounds.Y = cellbounds.Y;
					break;
				case VerticalAlignment.Bottom:
					bounds.Y = cellbounds.Bottom - bounds.Height;
					break;
				case VerticalAlignment.Center:
					bounds.Y = cellbounds.Y + (cellbounds.Height - bounds.Height) / 2;
					break;
				// Every other value, including Stretch, fills the cell's full height.
				default:
					bounds.Y = cellbounds.Y;
					bounds.Height = cellbounds.Height;
					break;
			}

			// Put obj at its place
			SetChildBounds(obj, bounds);
		}

		/* Styles, measure and arrange support  */

		protected override void OnHorizontalAlignmentChanged(
			GraphicObject obj, HorizontalAlignment newvalue, HorizontalAlignment oldvalue)
		{
			// Alignment changes only affect row or column sizes when the child starts in an
			// auto-sized row or column, because stretched children are skipped by ComputeAutoSize.
			base.OnHorizontalAlignmentChanged(obj, newvalue, oldvalue);

			if (IsLayoutSuspended || IsInitializing)
				return;

			ObjectCellChanged(obj, AutoSizedColumn(obj), AutoSizedRow(obj));
		}

		protected override void OnVerticalAlignmentChanged(
			GraphicObject obj, VerticalAlignment newvalue, VerticalAlignment oldvalue)
		{
			base.OnVerticalAlignmentChanged(obj, newvalue, oldvalue);

			if (IsLayoutSuspended || IsInitializing)
				return;

			ObjectCellChanged(obj, AutoSizedColumn(obj), AutoSizedRow(obj));
		}

		/// <summary>
		/// Margins enter both placement and auto size, so they follow the same update path as
		/// alignment.
		/// </summary>
		protected override void OnMarginsChanged(
			GraphicObject obj, Margins newvalue, Margins oldvalue)
		{
			base.OnMarginsChanged(obj, newvalue, oldvalue);

			if (IsLayoutSuspended || IsInitializing)
				return;

			ObjectCellChanged(obj, AutoSizedColumn(obj), AutoSizedRow(obj));
		}

		protected override void OnItemsMarginsChanged(
			Margins newvalue, Margins oldvalue)
		{
			// Margins shared by all items change every auto size, so row and column sizes are
			// invalidated.
			base.OnItemsMarginsChanged(newvalue, oldvalue);

			_columns.InvalidateSizes();
			_rows.InvalidateSizes();
		}

		/* Paint support */

		private void PaintGrid(DrawingContext context,
		                       int column, int row, Pen horPen, Pen verPen)
		{
			Rectangle2D rect = GetCellBounds(column, row);
			// Cell bounds are in child coordinates; they are mapped through ChildTransform before
			// drawing.
			rect = ChildTransform.TransformRectangle(rect);

			ICollection objs = InternalGetObjectsAt(column, row);
			// cstart, rstart, cend and rend grow to the union of the spans of all children
			// covering this cell.
			int cstart = column;
			int rstart = row;
			int cend = column;
			int rend = row;

			if (objs != null)
			{
				foreach (GraphicObject obj in objs)
				{
					int ocolumn = GetColumn(obj);
					int orow = GetRow(obj);
					int ocolumnSpan = GetColumnSpan(obj);
					int orowSpan = GetRowSpan(obj);

					// Spans get the same grid-edge clamp as in RecordLocation so the union matches
					// the recorded cells.
					if (ocolumnSpan < 0 || ocolumn + ocolumnSpan >= _columns.Count)
						ocolumnSpan = _columns.Count - ocolumn;

					if (orowSpan < 0 || orow + orowSpan >= _rows.Count)
						orowSpan = _rows.Count - orow;

					cstart = Math.Min(cstart, ocolumn);
					rstart = Math.Min(rstart, orow);

					cend = Math.Max(cend, ocolumn + ocolumnSpan - 1);
					rend = Math.Max(rend, orow + orowSpan - 1);
				}
			}

			// Example: a child at column 1 with span 2 gives cend = 2, so no line is drawn right
			// of column 1 but one is drawn right of column 2. The last column gets no line, since
			// the panel's own edge is there.
			if (verPen != null && column != _columns.Count - 1 && column == cend)
			{
				context.Graphics.DrawLine(verPen,
				                          rect.Right, rect.Top, rect.Right, rect.Bottom);
			}

			// The bottom line follows the same rule with rend, and is never drawn below the last
			// row.
			if (horPen != null && row != _rows.Count - 1 && row == rend)
			{
				context.Graphics.DrawLine(horPen,
				                          rect.Left, rect.Bottom, rect.Right, rect.Bottom);
			}
		}

		/// <summary>
		/// Draws grid lines for every cell, clipped to the panel's Path; nothing is drawn when
		/// either collection is empty or neither stroke is set.
		/// </summary>
		protected virtual void PaintGridLines(DrawingContext context)
		{
			if (_columns.Count == 0 || _rows.Count == 0)
				return;

			// Pens are created for this paint only and disposed in the finally block.
			Pen hpen = (HorizontalGridLines != null)
				? HorizontalGridLines.GetPen(this.Rectangle, context.Transform)
				: null;
			Pen vpen = (VerticalGridLines != null)
				? VerticalGridLines.GetPen(this.Rectangle, context.Transform)
				: null;

			if (hpen == null && vpen == null)
				return;

			if (Path == null) return;
			context.PushClip(Path);
			try
			{
				for (int column = 0; column < _columns.Count; column++)
				{
					for (int row = 0; row < _rows.Count; row++)
					{
						PaintGrid(context, column, row, hpen, vpen);
					}
				}
			}
			finally
			{
				context.PopClip();

				if (hpen != null)
					hpen.Dispose();

				if (vpen != null)
					vpen.Dispose();
			}
		}

		protected override void PaintChild(GraphicObject obj, DrawingContext context)
		{
			// The local flag later records whether a clip was pushed, so the finally block pops
			// only when it was.
			bool clip = this.ClipCells;

			if (!clip)
			{
				base.PaintChild(obj, context); 
				return;
			}

			int column = GetColumn(obj);
			// Children outside the grid are painted unclipped even when ClipCells is on.
			if (column == -1 || column >= _columns.Count)
				clip = false;
			else
			{
				int row = GetRow(obj);
				if (row == -1 || row >= _rows.Count)
					clip = false;
				else
				{
					// Spans get the same grid-edge clamp as the layout, so the clip matches the
					// cells the child occupies.
					int rowSpan = GetRowSpan(obj);
					if (rowSpan < 0 || row + rowSpan >= _rows.Count)
						rowSpan = _rows.Count - row;
					int columnSpan = GetColumnSpan(obj);
					if (columnSpan < 0 || column + columnSpan >= _columns.Count)
						columnSpan = _columns.Count - column;

					Rectangle2D bounds =
						GetCellBounds(column, row, columnSpan, rowSpan);
					context.PushClip(bounds);
				}
			}

			try
			{
				base.PaintChild(obj, context); 
			}
			finally
			{
				if (clip)
					context.PopClip();
			}
		}

		protected override void PaintCore(DrawingContext context)
		{
			// The layout is brought up to date before painting, so children, cells and grid lines
			// are drawn against the same sizes.
			CheckLayout();

			base.PaintCore (context);

			// Grid lines are painted after the base paint, so they are drawn over whatever the
			// base draws.
			PaintGridLines(context);
		}
	}
}
