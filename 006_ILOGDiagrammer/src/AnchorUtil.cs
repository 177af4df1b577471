using System;
using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Util;
using System.Drawing.Drawing2D;

namespace ILOG.Diagrammer
{
  /// <summary>
  /// A class containing methods to find the intersection point between a graphical object's
  /// outline and the line from the origin point to the reference point that generates the
  /// anchor point within this object.
  /// </summary>
  internal class AnchorUtil
  {
    public static Point2D GetPointOnOutline(GraphicObject obj, Rectangle2D bounds,
                                             Point2D referencePoint, Point2D centerPoint)
    {
      float minSize = Math.Min(bounds.Width, bounds.Height);
      // A degenerate size, or a reference point on the center, gives no direction, so the center
      // is returned unchanged.
      if (GeometryUtil.IsNear0(minSize) || referencePoint == centerPoint)
        return centerPoint;

      // normalize size
      Transform t = Transform.Identity;
      // Rescales about the bounds center so the smaller side becomes 500 units. The result is
      // mapped back by the inverse.
      float scale = 500f / minSize;
      t = new Transform(scale, scale, bounds.Center);
      bounds = t.TransformRectangle(bounds);
      centerPoint = t.TransformPoint(centerPoint);
      referencePoint = t.TransformPoint(referencePoint);

      // The object's own transform is combined with the normalizing scale so the outline paths
      // come out in the same space as the bounds.
      Point2D p = GetPointOnOutline(obj, bounds, obj.Transform * t,
        referencePoint, centerPoint);

      if (!t.IsIdentity)
        p = t.Inverse().TransformPoint(p);

      return p;
    }

    /// <summary>
    /// Returns the coordinates on the contour of the object corresponding to the intersection of the straight line
    /// from the center point to the reference point, and the contour of the object.
    /// </summary>
    /// <param name="obj">The object whose contour is used.</param>
    /// <param name="bounds">The bounding rectangle to use.</param>
    /// <param name="t">The transformation applied to the object.</param>
    /// <param name="referencePoint">The point the line goes to.</param>
    /// <param name="centerPoint">The point the line starts from.</param>
    /// <returns>The coordinates of the point on the contour intersecting with the line.</returns>
    internal static Point2D GetPointOnOutline(GraphicObject obj, Rectangle2D bounds, Transform t,
                            Point2D referencePoint, Point2D centerPoint)
    {
      // Closed-form shortcuts for rectangles and ellipses hold only when the line starts at the
      // true center. With any offset the general outline path is used instead.
      bool centerIsCenter = (centerPoint == GeometryUtil.GetCenter(bounds));
      if (centerIsCenter)
      {
        Rect rect = obj as Rect;
        if (rect != null)
          return GetPointOnRect(rect.Rectangle, rect.RadiusX, rect.RadiusY, rect.Stroke,
                                 bounds, t, referencePoint, centerPoint);
        else if (obj is Ellipse || obj is Circle)
          return GetPointOnEllipse(bounds, referencePoint, centerPoint);

        Basic2DShape basic = obj as Basic2DShape;
        if (basic != null)
        {
          if (basic.ShapeType == Basic2DShapeType.RoundedRectangle)
          {
            Rectangle2D rectBounds = basic.Rectangle;
            float size = rectBounds.Width > rectBounds.Height ? rectBounds.Height : rectBounds.Width;
            // ControlValue scales half of the smaller side. For example, on a 40 by 100 rectangle
            // a ControlValue of 0.5 gives a radius of 10.
            float radius = size * basic.ControlValue / 2;
            return GetPointOnRect(rectBounds, radius, radius, basic.Stroke,
                                   bounds, t, referencePoint, centerPoint);
          }
          else if (basic.ShapeType == Basic2DShapeType.Ellipse)
            return GetPointOnEllipse(bounds, referencePoint, centerPoint);
        }
      }

      IQueryOutlinePath iqop = obj as IQueryOutlinePath;
      if (iqop != null)
      {
        using (GraphicsPath path = iqop.GetOutlinePath(t))
        {
          // An empty outline path falls through to the plain rectangle rule below.
          if (path.PointCount != 0)
            return GetPointOnPath(path, bounds, t, referencePoint, centerPoint);
        }
      }

      {
        Point2D p = GetPointOnRectangle(referencePoint, bounds, centerPoint);
        // A hit on a vertical side is snapped to the center's height, and a hit on a horizontal
        // side to the center's x. This puts the fallback point at a side midpoint.
        if (p.X == bounds.X || p.X == bounds.Right)
          p.Y = centerPoint.Y;
        if (p.Y == bounds.Y || p.Y == bounds.Bottom)
          p.X = centerPoint.X;
        return p;
      }
    }

