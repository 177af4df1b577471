/*
 * Holds the polyline of a link as a from point, a to point and an array of bend points, with
 * _nPoints counting all of them. A shape is built empty with preset bends, from a fixed link's
 * current model points, or as a copy of another shape, optionally reversed end for end. GetPointAt
 * maps 0 to from, _nPoints - 1 to to, and the rest into the bend array. The bounding box is cached
 * and recomputed on demand after SetFrom, SetTo or CopyFrom mark it stale. Points moved in place
 * through GetPointAt or GetIntermediatePoints go unnoticed until InvalidateBBox is called.
 */
using System;

using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
    internal sealed class LinkShape
	{
        /// <summary>
        /// Bends in order from the from end; only the first _nPoints - 2 entries are used, the
        /// array may be longer, and it is null when none were allocated.
        /// </summary>
        private InternalPoint[] _bendPoints;
        private InternalPoint _from;
        private InternalPoint _to;
        /// <summary>
        /// 2 means a straight segment with no bends.
        /// </summary>
        private int _nPoints = 2;
        private InternalRect _bbox = new InternalRect(0, 0, 0, 0);
        private bool _invalidBBox = true;

        /// <summary>
        /// Allocate an empty link shape.
        /// </summary>
        internal LinkShape(int maxNumberOfBends)
		{
            if (maxNumberOfBends < 0)
                throw new ArgumentException("maxNumberOfBends cannot be negative: "
                    + maxNumberOfBends);

            // Bends are preset as (0,0) objects that can be moved in place, but _nPoints stays 2
            // until SetNumberOfPoints. For example, maxNumberOfBends 2 gives an array of 4 with
            // two points filled.
            if (maxNumberOfBends > 0)
            {
                _bendPoints = AllocatePoints(maxNumberOfBends);
                for (int i = 0; i < maxNumberOfBends; i++)
                    _bendPoints[i] = new InternalPoint(0, 0);
            }
		}

        /// <summary>
        /// Initialize a link shape from the current points of a fixed link.
        /// </summary>
        internal LinkShape(SLLayout.ShortLinkAlgorithm layout, SLLayout.LinkData linkData,
            InternalPoint fromPoint, InternalPoint toPoint)
        {
            // Only fixed, non-master links are read back from the model this way; others throw.
            if (!linkData.IsFixed())
                throw new Exception("this constructor must be used only for fixed links");
            if (linkData.IsMaster())
                throw new Exception("this constructor is not intended for multilink bundles");

            object obj = linkData.nodeOrLink;

            InternalPoint[] pts = ILOG.Diagrammer.GraphLayout.Internal.GraphModelUtil.GetLinkPoints(
                layout.GetGraphModel(), obj);
            // The model's points include both ends, so three points give one bend.
            int nIntermediate = pts.Length - 2;
            if (nIntermediate < 0)
                throw new Exception("The method getLinkPoints called on " + layout.GetGraphModel()
                    + " for the link " + obj + " returned an array of length " 
                    + (nIntermediate + 2) + " while it must return an array of length "
                    + "at least 2");
            if (nIntermediate > 0)
            {
                _bendPoints = AllocatePoints(nIntermediate);
                // Inner points 1..n are copied into new point objects at indexes 0..n-1.
                for (int i = 1; i <= nIntermediate; i++)
                    _bendPoints[i-1] = new InternalPoint(pts[i].X, pts[i].Y);
                _nPoints = nIntermediate + 2;
            }

            // The ends come from the arguments rather than from the model's first and last points,
            // and the node sides found for them are stored on the link data.
            SetFrom(fromPoint);
            SetTo(toPoint);

            _invalidBBox = true;

            ILOG.Diagrammer.GraphLayout.Internal.SLLayout.SLNodeSide fromSide =
                linkData.GetSideOfPoint(fromPoint, true);
            ILOG.Diagrammer.GraphLayout.Internal.SLLayout.SLNodeSide toSide =
                linkData.GetSideOfPoint(toPoint, false);
            linkData.SetNodeSides(fromSide, toSide, true);
        }

        /// <summary>
        /// Initialize a link shape from another link shape and a flag indicating
        /// whether the endpoints should be reversed or not.
        /// </summary>
        internal LinkShape(LinkShape masterShape, bool reversed, bool copyPointLocations)
        {
            CopyFrom(masterShape, reversed, copyPointLocations);
        }

        /// <summary>
        /// Takes the point count from masterShape. When copyPointLocations is false, arrays are
        /// only sized and existing end points keep their locations, but a missing end point is
        /// still created at the master's coordinates.
        /// </summary>
        internal void CopyFrom(LinkShape masterShape, bool reversed,
            bool copyPointLocations)
        {
            _nPoints = masterShape.GetNumberOfPoints();

            InternalPoint[] pts = masterShape.GetIntermediatePoints();

            if (reversed)
            {
                int i, j;
                // Master bend i lands at index _nPoints - 3 - i; with 5 points, master bends a,b,c
                // become c,b,a.
                if (pts != null && _nPoints > 2)
                {
                    // The existing array is reused when it is long enough; with 2 points or fewer
                    // it is left as is, and its stale entries are simply unused.
                    if (_bendPoints == null || _bendPoints.Length < _nPoints - 2)
                        _bendPoints = AllocatePoints(_nPoints - 2);
                    if (copyPointLocations)
                    {
                        j = 0;
                        for (i = _nPoints - 3; i >= 0; i--)
                            _bendPoints[j++] = new InternalPoint(pts[i].X, pts[i].Y);
                    }
                }

                // The master's to point becomes this shape's from point: an existing point object
                // is moved in place, and a missing one is created.
                InternalPoint pt = masterShape.GetTo();
                if (pt != null)
                {
                    InternalPoint from = GetFrom();
                    if (from != null)
                    {
                        if (copyPointLocations)
                            from.SetLocation(pt);
                    }
                    else
                    {
                        SetFrom(new InternalPoint(pt.X, pt.Y));
                    }
                }

                pt = masterShape.GetFrom();
                if (pt != null)
                {
                    InternalPoint to = GetTo();
                    if (to != null)
                    {
                        if (copyPointLocations)
                            to.SetLocation(pt);
                    }
                    else
                    {
                        SetTo(new InternalPoint(pt.X, pt.Y));
                    }
                }
            }
            else
            {
                int i;
                // The same steps without reversal: bends keep their indexes and each end maps to
                // the same end.
                if (pts != null && _nPoints > 2)
                {
                    if (_bendPoints == null || _bendPoints.Length < _nPoints - 2)
                        _bendPoints = AllocatePoints(_nPoints - 2);
                    if (copyPointLocations)
                    {
                        for (i = _nPoints - 3; i >= 0; i--)
                            _bendPoints[i] = new InternalPoint(pts[i].X, pts[i].Y);
                    }
                }

                InternalPoint pt = masterShape.GetFrom();
                if (pt != null)
                {
                    InternalPoint from = GetFrom();
                    if (from != null)
                    {
                        if (copyPointLocations)
                            from.SetLocation(pt);
                    }
                    else
                    {
                        SetFrom(new InternalPoint(pt.X, pt.Y));
                    }
                }

                pt = masterShape.GetTo();
                if (pt != null)
                {
                    InternalPoint to = GetTo();
                    if (to != null)
                    {
                        if (copyPointLocations)
                            to.SetLocation(pt);
                    }
                    else
                    {
                        SetTo(new InternalPoint(pt.X, pt.Y));
                    }
                }
            }

            InvalidateBBox();
        }

        private InternalPoint[] AllocatePoints()
        {
            return new InternalPoint[4];
        }

        private InternalPoint[] AllocatePoints(int maxNumberOfPoints)
        {
            // Arrays never have fewer than 4 slots; 1 bend gets length 4, while 6 bends get length
            // 6.
            return new InternalPoint[System.Math.Max(maxNumberOfPoints, 4)];
        }

        /// <summary>
        /// There is no check against the bend array: GetPointAt and ComputeBBox rely on it holding
        /// nPoints - 2 entries.
        /// </summary>
        internal void SetNumberOfPoints(int nPoints)
        {
            _nPoints = nPoints;
        }

        internal int GetNumberOfPoints()
        {
            return _nPoints;
        }

        /// <summary>
        /// The live array, possibly longer than the used count or null.
        /// </summary>
        internal InternalPoint[] GetIntermediatePoints()
        {
            return _bendPoints;
        }

        internal InternalPoint GetPointAt(int index)
        {
            // With 4 points, 0 is from, 3 is to, and 1 and 2 read _bendPoints[0] and [1]; negative
            // or too large indexes throw.
            if (index == 0)
                return _from;
            else if (index == _nPoints - 1)
                return _to;
            else if (index > 0 && index < _nPoints)
                return _bendPoints[index-1];
            else
                throw new ArgumentException("bad index: " + index + " nPoints: " + _nPoints
                    + " points.length: " + (_bendPoints != null ? _bendPoints.Length : 0));
        }

        internal InternalPoint GetPointAt(bool origin, int index)
        {
            // When origin is false, the index counts from the to end, so 0 returns the to point.
            return (origin ? GetPointAt(index)
                    : GetPointAt(GetNumberOfPoints() - index - 1));
        }

        internal void SetFrom(InternalPoint point)
        {
            _from = point;
            _invalidBBox = true;
        }

        internal InternalPoint GetFrom()
        {
            return _from;
        }

        internal void SetTo(InternalPoint point)
        {
            _to = point;
            _invalidBBox = true;
        }

        internal InternalPoint GetTo()
        {
            return _to;
        }

        internal InternalRect BoundingBox()
        {
            // Callers receive the cached rectangle object itself, which later recomputations
            // overwrite.
            if (_invalidBBox)
                ComputeBBox(_bbox);
            return _bbox;
        }

        internal void InvalidateBBox()
        {
            _invalidBBox = true;
        }

        private void ComputeBBox(InternalRect bbox)
        {
            // Starts as a zero-size box at the from point and grows to include the to point and
            // each used bend, skipping null entries; both ends must be set.
            bbox.X = _from.X;
            bbox.Y = _from.Y;
            bbox.Width = 0;
            bbox.Height = 0;
            bbox.Add(_to.X, _to.Y);
            if (_bendPoints != null)
            {
                int i;
                InternalPoint p;
                int n = _nPoints - 2;
                for (i = 0; i < n; i++)
                {
                    p = _bendPoints[i];
                    if (p != null)
                        bbox.Add(p.X, p.Y);
                }
            }
            _invalidBBox = false;
        }
	}
}
