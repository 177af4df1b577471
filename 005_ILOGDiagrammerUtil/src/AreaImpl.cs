/*
 * Holds a diagram area as a WPF PathGeometry so that boolean operations can be done with WPF's
 * Geometry.Combine. The constructors walk a PathData, or a GraphicsPath wrapped in one, segment by
 * segment, apply the path's transform and group the segments into PathFigures. Add, Subtract,
 * Intersect and ExclusiveOr then replace the stored geometry with its combination with another
 * instance's geometry. ToPathData walks the figures back into PathData segments, and
 * AddToGraphicsPath reaches GDI+ through that result, so the stored geometry is the only state the
 * members share.
 */
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Media;

using ILOG.Diagrammer;

namespace ILOG.Diagrammer.Util
{
    /// <summary>Area implementation object using platform-specific elements.</summary>
    public sealed class AreaImpl
    {
        /// <summary>
        /// Built by the constructor, then replaced as a whole by each combining method with the
        /// result of Geometry.Combine.
        /// </summary>
        private PathGeometry _curves;

        /// <summary>Converts a <see cref="T:System.Drawing.Drawing2D.GraphicsPath">GraphicsPath</see> to a WPF <see cref="T:ILOG.Diagrammer.Util.AreaImpl">AreaImpl</see>.</summary>
        /// <param name="path">A GDI+ <see cref="T:System.Drawing.Drawing2D.GraphicsPath">GraphicsPath</see>.</param>
        public AreaImpl(GraphicsPath path) :
            this(new PathData(path))
        {
        }

        /// <summary>Converts a <see cref="T:ILOG.Diagrammer.PathData">PathData</see> to a WPF <see cref="T:ILOG.Diagrammer.Util.AreaImpl">AreaImpl</see>.</summary>
        /// <param name="pathData">A <see cref="T:ILOG.Diagrammer.PathData">PathData</see>.</param>
        public AreaImpl(PathData pathData)
        {
            _curves = new PathGeometry();
            // Even-odd filling counts a point inside two nested figures as outside, so a figure
            // drawn inside another figure cuts a hole in it.
            _curves.FillRule = FillRule.EvenOdd;

            // The figure being filled is added to the geometry only when the next start segment
            // opens a new figure or after the loop. A figure marked closed therefore still takes
            // later segments until a start arrives.
            PathFigure currentFigure = null;
            foreach (PathSegment segment in pathData.Segments)
            {
                if (segment is StartSegment)
                {
                    // Each segment is cloned and the clone is given the path's transform, so
                    // coordinates come out in transformed space while Transform is never called on
                    // the segments held in pathData.
                    StartSegment startSegment = (StartSegment)segment.Clone();
                    startSegment.Transform(pathData.Transform);

                    // A start ends the previous figure, so two starts in a row leave a figure with
                    // no segments.
                    if (currentFigure != null) _curves.Figures.Add(currentFigure);
                    currentFigure = new PathFigure();
                    currentFigure.StartPoint =
                        new Point(startSegment.Point.X, startSegment.Point.Y);
                }
                else if (segment is LineSegment)
                {
                    LineSegment lineSegment = (LineSegment)segment.Clone();
                    lineSegment.Transform(pathData.Transform);

                    // Segments seen before any start segment go into a fresh figure whose start
                    // point is left at WPF's default of (0,0).
                    if (currentFigure == null) currentFigure = new PathFigure();
                    // The final true marks the WPF segment as stroked, and the same argument is
                    // passed for every segment kind below.
                    currentFigure.Segments.Add(new System.Windows.Media.LineSegment(
                        new Point(lineSegment.Point.X, lineSegment.Point.Y),
                        true));
                }
                else if (segment is ArcSegment)
                {
                    ArcSegment arcSegment = (ArcSegment)segment.Clone();
                    arcSegment.Transform(pathData.Transform);

                    if (currentFigure == null) currentFigure = new PathFigure();
                    // The sweep flag maps true to clockwise and false to counterclockwise, and
                    // ToPathData maps it back the same way. The rotation and large-arc flag pass
                    // through unchanged.
                    currentFigure.Segments.Add(new System.Windows.Media.ArcSegment(
                        new Point(arcSegment.Point.X, arcSegment.Point.Y),
                        new Size(arcSegment.Size.Width, arcSegment.Size.Height),
                        arcSegment.XRotation, arcSegment.LargeArc,
                        arcSegment.SweepFlag ? SweepDirection.Clockwise : SweepDirection.Counterclockwise,
                        true));
                }
                else if (segment is BezierSegment)
                {
                    BezierSegment bezierSegment = (BezierSegment)segment.Clone();
                    bezierSegment.Transform(pathData.Transform);

                    if (currentFigure == null) currentFigure = new PathFigure();
                    // Point1 and Point2 are the control points and Point3 is the end point of the
                    // cubic curve.
                    currentFigure.Segments.Add(new System.Windows.Media.BezierSegment(
                        new Point(bezierSegment.Point1.X, bezierSegment.Point1.Y),
                        new Point(bezierSegment.Point2.X, bezierSegment.Point2.Y),
                        new Point(bezierSegment.Point3.X, bezierSegment.Point3.Y),
                        true));
                }
                else if (segment is QuadraticBezierSegment)
                {
                    QuadraticBezierSegment bezierSegment =
                        (QuadraticBezierSegment)segment.Clone();
                    bezierSegment.Transform(pathData.Transform);

                    if (currentFigure == null) currentFigure = new PathFigure();
                    // Point1 is the control point and Point2 is the end point of the quadratic
                    // curve.
                    currentFigure.Segments.Add(new System.Windows.Media.QuadraticBezierSegment(
                        new Point(bezierSegment.Point1.X, bezierSegment.Point1.Y),
                        new Point(bezierSegment.Point2.X, bezierSegment.Point2.Y),
                        true));
                }
                else if (segment is CloseSegment)
                {
                    // A close only flags the current figure, which stays current. A close with no
                    // open figure creates an empty closed figure.
                    if (currentFigure == null) currentFigure = new PathFigure();
                    currentFigure.IsClosed = true;
                }
            }
            // Adds the last figure. An input with no segments leaves the geometry with no figures.
            if (currentFigure != null) _curves.Figures.Add(currentFigure);
        }