    private static Point2D GetPointOnRect(Rectangle2D rect, float rx, float ry, Stroke stroke,
                               Rectangle2D bounds, Transform t, Point2D referencePoint,
                               Point2D center)
    {
      Point2D p = GetPointOnRectangle(referencePoint, bounds, center);

      if (!t.IsIdentity)
      {
        rect = t.TransformRectangle(rect);
        rx *= t.ScaleX;
        ry *= t.ScaleY;
      }

      // If the point lies in one of the four rounded corners,
      // compute it on the path of the rounded rectangle.
      if (rx > 0f && ry > 0f)
      {
        // The exact path is traced only when the rectangle hit lands in a corner zone. On the
        // straight edges the rectangle point is already correct.
        if ((p.X < bounds.X + rx || p.X > bounds.X + bounds.Width - rx)
         && (p.Y < bounds.Y + ry || p.Y > bounds.Y + bounds.Height - ry))
        {
          using (GraphicsPath path = new GraphicsPath())
          {
            Shape.AddRectShape(path, rect, rx, ry);
            p = GetPointOnShape(path, stroke, bounds, referencePoint, center);
          }
        }
      }

      return p;
    }

    private static Point2D GetPointOnEllipse(Rectangle2D bounds,
                                             Point2D referencePoint, Point2D center)
    {
      // Stretching dy by the aspect ratio turns the ellipse into a circle, so the angle found maps
      // straight back onto the ellipse through the cosine and sine.
      double angle = Math.Atan2((referencePoint.Y - center.Y) * (bounds.Width / bounds.Height),
                                referencePoint.X - center.X);
      return new Point2D(
        (float)(center.X + Math.Cos(angle) * bounds.Width / 2),
        (float)(center.Y + Math.Sin(angle) * bounds.Height / 2)
        );
    }

    private static bool GetPointOnPolygon(System.Drawing.PointF[] points, byte[] types,
                                          Transform t,
                                          Point2D referencePoint, Point2D center,
                                          out Point2D result)
    {
      result = center;
      if (points.Length < 2)
        return false;

      double mind = double.MaxValue;
      Point2D current = Point2D.Empty;
      Point2D move = Point2D.Empty;
      for (int i = 0; i < points.Length; i++)
      {
        byte type = types[i];
        // PathPointType.Start begins a subpath. The start point is remembered so that a closing
        // segment can return to it.
        if (type == (byte)PathPointType.Start)
        {
          current = (Point2D)points[i];
          move = current;
        }
        else if ((type & 0x7) == (byte)PathPointType.Line)
        {
          Point2D p0 = current;
          Point2D p1 = (Point2D)points[i];
          current = p1;
          DoPolylineSegment(ref p0, ref p1, ref result, ref referencePoint, ref center, ref mind);

          // is the next command a CloseSubpath?
          if ((type & (int)PathPointType.CloseSubpath) != 0)
          {
            // A CloseSubpath flag on a line point adds the closing edge back to the subpath start.
            DoPolylineSegment(ref p1, ref move, ref result, ref referencePoint, ref center, ref mind);
          }
        }
        else
          return false; // we can't deal with bezier curves, so use default method
      }
      return true;
    }

