/*
 * Carries the state of one filter pass over one graphic object: the object's geometry bounds, the
 * filter bounds, each effect's user-space bounds and region of interest, and the bitmaps each
 * effect produces. Effects are addressed by their Index into arrays sized to the filter's effect
 * count at construction, while the source graphic and source alpha get slots of their own. Setting
 * FilterBounds recomputes all effect bounds; SetRegionOfInterest then walks the input graph
 * backwards from an effect, widening each input's region. StoreResult and GetResult cache bitmaps
 * during rendering, and Clean disposes them afterwards.
 */
namespace ILOG.Diagrammer
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using ILOG.Diagrammer.Filters;

    internal class FilterPaintContext
    {
        private Filter _filter;
        private GraphicObject _obj;
        private Rectangle2D _objectGeometryBounds;
        private Rectangle2D _bounds;
        private Rectangle2D _regionOfInterest;
        private Dictionary<FilterEffect, Bitmap> _resultsMap;
        /// <summary>
        /// Starts as an identity matrix and is reset to a new one when null is assigned, so
        /// ToFilterUnits never sees a null matrix.
        /// </summary>
        private Matrix _transform = new Matrix();
        private Bitmap _sourceGraphicCache;
        private Bitmap _sourceAlphaCache;
        /// <summary>
        /// Both arrays are indexed by FilterEffect.Index, so they assume the filter keeps the
        /// effect count it had when this context was built.
        /// </summary>
        private Rectangle2D[] _userSpaceBounds;
        private Object[] _regionsOfInterest;
        private SmoothingMode _smoothingMode;
        /// <summary>
        /// Held as object so that null can mean no region has been recorded yet, letting AddROI
        /// start with the first region instead of a union.
        /// </summary>
        private object _sourceGraphicROI;
        /// <summary>
        /// Set when the cached source graphic was stored by an FeSourceAlpha that does not extract
        /// alpha, marking it as still in device sRGB colour.
        /// </summary>
        private bool sourceGraphicCacheIsSGRB;

        public FilterPaintContext(Filter filter, GraphicObject obj)
        {
            _filter = filter;
            _obj = obj;
            // The object's bounds are captured once here; later changes to the object are not seen
            // by this context.
            _objectGeometryBounds = obj.GetBoundsForFilter();
            _userSpaceBounds = new Rectangle2D[filter.Effects.Count];
            _regionsOfInterest = new Object[filter.Effects.Count];
            _resultsMap = new Dictionary<FilterEffect, Bitmap>();
        }

        public Filter Filter
        {
            get
            {
                return _filter;
            }
        }

        public Rectangle2D ObjectGeometryBounds
        {
            get
            {
                return _objectGeometryBounds;
            }
        }

        public Rectangle2D FilterBounds
        {
            get
            {
                return _bounds;
            }
            set
            {
                _bounds = value;
                // Every effect's user-space bounds depend on FilterBounds, so all of them are
                // recomputed on each assignment.
                ComputeFilterEffectBounds();
            }
        }

        public SmoothingMode SmoothingMode
        {
            get
            {
                return _smoothingMode;
            }
            set
            {
                _smoothingMode = value;
            }
        }

        public Rectangle2D RegionOfInterest
        {
            get
            {
                return _regionOfInterest;
            }
            set
            {
                _regionOfInterest = value;
            }
        }

        /// <summary>
        /// Gets/sets the transform.
        /// </summary>
        public Matrix Transform
        {
            get
            {
                return _transform;
            }
            set
            {
                if (value == null)
                    _transform = new Matrix();
                else
                    _transform = value;
            }
        }

        public Point2D ToFilterUnits(Point2D vector)
        {
            return MatrixUtil.ApplyMatrixToVector(_transform, vector);
        }

        public GraphicObject Graphic
        {
            get
            {
                return _obj;
            }
        }

        ///<summary>
        /// Compute the bounds of a filter primitive in user space.
        /// </summary>
        internal Rectangle2D ComputeUserSpaceBounds(FilterEffect fe)
        {
            // Standard inputs, such as the source graphic, always cover the whole filter region.
            if (fe is IStandardInput)
                return FilterBounds;

            Rectangle2D rect;
            if (fe.FilterEffectRegion.IsEmpty)
            {
                // With no region of its own, an effect covers the union of its inputs' bounds,
                // computed recursively; an effect with no inputs, a tile effect, or one whose
                // first input is a standard input covers the filter bounds instead.
                if (fe.Inputs.Count == 0 || fe is FeTile)
                    rect = FilterBounds;
                else
                {
                    FilterEffect inFe = fe.Inputs[0];
                    if (inFe is IStandardInput)
                        rect = FilterBounds;
                    else
                    {
                        rect = ComputeUserSpaceBounds(inFe);
                        int inputsCount = fe.Inputs.Count;
                        for (int i = 1; i < inputsCount; i++)
                        {
                            FilterEffect input = fe.Inputs[i];
                            if (fe is IStandardInput)
                            {
                                rect = FilterBounds;
                                break;
                            }
                            rect = Rectangle2D.Union(rect, ComputeUserSpaceBounds(input));
                        }
                    }
                }
            }
            else if (this.Filter.PrimitiveUnits == CoordinateSpace.ObjectBBox)
            {
                // In ObjectBBox units the region holds fractions of the object's geometry bounds;
                // e.g. geometry (10, 20, 100, 50) and region (0.1, 0, 0.5, 1) give (20, 20, 50,
                // 50).
                Rectangle2D objectRegion = fe.FilterEffectRegion;
                Rectangle2D geomBounds = ObjectGeometryBounds;
                rect = new Rectangle2D(
                    geomBounds.X + objectRegion.X * geomBounds.Width,
                    geomBounds.Y + objectRegion.Y * geomBounds.Height,
                    objectRegion.Width * geomBounds.Width,
                    objectRegion.Height * geomBounds.Height);
            }
            else
                rect = fe.FilterEffectRegion;
            // Whatever the source, the result is clipped to the filter bounds.
            rect.Intersect(FilterBounds);
            return rect;
        }


        ///<summary>
        /// Get the FilterEffect bounds in user space.
        ///</summary>
        public Rectangle2D GetUserSpaceBounds(FilterEffect fe)
        {
            // Reads the cache filled by ComputeFilterEffectBounds, so FilterBounds must have been
            // set first.
            if (fe is IStandardInput)
                return FilterBounds;
            else
                return _userSpaceBounds[fe.Index];
        }

        public void SetRegionOfInterest(FilterEffect effect, Rectangle2D outregion)
        {
            SetRegionOfInterestImpl(effect, outregion);
        }

        private void SetROI(FilterEffect fe, Rectangle2D roi)
        {
            // FeSourceGraphic, which includes FeSourceAlpha, keeps its region in a separate field
            // rather than in the Index-based array.
            if (fe is FeSourceGraphic)
                _sourceGraphicROI = roi;
            else
                _regionsOfInterest[fe.Index] = roi;
        }

        private Object GetROI(FilterEffect fe)
        {
            if (fe is FeSourceGraphic)
                return _sourceGraphicROI;
            else
                return _regionsOfInterest[fe.Index];
        }

        private void AddROI(FilterEffect effect, Rectangle2D region)
        {
            Object roi = GetROI(effect);
            Rectangle2D r;
            // Regions accumulate by union, so an effect reached through several paths covers
            // everything each consumer asked for.
            if (roi == null)
                r = region;
            else
                r = Rectangle2D.Union((Rectangle2D)GetROI(effect), region);
            SetROI(effect, r);
        }

        private void SetRegionOfInterestImpl(FilterEffect effect, Rectangle2D region)
        {
            // The effect's own region is what it must produce for the requested output, clipped to
            // its user-space bounds before being added.
            Rectangle2D dirty = effect.GetDirtyRegion(this, region);
            dirty.Intersect(effect.GetUserSpaceBounds(this));
            AddROI(effect, dirty);
            int inputs = effect.Inputs.Count;
            for (int i = 0; i < inputs; i++)
            {
                FilterEffect input = effect.Inputs[i];
                // Each input is asked for the part the effect needs from that input slot and
                // recurses on it, so one call fills the regions of the whole upstream graph.
                Rectangle2D dependency =
                    effect.GetDependencyRegion(this, region, i);
                SetRegionOfInterestImpl(input, dependency);
            }
        }

        public Rectangle2D GetRegionOfInterest(FilterEffect fe)
        {
            // Returns what SetRegionOfInterest accumulated; source graphic and source alpha share
            // the separate slot.
            if (fe is FeSourceGraphic)
                return (Rectangle2D)_sourceGraphicROI;
            return (Rectangle2D)_regionsOfInterest[fe.Index];
        }

        public void ComputeFilterEffectBounds()
        {
            int i = 0;
            foreach (FilterEffect effect in Filter.Effects)
                _userSpaceBounds[i++] = ComputeUserSpaceBounds(effect);
        }

        public bool RenderLastSourceGraphicOnMerge()
        {
            FilterEffect lastFe = Filter.LastFilterEffect;
            // True only when the last effect is a merge whose last input is the plain source
            // graphic, not source alpha, and the object's opacity is exactly 1.
            if (lastFe is FeMerge && lastFe.Inputs.Count > 0)
            {
                FilterEffect rendered = lastFe.Inputs[lastFe.Inputs.Count - 1];
                // special case not rendered to improve quality and to avoid some useless computation
                if (rendered is FeSourceGraphic
                    && !(rendered is FeSourceAlpha))
                {
                    return Graphic.Opacity == 1.0f;
                }
            }
            return false;
        }

        /// <summary>
        /// Results go to one of three places: an alpha-extracting FeSourceAlpha to the alpha cache,
        /// any other FeSourceGraphic to the source-graphic cache, and every other effect to the map
        /// keyed by that effect.
        /// </summary>
        public void StoreResult(FilterEffect fe, Bitmap result)
        {
            // _sourceAlphaCache not null only when rendering FeSourceAlpha => ExtractAlpha=true
            if (fe is FeSourceAlpha && ((FeSourceAlpha)fe).ExtractAlpha)
                _sourceAlphaCache = result;
            else if (fe is FeSourceGraphic)
            {
                _sourceGraphicCache = result;
                if (fe is FeSourceAlpha)
                    sourceGraphicCacheIsSGRB = true;
            }
            else _resultsMap[fe] = result;
        }

        public bool GetResult(FilterEffect fe, out Bitmap result)
        {
            result = null;
            if (fe is FeSourceAlpha && ((FeSourceAlpha)fe).ExtractAlpha)
            {
                if (_sourceAlphaCache == null)
                    return false;
                result = _sourceAlphaCache;
                return true;
            }
            else if (fe is FeSourceGraphic)
            {
                if (_sourceGraphicCache == null)
                    return false;
                // When the cache came from FeSourceAlpha and a plain source graphic is now
                // requested, the bitmap is converted in place to linear RGB once and the flag
                // cleared, so later requests skip the conversion.
                if (!(fe is FeSourceAlpha)
                    && _sourceGraphicCache != null
                    && sourceGraphicCacheIsSGRB)
                {
                    // device color used until this point
                    sourceGraphicCacheIsSGRB = false;
                    ColorSpaceUtil.SRGBToLinearRGB(_sourceGraphicCache);
                }
                result = _sourceGraphicCache;
                return true;
            }
            else if (_resultsMap.TryGetValue(fe, out result))
                return true;
            return false;
        }

        public void Clean(Bitmap result)
        {
            // Every intermediate bitmap except the one passed in, which the caller keeps as the
            // final output, is disposed before the map is emptied.
            foreach (Bitmap bitmap in _resultsMap.Values)
            {
                if (bitmap != null && bitmap != result)
                    bitmap.Dispose();
            }
            _resultsMap.Clear();
            // Both source caches are disposed as well, independently of the map.
            if (_sourceAlphaCache != null)
                _sourceAlphaCache.Dispose();
            if (_sourceGraphicCache != null)
                _sourceGraphicCache.Dispose();
        }
    }
}