        /// <summary>Converts a WPF <see cref="T:ILOG.Diagrammer.Util.AreaImpl">AreaImpl</see> to a <see cref="T:ILOG.Diagrammer.PathData">PathData</see>.</summary>
        /// <returns>A <see cref="T:ILOG.Diagrammer.PathData">PathData</see>.</returns>
        public PathData ToPathData()
        {
            // The result uses float coordinates, so every cast below narrows the double values
            // that come from WPF.
            PathData pathData = new PathData();
            foreach (PathFigure figure in _curves.Figures)
            {
                // Every figure opens with a start segment at its start point, including a figure
                // that came from an implicit (0,0) start.
                pathData.Segments.Add(new StartSegment(
                    (float)figure.StartPoint.X, (float)figure.StartPoint.Y));
                foreach (System.Windows.Media.PathSegment segment in figure.Segments)
                {
                    if (segment is System.Windows.Media.LineSegment)
                    {
                        pathData.Segments.Add(new LineSegment(
                            (float)((System.Windows.Media.LineSegment)segment).Point.X,
                            (float)((System.Windows.Media.LineSegment)segment).Point.Y));
                    }
                    else if (segment is System.Windows.Media.ArcSegment)
                    {
                        System.Windows.Media.ArcSegment arcSegment =
                            (System.Windows.Media.ArcSegment)segment;
                        pathData.Segments.Add(new ArcSegment(
                            new Point2D((float)arcSegment.Point.X, (float)arcSegment.Point.Y),
                            new Size2D((float)arcSegment.Size.Width, (float)arcSegment.Size.Height),
                            arcSegment.RotationAngle, arcSegment.IsLargeArc,
                            arcSegment.SweepDirection == SweepDirection.Clockwise));
                    }
                    else if (segment is System.Windows.Media.BezierSegment)
                    {
                        System.Windows.Media.BezierSegment bezierSegment =
                            (System.Windows.Media.BezierSegment)segment;
                        pathData.Segments.Add(new BezierSegment(
                            (float)bezierSegment.Point1.X, (float)bezierSegment.Point1.Y,
                            (float)bezierSegment.Point2.X, (float)bezierSegment.Point2.Y,
                            (float)bezierSegment.Point3.X, (float)bezierSegment.Point3.Y));
                    }
                    else if (segment is System.Windows.Media.PolyBezierSegment)
                    {
                        System.Windows.Media.PolyBezierSegment polyBezierSegment =
                            (System.Windows.Media.PolyBezierSegment)segment;
                        int count = 0;
                        // count is the 1-based number of points read so far, and at each multiple
                        // of three the last three points form one cubic. Six points give curves
                        // from indices 0,1,2 and 3,4,5, while a seventh point alone adds nothing.
                        foreach (Point point in polyBezierSegment.Points)
                        {
                            if (++count % 3 == 0)
                            {
                                pathData.Segments.Add(new BezierSegment(
                                    (float)polyBezierSegment.Points[count-3].X,
                                    (float)polyBezierSegment.Points[count-3].Y,
                                    (float)polyBezierSegment.Points[count-2].X,
                                    (float)polyBezierSegment.Points[count-2].Y,
                                    (float)polyBezierSegment.Points[count-1].X,
                                    (float)polyBezierSegment.Points[count-1].Y));
                            }
                        }
                    }
                    else if (segment is System.Windows.Media.PolyLineSegment)
                    {
                        System.Windows.Media.PolyLineSegment polyLineSegment =
                            (System.Windows.Media.PolyLineSegment)segment;
                            // Each point becomes its own line segment, drawn from the point before
                            // it.
                            foreach (Point point in polyLineSegment.Points)
                            {
                                pathData.Segments.Add(new LineSegment(
                                    (float)point.X, (float)point.Y));
                            }
                    }
                    else if (segment is System.Windows.Media.PolyQuadraticBezierSegment)
                    {
                        System.Windows.Media.PolyQuadraticBezierSegment polyBezierSegment =
                            (System.Windows.Media.PolyQuadraticBezierSegment)segment;
                        int count = 0;
                        foreach (Point point in polyBezierSegment.Points)
                        {
                            // At each even count the last two points, a control point then an end
                            // point, form one quadratic. With five points, indices 0,1 and 2,3 are
                            // used and index 4 adds nothing.
                            if (++count % 2 == 0)
                            {
                                pathData.Segments.Add(new QuadraticBezierSegment(
                                    (float)polyBezierSegment.Points[count-2].X,
                                    (float)polyBezierSegment.Points[count-2].Y,
                                    (float)polyBezierSegment.Points[count-1].X,
                                    (float)polyBezierSegment.Points[count-1].Y));
                            }
                        }
                    }
                    else if (segment is System.Windows.Media.QuadraticBezierSegment)
                    {
                        System.Windows.Media.QuadraticBezierSegment bezierSegment =
                            (System.Windows.Media.QuadraticBezierSegment)segment;
                        pathData.Segments.Add(new QuadraticBezierSegment(
                            (float)bezierSegment.Point1.X, (float)bezierSegment.Point1.Y,
                            (float)bezierSegment.Point2.X, (float)bezierSegment.Point2.Y));
                    }
                    else
                    {
                        // Any WPF segment type not matched above stops the conversion with an
                        // exception instead of being skipped.
                        throw new System.NotImplementedException();
                    }
                }
                // Each figure is ended with a close segment whether or not the WPF figure was
                // marked closed, so open figures come back closed.
                pathData.Segments.Add(new CloseSegment());
            }
            return pathData;
        }