    private static void DoPolylineSegment(ref Point2D p1, ref Point2D p2,
                                          ref Point2D result, ref Point2D referencePoint,
                                          ref Point2D center, ref double mind)
    {
      // The line through the reference point and the center is infinite. The checks below reject
      // crossings that fall outside the segment's box.
      Point2D p = GeometryUtil.GetLineIntersection(p1, p2, referencePoint, center);
      if (!p.IsInvalid)
      {
        // only keep intersections within the bounds of the segment
        if (p1.X < p2.X)
        {
          if (p.X < p1.X) return;
          if (p.X > p2.X) return;
        }
        else
        {
          if (p.X < p2.X) return;
          if (p.X > p1.X) return;
        }
        if (p1.Y < p2.Y)
        {
          if (p.Y < p1.Y) return;
          if (p.Y > p2.Y) return;
        }
        else
        {
          if (p.Y < p2.Y) return;
          if (p.Y > p1.Y) return;
        }
        // keep the intersection closest to the reference point
        double d = GeometryUtil.GetDistance(p, referencePoint);
        // When several edges are crossed, the crossing nearest the reference point is the one
        // facing it.
        if (d < mind)
        {
          mind = d;
          result = p;
        }
      }

    }
    private static Point2D GetPointOnPath(GraphicsPath path, Rectangle2D bounds, Transform t,
                                          Point2D referencePoint, Point2D center)
    {
      Point2D p;
      if (GetPointOnPolygon(path.PathPoints, path.PathTypes, t,
                            referencePoint, center, out p))
        return p;

      if (center == referencePoint)
        return center;
      Point2D origPoint = referencePoint;
      // We have to move the referencePoint outside of the shape, otherwise
      // the resulting connection point is INSIDE the shape.
      while (bounds.Contains(referencePoint))
      {
        // the factor is not important, any value would suffice,
        // because then there can't be any line intersections to the
        // outline path!
        referencePoint.X += (referencePoint.X - center.X);
        referencePoint.Y += (referencePoint.Y - center.Y);
      }
      // reverse, so that it's the opposite side of origPoint
      Point2D p1 = new Point2D((2 * center.X) - referencePoint.X,
                               (2 * center.Y) - referencePoint.Y);
      Point2D p2 = referencePoint;
      if (!GeometryUtil.ClipLine(ref p1, ref p2, (Rectangle2D)path.GetBounds())
       || p1 == p2)
        return center;
      Rectangle2D clippedRect;
      using (GraphicsPath clippedPath = new GraphicsPath())
      {
        clippedPath.AddLine(p1.X, p1.Y, p2.X, p2.Y);
        // Widening gives the line an area, so it can be intersected with the shape's region.
        using (System.Drawing.Pen pen = Stroke.NullStroke.GetPenForBounds(Transform.Identity))
          clippedPath.Widen(pen);

        using (System.Drawing.Region region = new System.Drawing.Region(path))
        {
          region.Intersect(clippedPath);
          clippedRect =
            (Rectangle2D)region.GetBounds(GeometryUtil.GetDefaultGraphics());
        }
      }

      if (clippedRect.IsEmpty)
        return center;

      // On each axis the bounds edge nearer the original reference point is chosen, which yields a
      // corner of the overlap box.
      float x = Math.Abs(origPoint.X - clippedRect.Left)
            < Math.Abs(origPoint.X - clippedRect.Right)
            ? clippedRect.Left : clippedRect.Right;
      float y = Math.Abs(origPoint.Y - clippedRect.Top)
            < Math.Abs(origPoint.Y - clippedRect.Bottom)
            ? clippedRect.Top : clippedRect.Bottom;

      return new Point2D(x, y);
    }

    private static Point2D GetPointOnShape(GraphicsPath path, Stroke stroke, Rectangle2D bounds,
                                           Point2D referencePoint, Point2D center)
    {
      // handle the case that anchor is the same(!) point
      // as the center.
      if (center.X == referencePoint.X && center.Y == referencePoint.Y)
        return center;
      using (GraphicsPath outlinePath = GeometryUtil.GetOutlinePath(path, stroke, true,
                                                                     Transform.Identity))
      {
        return GetPointOnPath(outlinePath, bounds, Transform.Identity, referencePoint, center);
      }
    }

    private static Point2D GetPointOnRectangle(Point2D referencePoint, Rectangle2D bounds,
                                                Point2D center)
    {
      float x, y;
      float dx = referencePoint.X - center.X;
      float dy = referencePoint.Y - center.Y;
      // A horizontal direction would make dx/dy divide by zero, so it is handled apart and goes
      // straight to the left or right side.
      if (dy == 0)
      {
        if (dx > 0)
          x = bounds.Right;
        else
          x = bounds.X;
        y = center.Y;
      }
      else
      {
        double coef = dx / dy;
        double rectCoef = bounds.Width / bounds.Height;
        // A slope steeper than the bounds' width-to-height ratio means the line exits through a
        // vertical side.
        if (Math.Abs(coef) > rectCoef)
        {
          // The point is on the left or the right side
          if (dx < 0)
          {
            x = bounds.X;
            coef = -coef;
          }
          else
            x = bounds.Right;
          // coef was made positive for the left side. For example, in 100 by 50 bounds with
          // direction dx=2 and dy=1, coef is 2 and y is center.Y plus 25.
          y = (float)(center.Y + bounds.Width / (2 * coef));
        }
        else
        {
          // The point is on the top or bottom
          if (dy < 0)
          {
            y = bounds.Y;
            coef = -coef;
          }
          else
            y = bounds.Bottom;
          x = (float)(center.X + (bounds.Height / 2) * coef);
        }
      }
      return new Point2D(x, y);
    }
  }
}
