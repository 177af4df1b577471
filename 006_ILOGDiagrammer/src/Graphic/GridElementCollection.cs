/*
 * Holds the elements of a GridPanel and lays them out along one axis. Inserting, removing,
 * replacing or clearing sets or resets each element's owner and wraps the change in changing and
 * changed notifications to the panel; element Size and UnitType edits arrive through the same
 * path. The changed side drops the cached totals of fixed and elastic sizes, which are rebuilt
 * lazily. ComputeSizes must run before GetLocation, which only reads positions stored by it.
 */
using System;
using System.ComponentModel.Design;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Design;

namespace ILOG.Diagrammer.Graphic
{
    internal class GridElementCollection : Collection<GridElement>
    {
        #region Creation

        private GridPanel _grid;

        internal GridElementCollection(GridPanel grid, int count)
        {
            _grid = grid;
            for (int i = 0; i < count; i++)
            {
                Add(new GridElement());
            }
        }

        internal GridPanel GridPanel
        {
            get { return _grid; }
        }
        #endregion

        #region Standard Collection<GridElement> overriden Methods

        protected override void ClearItems()
        {
            OnGridElementCollectionChanging();
            foreach (GridElement element in this)
            {
                element.SetGrid(null);
            }
            base.ClearItems();
            OnGridElementCollectionChanged();
        }

        protected override void InsertItem(int index, GridElement item)
        {
            OnGridElementCollectionChanging();
            item.SetGrid(this);
            base.InsertItem(index, item);
            OnGridElementCollectionChanged();
        }

        protected override void RemoveItem(int index)
        {
            OnGridElementCollectionChanging();
            this[index].SetGrid(null);
            base.RemoveItem(index);
            OnGridElementCollectionChanged();
        }

        protected override void SetItem(int index, GridElement item)
        {
            // Replacing an element with an equal one returns here, before any notification or
            // owner change.
            if (object.Equals(item, this[index]))
            {
                return;
            }
            OnGridElementCollectionChanging();
            this[index].SetGrid(null);
            item.SetGrid(this);
            base.SetItem(index, item);
            OnGridElementCollectionChanged();
        }

        #endregion

        #region Private fields and methods

        /// <summary>
        /// -1 marks the totals as stale; only _elasticSize is tested, so resetting it alone forces
        /// both to be recomputed.
        /// </summary>
        private float _elasticSize = -1;
        private float _fixedSize = -1;

        internal void InvalidateSizes()
        {
            _elasticSize = -1;
        }

        internal void OnGridElementChanging()
        {
            OnGridElementCollectionChanging();
        }

        internal void OnGridElementChanged()
        {
            OnGridElementCollectionChanged();
        }

        private void OnGridElementCollectionChanging()
        {
            if (_grid != null)
            {
                _grid.OnGridElementChanging();
            }
        }

        private void OnGridElementCollectionChanged()
        {
            InvalidateSizes();
            if (_grid != null)
            {
                _grid.OnGridElementChanged();
            }
        }

        internal float FixedSize
        {
            get
            {
                ComputeFixedAndElasticSizes();
                return _fixedSize;
            }
        }

        private void ComputeFixedAndElasticSizes()
        {
            // AutoSize elements ask the panel for their size and store it through InternalSize,
            // which skips the Size setter so no change notification fires while computing.
            if (_elasticSize == -1)
            {
                _fixedSize = 0;
                _elasticSize = 0;
                float autoSize;
                foreach (GridElement element in this)
                {
                    switch (element.UnitType)
                    {
                        case GridUnitType.AutoSize:
                            autoSize = _grid.ComputeAutoSize(element);
                            element.InternalSize = autoSize;
                            _fixedSize += autoSize;
                            break;
                        case GridUnitType.Pixel:
                            _fixedSize += element.Size;
                            break;
                        default:
                            _elasticSize += element.Size;
                            break;
                    }
                }
            }
        }

        internal void ComputeSizes(float position, float size)
        {
            ComputeFixedAndElasticSizes();
            // Elastic elements share whatever the fixed elements leave, never less than zero.
            // Example: size 500, fixed total 200, elastic sizes 100 and 300 give elastic 300, so
            // the elements get 75 and 225.
            float elastic = Math.Max(0, size - _fixedSize);
            float realSize;
            foreach (GridElement element in this)
            {
                realSize = element.Size;
                // Pixel and auto-size elements keep their Size; elastic ones are scaled by their
                // share of the elastic total.
                if (element.UnitType == GridUnitType.Elastic && _elasticSize != 0)
                {
                    // If all elastic sizes are zero, _elasticSize is zero and this division is
                    // skipped.
                    realSize = realSize / _elasticSize * elastic;
                }
                element.SetLocation(position, realSize);
                position += realSize;
            }
        }

        /// <summary>
        /// For a span, the size runs from the first element's start to the last spanned element's
        /// end. Example: index 1, span 3, element 1 at 10, element 3 at 90 with size 40 gives
        /// position 10 and size 40 + 90 - 10 = 120. Indexes past the end make the indexer throw.
        /// </summary>
        internal void GetLocation(int index, int span, out float position, out float size)
        {
            GridElement element = this[index];
            element.GetLocation(out position, out size);
            if (span > 1)
            {
                index += span - 1;
                float position2;
                element = this[index];
                element.GetLocation(out position2, out size);
                size += position2 - position;
            }
        }
        #endregion
    }
}