        /// <summary>Adds the area to a <see cref="T:System.Drawing.Drawing2D.GraphicsPath">GraphicsPath</see>.</summary>
        /// <param name="path">A GDI+ <see cref="T:System.Drawing.Drawing2D.GraphicsPath">GraphicsPath</see>.</param>
        public void AddToGraphicsPath(GraphicsPath path)
        {
            // Goes through PathData, so on the way to GDI+ the coordinates are narrowed to float
            // and each figure is closed.
            PathData pathData = this.ToPathData();
            pathData.AddToGraphicsPath(path);
        }

        /// <summary>
        /// Unites both areas. The result replaces this instance's geometry, while rhs's field is
        /// not reassigned.
        /// </summary>
        public void Add(AreaImpl rhs)
        {
            // The null argument applies no transform to the combined result.
            _curves = Geometry.Combine(_curves, rhs._curves, GeometryCombineMode.Union, null);
        }

        public void Subtract(AreaImpl rhs)
        {
            // Keeps the parts of this area that rhs does not cover. The order matters, so
            // a.Subtract(b) and b.Subtract(a) give different areas.
            _curves = Geometry.Combine(_curves, rhs._curves, GeometryCombineMode.Exclude, null);
        }

        public void Intersect(AreaImpl rhs)
        {
            // Keeps only the parts inside both areas, so areas that do not overlap leave an empty
            // geometry.
            _curves = Geometry.Combine(_curves, rhs._curves, GeometryCombineMode.Intersect, null);
        }

        public void ExclusiveOr(AreaImpl rhs)
        {
            // Keeps the parts inside exactly one of the two areas, which removes their overlap
            // from both.
            _curves = Geometry.Combine(_curves, rhs._curves, GeometryCombineMode.Xor, null);
        }
    }
}
