using System;
using System.Collections;
using System.Collections.Generic;
using Drawing = System.Drawing;
using Drawing2D = System.Drawing.Drawing2D;
using Forms = System.Windows.Forms;

namespace ILOG.Diagrammer.Util {
    /// <summary>Utility class used by editor GraphicObjects.</summary>
    internal static class GeometryUtil {
        /// <summary>
        /// Default hit tolerance of 8 shared by the overloads that take no delta. It is static, so
        /// setting DeltaLine changes it for every caller.
        /// </summary>
        private static float _deltaLine = 8;
        private const float EPSILON_F = 1e-10f;
        private const double EPSILON_D = 1e-10;
        private static Drawing.Graphics _defaultGraphics;


        #region Region

        /// <summary>Test if an object corresponding to the given region is empty.</summary>
        /// <param name="region">The region to test for emptiness.</param>
        /// <returns>A <see cref="System.Boolean">Boolean</see>, true if the given region is empty.</returns>
        public static bool IsRegionEmpty(Drawing.Region region) {
            return region.IsEmpty(GetDefaultGraphics());
        }

        /// <summary>Test if an object corresponding to the given region is empty.</summary>
        /// <param name="region">The region to test for emptiness.</param>
        /// <param name="graphics">The graphics corresponding to the region.</param>
        /// <returns>A <see cref="System.Boolean">Boolean</see>, true if the given region is empty.</returns>
        public static bool IsRegionEmpty(Drawing.Region region, Drawing.Graphics graphics) {
            return region.IsEmpty(GetDefaultGraphics());
        }

        /// <summary>Gets a <see cref="Rectangle2D">Rectangle2D</see> corresponding to a <see cref="System.Drawing.Region">Region</see> graphic outline using the default Graphics.</summary>
        /// <param name="region">The region.</param>
        /// <returns>A <see cref="Rectangle2D">Rectangle2D</see>.</returns>
        public static Rectangle2D GetRegionBounds(Drawing.Region region) {
            return (Rectangle2D)region.GetBounds(GetDefaultGraphics());
        }

        /// <summary>Gets a <see cref="Rectangle2D">Rectangle2D</see> corresponding to a <see cref="System.Drawing.Region">Region</see> graphic outline using the specified graphics.</summary>
        /// <param name="region">The region.</param>
        /// <param name="graphics">The graphics.</param>
        /// <returns>A <see cref="Rectangle2D">Rectangle2D</see>.</returns>
        public static Rectangle2D GetRegionBounds(Drawing.Region region, Drawing.Graphics graphics) {
            return (Rectangle2D)region.GetBounds(GetDefaultGraphics());
        }

        /// <summary>Returns the default Graphics for this desktop.</summary>
        /// <returns>A <see cref="System.Drawing.Graphics">Graphics</see> instance.</returns>
        public static Drawing.Graphics GetDefaultGraphics() {
            // Created once on first use from the desktop window handle, then reused for every
            // later call.
            if (_defaultGraphics == null) {
                // Mono has no user32: there the screen's graphics come from the null window handle.
                IntPtr desktop = Type.GetType("Mono.Runtime") == null ? UnsafeNativeMethods.GetDesktopWindow() : IntPtr.Zero;
                _defaultGraphics = Drawing.Graphics.FromHwnd(desktop);
            }
            return _defaultGraphics;
        }

        /// <summary>Create a <see cref="System.Drawing.Region">Region</see> instance that is an empty region.</summary>
        /// <returns>A <see cref="System.Drawing.Region">Region</see> instance.</returns>
        public static Drawing.Region CreateEmptyRegion() {
            // A new Region covers the whole infinite plane in GDI+, so MakeEmpty is needed to get
            // an empty one.
            Drawing.Region region = new Drawing.Region();
            region.MakeEmpty();
            return region;
        }
        #endregion // Region

        #region Transform
        /// <summary>Compute the transformation that transforms a source rectangle 
        /// into a destination rectangle.</summary>
        /// <param name="source">The source rectangle.</param>
        /// <param name="dest">The destination rectangle.</param>
        /// <param name="align">The aspect ratio alignment to use.</param>
        /// <param name="slice">If true the source is scaled to cover the destination.</param>
        /// <returns>The resulting transform.<para>If the rectangles are not empty then the resulting transform always have the form:
        /// t = (sx 0 x)
        ///     (0 sy y)<br/></para></returns>
        public static Transform ComputeNonNullTransform(Rectangle2D source, Rectangle2D dest, AspectRatioAlignment align, bool slice) {
            // A near-zero source width or height makes the destination size match in that axis, so
            // the scale there is not driven by a near-zero size.
            if (IsNear0(source.Width)) {
                dest.Width = source.Width;
            }
            if (IsNear0(source.Height)) {
                dest.Height = source.Height;
            }
            Transform result = new Transform(source, dest, align, slice);
            // Scale factors near zero are replaced by 1e-6 so the transform stays invertible.
            if (IsNear0(result.M11)) {
                result.M11 = 1.0e-6f;
            }
            if (IsNear0(result.M22)) {
                result.M22 = 1.0e-6f;
            }
            return result;
        }


        /// <summary>Compute the <see cref="Transform">Transform</see> that transforms a source rectangle into a destination rectangle.</summary>
        /// <param name="source">The source <see cref="Rectangle2D">Rectangle</see>.</param>
        /// <param name="dest">The destination <see cref="Rectangle2D">Rectangle</see>.</param>
        /// <returns>The resulting <see cref="Transform">Transform</see>.</returns>
        /// <remarks>If the rectangles are not empty then the resulting transform always have the form:<code>
        /// t = (sx 0 x)
        ///     (0 sy y)
        /// </code>Where (sx,sy) is the scaling factors and (x,y) the translation factors.
        /// <para>If the source rectangle is either a vertical or horizontal segment (width or height near 0) then the width or height of the source rectangle is used for the destination rectangle in this dimension.</para>
        /// <para>If the computed m11 or m22 is zero it is set to a very small number (e-6), so that the transform stays invertible.</para></remarks>
        public static Transform ComputeNonNullTransform(Rectangle2D source, Rectangle2D dest) {
            // A near-zero source width or height makes the destination size match in that axis, so
            // the scale there is not driven by a near-zero size.
            if (IsNear0(source.Width)) {
                dest.Width = source.Width;
            }
            if (IsNear0(source.Height)) {
                dest.Height = source.Height;
            }
            Transform result = new Transform(source, dest);
            // Scale factors near zero are replaced by 1e-6 so the transform stays invertible.
            if (IsNear0(result.M11)) {
                result.M11 = 1.0e-6f;
            }
            if (IsNear0(result.M22)) {
                result.M22 = 1.0e-6f;
            }
            return result;
        }

        /// <remarks>This simply returns <code>Math.Min(Math.Abs(m.ScaleX), Math.Abs(m.ScaleY))</code></remarks>
        public static float GetZoomFactor(Transform m) {
            return Math.Min(Math.Abs(m.ScaleX), Math.Abs(m.ScaleY));
        }

        /// <summary>Finds a approximate of the angle rotation from the new base after the transform is applied.</summary>
        /// <param name="t">A transformation instance.</param>
        /// <returns>The angle between x new axe and the old one.</returns>
        /// <remarks>This function does not give an exact answer but rather do a simple approximation
        /// using the transformation applied to vectors (0,0)-&gt;(10,0).
        /// </remarks>
        public static float GetAngleFromTransform(Transform t) {
            // Both points pass through the transform, so translation cancels and only the
            // direction of the mapped X axis matters.
            Point2D c1 = new Point2D(0.0f, 0.0f);
            Point2D c2 = new Point2D(10.0f, 0.0f);
            Point2D p1 = t.TransformPoint(c1);
            Point2D p2 = t.TransformPoint(c2);
            return GetAngleBetweenVectors(c1, c2, p1, p2);
        }

        /// <remarks>Indicates if the M12 and M21 components of this transformation are near zero.</remarks>
        public static bool IsNotARotation(Transform t) {
            return GeometryUtil.IsNear0(t.M12) && GeometryUtil.IsNear0(t.M21);
        }

        /// <remarks>Indicate if this transfomation has given a rotation with value = mutiple of 90°.</remarks>
        public static bool IsRotationMultipleOf90(Transform t) {
            return IsRotationMultipleOf90(t, 1e-5f);
        }
        public static bool IsRotationMultipleOf90(Transform t, float epsilon) {
            // A 0°/180° rotation leaves only the diagonal terms, and a 90°/270° rotation leaves
            // only the off-diagonal terms. Either pair being near zero counts.
            return (IsNear0(t.M11, epsilon) && IsNear0(t.M22, epsilon)) ||
                (IsNear0(t.M12, epsilon) && IsNear0(t.M21, epsilon));
        }
        #endregion

        internal static bool IsNear0(float f) {
            return (f <= EPSILON_F) && (f >= -EPSILON_F);
        }

        internal static bool IsNear0(float f, float epsilon) {
            return (f <= epsilon) && (f >= -epsilon);
        }

        internal static float RemoveEpsilon(float f, float epsilon) {
            // Example: 2.9999 with epsilon 1e-3 snaps to 3. A value of 2.9 with the same epsilon
            // is kept.
            float f1 = (float)Math.Round(f);
            if (IsNear0(f - f1, epsilon)) {
                return f1;
            }
            return f;
        }

        internal static bool IsNear0(double d) {
            return (d <= EPSILON_D) && (d >= -EPSILON_D);
        }

        internal static bool IsNear0(double d, double epsilon) {
            return (d <= epsilon) && (d >= -epsilon);
        }

        internal static double RemoveEpsilon(double d, double epsilon) {
            double d1 = Math.Round(d);
            if (IsNear0(d - d1, epsilon)) {
                return d1;
            }
            return d;
        }

        /// <summary>Determines the orientation of three points.</summary>
        private static int Turn(Point2D p1, Point2D p2, Point2D p3) {
            // This is twice the signed area of the triangle. Its sign gives the turn direction,
            // and collinear points give 0.
            double result = p1.X * (p2.Y - p3.Y) + p2.X * (p3.Y - p1.Y) + p3.X * (p1.Y - p2.Y);
            return ((result > 0) ? 1 : ((result < 0) ? -1 : 0));
        }


        /// <summary>Rounds a float value.</summary>
        /// <param name="value">The float value to round.</param>
        /// <returns>The rounded float.</returns>
        public static float Round(float value) {
            // This rounds half away from zero, since the int cast truncates. For example, 2.5
            // gives 3 and -2.5 gives -3.
            return (value >= 0.0f) ? (int)(value + 0.5) : (int)(value - 0.5);
        }

        /// <summary>Converts an angle from degrees to radians.</summary>
        /// <param name="angle">The angle to convert.</param>
        /// <returns>The angle in radians.</returns>
        public static float DegreesToRadians(float angle) {
            return (float)(angle * Math.PI / 180.0);
        }

        /// <summary>Converts an angle from radians to degrees.</summary>
        /// <param name="angle">The angle to convert.</param>
        /// <returns>The angle in degrees.</returns>
        public static float RadiansToDegrees(float angle) {
            return (float)(angle * 180.0f / Math.PI);
        }

        /// <summary>Gets the angle made by two given vectors.</summary>
        /// <param name="p1">The origin of vector1.</param>
        /// <param name="p2">The target of vector1.</param>
        /// <param name="p3">The origin of vector2.</param>
        /// <param name="p4">The target of vector2.</param>
        /// <returns>The angle between the two vectors, in degrees within [0;360[.</returns>
        public static float GetAngleBetweenVectors(Point2D p1, Point2D p2, Point2D p3, Point2D p4) {
            double scalAB = (p2.X - p1.X) * (p4.X - p3.X) + (p2.Y - p1.Y) * (p4.Y - p3.Y);
            double normAB = (p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y);
            double normCD = (p4.X - p3.X) * (p4.X - p3.X) + (p4.Y - p3.Y) * (p4.Y - p3.Y);
            if (normAB == 0 && normCD == 0)
                return 0.0f;
            // A zero-length vector has no direction. The angle of the other vector is used,
            // negated when the first vector is the non-zero one.
            if (normAB == 0)
                return AdjustAngle(GetAngleFromVector(p3, p4));
            if (normCD == 0)
                return AdjustAngle(-GetAngleFromVector(p1, p2));

            double norm = Math.Sqrt(normAB * normCD);
            double div = scalAB / norm;
            // there can be small imprecision in the computed number
            double div1 = Math.Max(-1, Math.Min(1, div));

            double angle = Math.Acos(div1);
            // The sign of the cross product turns the unsigned Acos result into a signed angle.
            // Example: (1,0) against (0,1) gives a dot product of 0 and Acos of 90°. s=1 is
            // positive, so the result is 90.
            double s = (p2.X - p1.X) * (p4.Y - p3.Y) - (p4.X - p3.X) * (p2.Y - p1.Y);
            angle = (s < 0) ? -angle : angle;
            float angle2 = (float)((angle / Math.PI) * 180);
            return AdjustAngle(angle2);
        }

        /// <summary>Computes the scale given x and y scale component.</summary>
        internal static float GetScale(float x, float y) {
            // When one component is zero, the other is returned as is, sign included, without a
            // square root.
            if (x == 0) return y;
            if (y == 0) return x;
            return (float)Math.Sqrt(x * x + y * y);
        }

        /// <summary>Gets the width of a <see cref="System.Drawing.Pen">Pen</see> given a <see cref="System.Drawing.Drawing2D.Matrix">Matrix</see>.</summary>
        /// <param name="pen">The <see cref="System.Drawing.Pen">Pen</see>.</param>
        /// <param name="matrix">The <see cref="System.Drawing.Drawing2D.Matrix">Matrix</see>, can be null.</param>
        /// <returns>A Single corresponding to the width of the <see cref="System.Drawing.Pen">Pen</see> within this matrix.</returns>
        internal static float GetWidth(Drawing.Pen pen, Drawing2D.Matrix matrix) {
            if (matrix == null) {
                return pen.Width;
            }
            // Elements 0 and 2 are the matrix column that scales X, and 1 and 3 the column that
            // scales Y. The smaller scale is used. Example: a scale of (2,3) and pen width 1.5
            // give min(2,3)*1.5 = 3.
            double xScale = GetScale(matrix.Elements[0], matrix.Elements[2]);
            double yScale = GetScale(matrix.Elements[1], matrix.Elements[3]);
            double scale = Math.Min(xScale, yScale);
            return (float)(pen.Width * scale);
        }

        /// <summary>Gets the angle (in degrees) made between the x axe and the vector given by two points.</summary>
        /// <param name="p1">Vector origin.</param>
        /// <param name="p2">Vector target.</param>
        public static float GetAngleFromVector(Point2D p1, Point2D p2) {
            return (float)(Math.Atan2(p2.Y - p1.Y, p2.X - p1.X) * 180.0 / Math.PI);
        }

        /// <summary>Adjusts an angle between [-360;360[.</summary>
        /// <param name="angle">The angle to adjust.</param>
        /// <returns>A angle defined in [-360,360[ grades.</returns>
        public static float AdjustOrientedAngle(float angle) {
            double value = angle;

            if (value < 0) {
                for (; value < -360; value += 360.0) {
                }
            }
            while (value >= 360.0) {
                value -= 360.0;
            }
            return (float)value;
        }

        /// <summary>Adjust an angle value between [0,360[.</summary>
        /// <param name="angle">The angle to adjust.</param>
        /// <returns>The angle mod 360 in degrees.</returns>
        public static float AdjustAngle(float angle) {
            double value = angle;
            if (value < 0) {
                // Example: -90 becomes 270, and 725 becomes 5.
                for (; value < 0; value += 360.0) {
                }
            }
            while (value >= 360.0) {
                value -= 360.0;
            }
            return (float)value;
        }


        // ************************ general 2D maths ***************************

        /// <summary>Gets the square distance between a point and a segment.</summary>
        /// <param name="a">The origin of the segment.</param>
        /// <param name="b">The target of the segment.</param>
        /// <param name="p">The point in 2D space.</param>
        /// <returns>The square distance between the point and the segment.</returns>
        /// <example>The segment is define by a and b. p is the 2D point in space. PointSource returned is
        /// the intersection of the segment and the line perpendicular to this segment and passing by p.
        /// <br/>So the returned distance may be the distance between p and:
        /// <ul><li>PointSource if PointSource is within the segment.</li><li>The segment vertex if PointSource is outside the segment.</li></ul>
        /// </example>
        /// <remarks>This function assumes segment is defined with points = (a,b).</remarks>
        public static double DistanceToSegment(Point2D a, Point2D b, Point2D p) {
            double r, s;
            r = (p.X - a.X) * (b.X - a.X) + (p.Y - a.Y) * (b.Y - a.Y);
            if (r < 0.0) {
                return (p.X - a.X) * (p.X - a.X) + (p.Y - a.Y) * (p.Y - a.Y);
            }
            r = (b.X - p.X) * (b.X - a.X) + (b.Y - p.Y) * (b.Y - a.Y);
            if (r < 0.0) {
                return (p.X - b.X) * (p.X - b.X) + (p.Y - b.Y) * (p.Y - b.Y);
            }
            // This is the squared perpendicular distance, cross²/length², used when the projection
            // falls within the segment. The earlier branches return the squared distance to the
            // nearer endpoint.
            s = (p.Y - a.Y) * (b.X - a.X) - (p.X - a.X) * (b.Y - a.Y);
            return s * s / ((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
        }


        /// <summary>Gets the scalar of two vector given 4 points.</summary>
        /// <param name="a1">Vector 1 origin.</param>
        /// <param name="a2">Vector 1 target.</param>
        /// <param name="b1">Vector 2 origin.</param>
        /// <param name="b2">Vector 2 target.</param>
        /// <returns>The scalar product.</returns>
        public static double GetScalar(Point2D a1, Point2D a2, Point2D b1, Point2D b2) {
            double x1 = a2.X - a1.X;
            double y1 = a2.Y - a1.Y;
            double x2 = b2.X - b1.X;
            double y2 = b2.Y - b1.Y;
            return (float)(x1 * x2 + y1 * y2);
        }

        /// <summary>Gets the square distance separating 2 points.</summary>
        /// <param name="p1">The first point.</param>
        /// <param name="p2">The second point.</param>
        /// <returns>The square distance between the two points.</returns>
        public static double GetSquareDistance(Point2D p1, Point2D p2) {
            double x = (p2.X - p1.X);
            double y = (p2.Y - p1.Y);
            return x * x + y * y;
        }

        /// <summary>Gets the distance separating two points.</summary>
        /// <param name="p1">The first point.</param>
        /// <param name="p2">The second point.</param>
        /// <returns>The distance between the two points.</returns>
        public static float GetDistance(Point2D p1, Point2D p2) {
            double x = (p2.X - p1.X);
            double y = (p2.Y - p1.Y);
            return (float)Math.Sqrt(x * x + y * y);
        }

        /// <summary>Gets the absolute distance from x and y components.</summary>
        public static float GetDistance(float x, float y) {
            double x1 = x;
            double y1 = y;
            return (float)Math.Sqrt(x1 * x1 + y1 * y1);
        }

        /// <summary>Gets the absolute distance of a point.</summary>
        public static float GetDistance(Point2D v) {
            double x = v.X;
            double y = v.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }

        /// <summary>Gets the point at the middle of two points.</summary>
        /// <param name="p1">The first point.</param>
        /// <param name="p2">The second point.</param>
        /// <returns>The center of the two points.</returns>
        public static Point2D GetCenter(Point2D p1, Point2D p2) {
            return new Point2D((float)(((double)p2.X - p1.X) / 2 + p1.X), (float)(((double)p2.Y - p1.Y) / 2 + p1.Y));
        }

        /// <summary>Gets the center of a rectangle.</summary>
        /// <param name="rect">The rectangle from which to find the center.</param>
        /// <returns>The center of a rectangle</returns>
        public static Point2D GetCenter(Rectangle2D rect) {
            return rect.Center;
        }
        #region PointF conversions

        /// <summary>Converts an array of <see cref="Point2D">Point2D</see> into an array of <see cref="System.Drawing.PointF">PointF</see>.</summary>
        /// <param name="pts">Array of points to convert.</param>
        /// <param name="t">Transform to apply to the points prior to conversion.</param>
        /// <returns>An array of <see cref="System.Drawing.PointF">PointF</see>.</returns>
        public static Drawing.PointF[] ConvertToPointF(Point2D[] pts, Transform t) {
            t.TransformPoints((IList<Point2D>)pts);
            Drawing.PointF[] points = new Drawing.PointF[pts.Length];
            for (int i = 0; i < points.Length; i++)
                points[i] = new Drawing.PointF(pts[i].X, pts[i].Y);
            return points;
        }

        /// <summary>Converts an array of <see cref="System.Drawing.PointF">PointF</see> into an array of <see cref="Point2D">Point2D</see>.</summary>
        /// <param name="pts">Array of <see cref="System.Drawing.PointF">PointF</see> to convert.</param>
        /// <param name="m">Matrix to apply to the PointF prior to conversion.</param>
        /// <returns>An array of <see cref="Point2D">Point2D</see>.</returns>
        public static Point2D[] ConvertToPoint2D(Drawing.PointF[] pts, Drawing2D.Matrix m) {
            if (m != null && !m.IsIdentity) {
                // Matrix.TransformPoints writes into the given array, so the caller's array holds
                // the transformed points afterward.
                m.TransformPoints(pts);
            }
            Point2D[] points = new Point2D[pts.Length];
            for (int i = 0; i < pts.Length; i++)
                points[i] = new Point2D(pts[i].X, pts[i].Y);
            return points;
        }
        #endregion

        #region Rectangle2D conversion
        /// <summary>Gets the four points describing a rectangle</summary>
        /// <returns>An ordered array of points corresponding to the four points of a rectangle <para><ul><li>0: Top-left point of the rectangle.</li>
        /// <li>1: Top-right point of the rectangle.</li><li>2: Bottom-right point of the rectangle.</li>
        /// <li>3: Bottom-left point of the rectangle.</li></ul></para></returns>
        public static Point2D[] GetPointsFromRectangle(Rectangle2D rect) {
            return new Point2D[] { rect.TopLeft, rect.TopRight, rect.BottomRight, rect.BottomLeft };
        }

        /// <summary>Gets the point corresponding to the rectangle alignment.</summary>
        /// <param name="rect">The rectangle.</param>
        /// <param name="alignment">A <see cref="System.Drawing.ContentAlignment">ContentAlignment</see> element.</param>
        /// <returns>The desired inner rectangle point.</returns>
        public static Point2D GetPointFromAlignment(Rectangle2D rect, Drawing.ContentAlignment alignment) {
            switch (alignment) {
            case Drawing.ContentAlignment.TopLeft:
                return new Point2D(rect.Left, rect.Top);
            case Drawing.ContentAlignment.TopCenter:
                return new Point2D(rect.Left + rect.Width / 2, rect.Top);
            case Drawing.ContentAlignment.TopRight:
                return new Point2D(rect.Right, rect.Top);
            case Drawing.ContentAlignment.MiddleLeft:
                return new Point2D(rect.Left, rect.Top + rect.Height / 2);
            case Drawing.ContentAlignment.MiddleCenter:
                return new Point2D(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
            case Drawing.ContentAlignment.MiddleRight:
                return new Point2D(rect.Right, rect.Top + rect.Height / 2);
            case Drawing.ContentAlignment.BottomLeft:
                return new Point2D(rect.Left, rect.Bottom);
            case Drawing.ContentAlignment.BottomCenter:
                return new Point2D(rect.Left + rect.Width / 2, rect.Bottom);
            case Drawing.ContentAlignment.BottomRight:
                return new Point2D(rect.Right, rect.Bottom);
            }
            // Values not listed above give the top-right corner.
            return new Point2D(rect.Right, rect.Top);
        }
        #endregion

        #region ContentAlignment

        /// <summary>Gets the corresponding <see cref="System.Drawing.ContentAlignment">ContentAlignment</see> element from a given angle.</summary>
        /// <param name="angle">The angle in degrees.</param>
        /// <returns>The desired <see cref="System.Drawing.ContentAlignment">ContentAlignment</see> element.</returns>
        public static Drawing.ContentAlignment GetAlignmentFromAngle(float angle) {
            angle = AdjustAngle(angle);
            // Each alignment covers a 45° sector centered on a multiple of 45°. With Y growing
            // downward, 90° points to the bottom. Angles in [337.5, 22.5) fall through to
            // MiddleRight.
            if (angle >= 22.5 && angle < 67.5) {
                return Drawing.ContentAlignment.BottomRight;
            }
            if (angle >= 67.5 && angle < 112.5) {
                return Drawing.ContentAlignment.BottomCenter;
            }
            if (angle >= 112.5 && angle < 157.5) {
                return Drawing.ContentAlignment.BottomLeft;
            }
            if (angle >= 157.5 && angle < 202.5) {
                return Drawing.ContentAlignment.MiddleLeft;
            }
            if (angle >= 202.5 && angle < 247.5) {
                return Drawing.ContentAlignment.TopLeft;
            }
            if (angle >= 247.5 && angle < 292.5) {
                return Drawing.ContentAlignment.TopCenter;
            }
            if (angle >= 292.5 && angle < 337.5) {
                return Drawing.ContentAlignment.TopRight;
            }
            return Drawing.ContentAlignment.MiddleRight;
        }

        /// <summary>Gets the angle in degrees for a given <see cref="System.Drawing.ContentAlignment">ContentAlignment</see> element.</summary>
        /// <param name="alignment">The <see cref="System.Drawing.ContentAlignment">ContentAlignment</see> element.</param>
        /// <returns>The corresponding angle from the given element alignment.</returns>
        public static float GetAngleFromAlignment(Drawing.ContentAlignment alignment) {
            // This inverts GetAlignmentFromAngle for the eight outer alignments. MiddleRight and
            // any other value, including MiddleCenter, give 0.
            switch (alignment) {
            case Drawing.ContentAlignment.BottomRight:
                return 45.0f;
            case Drawing.ContentAlignment.BottomCenter:
                return 90.0f;
            case Drawing.ContentAlignment.BottomLeft:
                return 135.0f;
            case Drawing.ContentAlignment.MiddleLeft:
                return 180.0f;
            case Drawing.ContentAlignment.TopLeft:
                return 225.0f;
            case Drawing.ContentAlignment.TopCenter:
                return 270.0f;
            case Drawing.ContentAlignment.TopRight:
                return 315.0f;
            }
            return 0.0f;
        }

        /// <summary>Gets a cursor from a <see cref="System.Drawing.ContentAlignment">ContentAlignment</see> value.</summary>
        /// <param name="alignment">The given <see cref="System.Drawing.ContentAlignment">ContentAlignment</see></param>
        /// <returns>A <see cref="System.Windows.Forms.Cursor">Cursor</see>.</returns>
        public static Forms.Cursor GetCursorFromAlignment(Drawing.ContentAlignment alignment) {
            // Opposite handles share a cursor because they resize along the same diagonal or axis.
            switch (alignment) {
            case Drawing.ContentAlignment.BottomRight:
                return Forms.Cursors.SizeNWSE;
            case Drawing.ContentAlignment.BottomCenter:
                return Forms.Cursors.SizeNS;
            case Drawing.ContentAlignment.BottomLeft:
                return Forms.Cursors.SizeNESW;
            case Drawing.ContentAlignment.MiddleLeft:
                return Forms.Cursors.SizeWE;
            case Drawing.ContentAlignment.TopLeft:
                return Forms.Cursors.SizeNWSE;
            case Drawing.ContentAlignment.TopCenter:
                return Forms.Cursors.SizeNS;
            case Drawing.ContentAlignment.TopRight:
                return Forms.Cursors.SizeNESW;
            }
            return Forms.Cursors.SizeWE;
        }
        #endregion

        #region List<PointF> conversion

        /// <summary>Gets the rectangle bounds of an array of points.</summary>
        /// <param name="points">The array of points.</param>
        /// <returns>A <see cref="Rectangle2D">Rectangle2D</see> instance within the bounds given by the points.</returns>
        public static Rectangle2D GetRectangleFromPoints(IList<Drawing.PointF> points) {
            bool first = true;
            float minx = 0.0f;
            float miny = 0.0f;
            float maxx = 0.0f;
            float maxy = 0.0f;
            for (int i = 0, num = points.Count; i < num; i++) {
                Drawing.PointF p = points[i];
                if (first) {
                    minx = maxx = p.X;
                    miny = maxy = p.Y;
                    first = false;
                } else {
                    // The else-if works because the first point set both min and max. An empty
                    // input gives Rectangle2D.Invalid.
                    if (p.X < minx) minx = p.X;
                    else if (p.X > maxx) maxx = p.X;
                    if (p.Y < miny) miny = p.Y;
                    else if (p.Y > maxy) maxy = p.Y;
                }
            }
            if (!first)
                return new Rectangle2D(minx, miny, maxx - minx, maxy - miny);
            return Rectangle2D.Invalid;
        }
        #endregion

        #region Point2D conversion
        /// <summary>Gets the rectangle bounds of an array of points.</summary>
        /// <param name="points">The array of points.</param>
        /// <returns>A <see cref="Rectangle2D">Rectangle2D</see> instance within the bounds given by the points.</returns>
        public static Rectangle2D GetRectangleFromPoints(IEnumerable<Point2D> points) {
            bool first = true;
            float minx = 0.0f;
            float miny = 0.0f;
            float maxx = 0.0f;
            float maxy = 0.0f;
            foreach (Point2D p in points) {
                if (first) {
                    minx = maxx = p.X;
                    miny = maxy = p.Y;
                    first = false;
                } else {
                    // The else-if works because the first point set both min and max. An empty
                    // input gives Rectangle2D.Invalid.
                    if (p.X < minx) minx = p.X;
                    else if (p.X > maxx) maxx = p.X;
                    if (p.Y < miny) miny = p.Y;
                    else if (p.Y > maxy) maxy = p.Y;
                }
            }
            if (!first)
                return new Rectangle2D(minx, miny, maxx - minx, maxy - miny);
            return Rectangle2D.Invalid;
        }
        #endregion

        #region Text allignment conversions

        /// <summary>Gets the <see cref="System.Drawing.StringAlignment">StringAlignment</see> element from a <see cref="HorizontalTextAlignment">HorizontalTextAlignment</see>element.</summary>
        /// <param name="align">The <see cref="HorizontalTextAlignment">HorizontalTextAlignment</see> element.</param>
        /// <returns>A <see cref="System.Drawing.StringAlignment">StringAlignment</see> element.</returns>
        public static Drawing.StringAlignment GetStringAlignment(HorizontalTextAlignment align) {
            switch (align) {
            case HorizontalTextAlignment.Center:
                return Drawing.StringAlignment.Center;
            case HorizontalTextAlignment.Left:
                return Drawing.StringAlignment.Near;
            default:
                return Drawing.StringAlignment.Far;
            }
        }

        /// <summary>Gets the <see cref="System.Drawing.StringAlignment">StringAlignment</see> element from a<see cref="VerticalTextAlignment">VerticalTextAlignment</see> element.</summary>
        /// <param name="align">The <see cref="VerticalTextAlignment">VerticalTextAlignment</see> element.</param>
        /// <returns>A <see cref="System.Drawing.StringAlignment">StringAlignment</see> element.</returns>
        public static Drawing.StringAlignment GetStringAlignment(VerticalTextAlignment align) {
            switch (align) {
            case VerticalTextAlignment.Top:
                return Drawing.StringAlignment.Near;
            case VerticalTextAlignment.Bottom:
                return Drawing.StringAlignment.Far;
            default:
                return Drawing.StringAlignment.Center;
            }
        }

        /// <summary>Gets the <see cref="HorizontalTextAlignment">TextAlignment</see> element from a <see cref="System.Drawing.StringAlignment">StringAlignment</see>element.</summary>
        /// <param name="align">The <see cref="System.Drawing.StringAlignment">StringAlignment</see> element.</param>
        /// <returns>A <see cref="HorizontalTextAlignment">TextAlignment</see> element.</returns>
        public static HorizontalTextAlignment GetHorizontalTextAlignment(Drawing.StringAlignment align) {
            switch (align) {
            case Drawing.StringAlignment.Center:
                return HorizontalTextAlignment.Center;
            case Drawing.StringAlignment.Near:
                return HorizontalTextAlignment.Left;
            default:
                return HorizontalTextAlignment.Right;
            }
        }

        /// <summary>Gets the <see cref="VerticalTextAlignment">TextAlignment</see> element from a <see cref="System.Drawing.StringAlignment">StringAlignment</see> element.</summary>
        /// <param name="align">The <see cref="System.Drawing.StringAlignment">StringAlignment</see> element.</param>
        /// <returns>A <see cref="VerticalTextAlignment">TextAlignment</see> element.</returns>
        public static VerticalTextAlignment GetVerticalTextAlignment(Drawing.StringAlignment align) {
            switch (align) {
            case Drawing.StringAlignment.Near:
                return VerticalTextAlignment.Top;
            case Drawing.StringAlignment.Far:
                return VerticalTextAlignment.Bottom;
            default:
                return VerticalTextAlignment.Center;
            }
        }
        #endregion

        #region Hit test functions

        /// <summary>Gets or sets the distance tolerance used when hit-testing lines.</summary>
        public static float DeltaLine {
            get {
                return _deltaLine;
            }
            set {
                _deltaLine = value;
            }
        }

        /// <summary>Tests if the given point is inside the ellipse defined by the given rectangle.</summary>
        /// <param name="point">The point to test.</param>
        /// <param name="rect">The rectangle diagnonal delimiting the ellipse.</param>
        public static bool PointInEllipse(Point2D point, Rectangle2D rect) {
            // The bounding rectangle test rejects far points quickly. Points within it are checked
            // against the normalized ellipse equation.
            if (!rect.Contains(point))
                return false;
            Point2D center = GetCenter(rect);
            double dx = point.X - center.X;
            double dy = point.Y - center.Y;
            double width = rect.Width / 2;
            double height = rect.Height / 2;
            return ((dx * dx) / (width * width) + (dy * dy) / (height * height)) <= 1;
        }

        /// <summary>Computes if a point is inside a circle.</summary>
        /// <param name="point">The point to test.</param>
        /// <param name="center">The center of the circle.</param>
        /// <param name="radius">The radius of the circle.</param>
        /// <returns>True if the point is inside the circle, false otherwise.</returns>
        public static bool PointInCircle(Point2D point, Point2D center, float radius) {
            double dx = point.X - center.X;
            double dy = point.Y - center.Y;
            double r2 = radius * radius;
            // This is equivalent to a squared-distance comparison with the squared radius.
            return (dx * dx) / r2 + (dy * dy) / r2 <= 1;
        }

        /// <summary>Computes if a point is inside lines.</summary>
        /// <param name="point">The point to test.</param>
        /// <param name="points">The line points.</param>
        /// <param name="closed">States if the shape is closed at the end.</param>
        /// <returns>True if the point is inside the lines, false otherwise.</returns>
        public static bool PointInLines(Point2D point, Point2D[] points, bool closed) {
            return PointInLines(point, points, _deltaLine, closed);
        }

        /// <summary>Computes if a point is inside lines.</summary>
        /// <param name="point">The point to test.</param>
        /// <param name="points">The line points.</param>
        /// <param name="delta">The allowed distance from the lines.</param>
        /// <param name="closed">States if the shape is closed at the end.</param>
        /// <returns>True if the point is inside the lines, false otherwise.</returns>
        public static bool PointInLines(Point2D point, Point2D[] points, float delta, bool closed) {
            if (points.Length == 0)
                return false;
            // A single point needs an exact match, and delta is ignored.
            if (points.Length == 1)
                return point == (points[0]);
            if (points.Length == 2) {
                return PointInLine(point, points[0], points[1], delta);
            }
            for (int i = 0; i < points.Length - 1; i++) {
                if (PointInLine(point, points[i], points[i + 1], delta)) {
                    return true;
                }
            }
            if (closed) {
                // Closed shapes add the edge from the last point back to the first.
                return PointInLine(point, points[0], points[points.Length - 1], delta);
            }
            return false;
        }

        /// <summary>Computes if a point is inside lines.</summary>
        /// <param name="point">The point to test.</param>
        /// <param name="points">The line points.</param>
        /// <param name="delta">The allowed distance from the lines.</param>
        /// <returns>True if the point is inside the lines, false otherwise.</returns>
        public static bool PointInLines(Point2D point, Point2D[] points, float delta) {
            return PointInLines(point, points, delta, false);
        }

        /// <summary>Computes if a point is inside lines.</summary>
        /// <param name="point">The point to test.</param>
        /// <param name="points">The line points.</param>
        /// <returns>True if the point is inside the lines, false otherwise.</returns>
        public static bool PointInLines(Point2D point, Point2D[] points) {
            return PointInLines(point, points, _deltaLine, false);
        }

        /// <summary>Computes if a point is inside a line.</summary>
        /// <param name="point">The point to test.</param>
        /// <param name="from">The start of the line.</param>
        /// <param name="to">The end of the line.</param>
        /// <param name="delta">The allowed distance from the line.</param>
        /// <returns>True if the point is inside the line, false otherwise.</returns>
        public static bool PointInLine(Point2D point, Point2D from, Point2D to, float delta) {
            return PointInLine(point.X, point.Y, from.X, from.Y, to.X, to.Y, delta, false);
        }

        /// <summary>Computes if a point is inside a line.</summary>
        /// <param name="point">The point to test.</param>
        /// <param name="from">The start of the line.</param>
        /// <param name="to">The end of the line.</param>
        /// <returns>True if the point is inside the line, false otherwise.</returns>
        public static bool PointInLine(Point2D point, Point2D from, Point2D to) {
            return PointInLine(point.X, point.Y, from.X, from.Y, to.X, to.Y, _deltaLine, false);
        }

        /// <summary>Computes if a point is inside a line.</summary>
        /// <param name="pointX">The X coordinate of the point to test.</param>
        /// <param name="pointY">The Y coordinate of the point to test.</param>
        /// <param name="fromX">The X coordinate of the start of the line.</param>
        /// <param name="fromY">The Y coordinate of the start of the line.</param>
        /// <param name="toX">The X coordinate of the end of the line.</param>
        /// <param name="toY">The Y coordinate of the end of the line.</param>
        /// <param name="delta">The allowed distance from the line.</param>
        /// <param name="noMarginAtExtremities">States if points beyond the line extremities are rejected.</param>
        /// <returns>True if the point is inside the line, false otherwise.</returns>
        private static bool PointInLine(float pointX, float pointY, float fromX, float fromY, float toX, float toY, float delta, bool noMarginAtExtremities) {
            // An exact hit on either endpoint is accepted even with a zero delta.
            if ((pointX == fromX && pointY == fromY) || (pointX == toX && pointY == toY)) {
                return true;
            }

            double r, s, d;
            float minx = Math.Min(fromX, toX);
            float miny = Math.Min(fromY, toY);
            // The segment's box is grown by delta on every side, so far points are rejected before
            // any products are computed.
            float width = Math.Max(fromX, toX) - minx + 2 * delta;
            float height = Math.Max(fromY, toY) - miny + 2 * delta;
            minx -= delta;
            miny -= delta;

            if (pointX < minx || pointX > minx + width || pointY < miny || pointY > miny + height) {
                return false;
            }

            // A negative r means the point projects before 'from', so the distance to 'from' is
            // used. In the next branch, the same test against 'to' selects the other end.
            r = (pointX - fromX) * (toX - fromX) + (pointY - fromY) * (toY - fromY);
            if (r < 0.0) {
                if (noMarginAtExtremities) {
                    return false;
                }
                d = (pointX - fromX) * (pointX - fromX) + (pointY - fromY) * (pointY - fromY);
            } else {
                r = (toX - pointX) * (toX - fromX) + (toY - pointY) * (toY - fromY);
                if (r < 0.0) {
                    if (noMarginAtExtremities) {
                        return false;
                    }
                    d = (pointX - toX) * (pointX - toX) + (pointY - toY) * (pointY - toY);
                } else {
                    s = (pointY - fromY) * (toX - fromX) - (pointX - fromX) * (toY - fromY);
                    // This is the squared perpendicular distance, cross²/length². Example: from
                    // (0,0) to (10,0) and point (5,3) give s=30 and d=900/100=9. With delta 8, 9
                    // <= 64 is a hit.
                    d = s * s / ((toX - fromX) * (toX - fromX) + (toY - fromY) * (toY - fromY));
                }
            }

            // The squared values are compared, so no square root is needed.
            return d <= delta * delta;
        }
        #endregion

        #region Intersection
        /// <summary>Gets the intersection between two segments.</summary>
        /// <param name="p1SA">Extremity of first segment.</param>
        /// <param name="p2SA">Extremity of first segment.</param>
        /// <param name="p1SB">Extremity of second segment.</param>
        /// <param name="p2SB">Extremity of second segment.</param>
        /// <returns>The <see cref="Point2D.Invalid">Invalid point</see> if the two segment do not intersect, a new point representing the intersection point otherwise.</returns>
        /// <remarks>
        /// Take care, it is not the intersection of the two lines, but the one of the segments.<br/>
        /// An intersection of the supporting lines that lies outside either segment is not a valid result, so this method returns an invalid point in that case.</remarks>
        public static Point2D GetSegmentIntersection(Point2D p1SA, Point2D p2SA, Point2D p1SB, Point2D p2SB) {
            Point2D ptIntersect = GeometryUtil.GetLineIntersection(p1SA, p2SA, p1SB, p2SB);
            if (ptIntersect.IsInvalid) {
                return ptIntersect;
            }

            double norm = GetSquareDistance(p1SA, p2SA);
            // The dot product projects the intersection onto segment A. It lies on the segment
            // only when the projection is within [0, |A|²], and both endpoints are included.
            // Segment B is checked the same way.
            double scal = GetScalar(p1SA, p2SA, p1SA, ptIntersect);
            if (scal < 0 || scal > norm) {
                return Point2D.Invalid;
            }
            norm = GetSquareDistance(p1SB, p2SB);
            scal = GetScalar(p1SB, p2SB, p1SB, ptIntersect);
            if (scal < 0 || scal > norm) {
                return Point2D.Invalid;
            }
            return ptIntersect;
        }

        /// <summary>Gets the intersection point of two line.</summary>
        /// <param name="p1LA">Point one of line one.</param>
        /// <param name="p2LA">Point two of line one.</param>
        /// <param name="p1LB">Point one of line two.</param>
        /// <param name="p2LB">Point two of line two.</param>
        /// <returns>A <see cref="Point2D.Invalid">Point2D.Invalid</see> if the lines are parallel, a new point indicating the intersection otherwise.</returns>
        /// <remarks>
        /// Take care, it is not the intersection of the two segment, but the one of the lines defined by the two segments.
        /// <para>The line defined by <c>(0,0)-(20,0)</c> and the line defined by <c>(30,0)-(45,0)</c> are parallel, so this method will return an invalid point.</para></remarks>
        public static Point2D GetLineIntersection(Point2D p1LA, Point2D p2LA, Point2D p1LB, Point2D p2LB) {
            return GetLineIntersection(p1LA.X, p1LA.Y, p2LA.X, p2LA.Y, p1LB.X, p1LB.Y, p2LB.X, p2LB.Y);
        }

        /// <summary>Gets the intersection point of two line.</summary>
        /// <param name="ax1">X coordinate of point one of line one.</param>
        /// <param name="ay1">Y coordinate of point one of line one.</param>
        /// <param name="ax2">X coordinate of point two of line one.</param>
        /// <param name="ay2">Y coordinate of point two of line one.</param>
        /// <param name="bx1">X coordinate of point one of line two.</param>
        /// <param name="by1">Y coordinate of point one of line two.</param>
        /// <param name="bx2">X coordinate of point two of line two.</param>
        /// <param name="by2">Y coordinate of point two of line two.</param>
        /// <returns>A <see cref="Point2D.Invalid">Point2D.Invalid</see> if the lines are parallel, a new point indicating the intersection otherwise.</returns>
        public static Point2D GetLineIntersection(float ax1, float ay1, float ax2, float ay2, float bx1, float by1, float bx2, float by2) {
            double d1 = (double)ax2 - ax1;
            double d2 = (double)ay2 - ay1;
            double d3 = (double)bx2 - bx1;
            double d4 = (double)by2 - by1;
            double v1 = d1 * d4;
            double v2 = d3 * d2;
            Point2D result = Point2D.Invalid;
            // v1 - v2 is the cross product of the two direction vectors. Equal values mean
            // parallel lines or a zero-length segment, and no single intersection exists. The
            // comparison is exact, with no tolerance.
            if (v1 == v2) {
                return result;
            }
            // A vertical line fixes X exactly, so its coordinate is copied to avoid rounding.
            // Horizontal lines fix Y the same way below.
            if (ax1 == ax2) {
                result.X = ax1;
            } else if (bx1 == bx2) {
                result.X = bx1;
            } else {
                // Example: (0,0)-(10,10) against (0,10)-(10,0) gives d1=10, d2=10, d3=10, d4=-10,
                // v1=-100, v2=100. X = (0 + 0 + 10*10*10)/200 = 5, and Y = (0 - 10*100 + 0)/(-200)
                // = 5.
                result.X = (float)((ax1 * v2 - bx1 * v1 + (by1 - ay1) * d1 * d3) / (v2 - v1));
            }
            if (ay1 == ay2) {
                result.Y = ay1;
            } else if (by1 == by2) {
                result.Y = by1;
            } else {
                result.Y = (float)((ay1 * v1 - by1 * v2 + (bx1 - ax1) * d2 * d4) / (v1 - v2));
            }
            return result;
        }

        /// <summary>Gets a point of an ellipse corresponding to an angle.</summary>
        /// <param name="rect">The rectangle of the ellipse.</param>
        /// <param name="angle">The angle in degrees.</param>
        public static Point2D GetPointOnArc(Rectangle2D rect, double angle) {
            double a = rect.Width / 2; // width of the ellipse
            double b = rect.Height / 2; // height of the ellipse
            double ang = angle / 180 * Math.PI;

            // For Ellipse (angles are not sustained, as in circle)
            //following distance is same for circle as well as ellipse, 
            //but in case of ellipse function is non linear.
            ang = Math.Atan(Math.Tan(ang) * rect.Width / rect.Height);

            // for ellipse we need to adjust angle (coz of non uniform width and height 
            // atan will not exactly hold angle in the range)
            if (angle >= 0 && angle <= 90)
                ang += 0;
            else if (angle > 90 && angle <= 270)
                ang += Math.PI;
            else if (angle > 270 && angle <= 360)
                ang += 2 * Math.PI;

            double x = a * Math.Cos(ang);
            double y = b * Math.Sin(ang);

            // The offset is from the ellipse center, which is the rectangle origin plus the half
            // sizes.
            return new Point2D((float)(rect.X + a + x), (float)(rect.Y + b + y));
        }

        /// <summary>Gets a point from a segment defined by the given value.</summary>
        /// <param name="from">The start of the segment.</param>
        /// <param name="to">The end of the segment.</param>
        /// <param name="value">The relative position on the segment. 0 and 1 correspond to the start and the end point.</param>
        /// <returns>The corresponding point.</returns>
        public static Point2D GetPointOnSegment(Point2D from, Point2D to, double value) {
            if (from == to) {
                return from;
            }
            if (value == 0.0) {
                return from;
            }
            if (value == 1.0) {
                return to;
            }
            // Values outside [0,1] extrapolate beyond the ends along the same line.
            double x = to.X - from.X;
            double y = to.Y - from.Y;
            return new Point2D((float)(from.X + x * value), (float)(from.Y + y * value));
        }

        /// <summary>Tests if a given rectangle contains all the points in a given array.</summary>
        /// <param name="rect">The rectangle.</param>
        /// <param name="points">The points.</param>
        /// <returns>true if all the given points are inside this rectangle, false otherwise.</returns>
        public static bool RectContainsPoints(Rectangle2D rect, Point2D[] points) {
            // An empty rectangle or an empty array always gives false.
            if (rect.IsEmpty || points.Length == 0)
                return false;
            for (int i = 0; i < points.Length; i++) {
                if (!rect.Contains(points[i]))
                    return false;
            }
            return true;
        }

        /// <summary>Tests if a horizontal ray from a point crosses a segment.</summary>
        /// <param name="point">The point.</param>
        /// <param name="from">Extremity of the segment.</param>
        /// <param name="to">Extremity of the segment.</param>
        /// <param name="dir">Direction count, updated when there is an intersection.</param>
        /// <returns>True if there is an intersection, false otherwise.</returns>
        public static bool IntersectHorizontal(Point2D point, Point2D from, Point2D to, ref int dir) {
            double r = ((double)to.Y - from.Y) * ((double)from.X - point.X) + ((double)point.Y - from.Y) * ((double)to.X - from.X);
            bool result = false;
            // The edge covers the half-open range [lower Y, upper Y). A vertex shared by two edges
            // is therefore counted once, and horizontal edges are never counted. The sign of r
            // tells on which side of the edge the point lies, so only crossings to one side count.
            if (to.Y > from.Y) {
                if (r >= 0.0 && point.Y >= from.Y && point.Y < to.Y) {
                    result = true;
                }
            } else if (r < 0.0 && point.Y >= to.Y && point.Y < from.Y) {
                result = true;
            }
            if (result) {
                // The crossing direction comes from whether 'from' lies below or above the ray.
                // When 'from' is on the ray, the side of 'to' is used instead. The winding count
                // then sums these +1/-1 values.
                double h = from.Y - point.Y;
                if (h > 0) {
                    dir++;
                } else if (h < 0) {
                    dir--;
                } else if (to.Y < point.Y) {
                    dir++;
                } else if (to.Y > point.Y) {
                    dir--;
                }
            }
            return result;
        }

        /// <summary>Look if a given point is within a polygon.</summary>
        /// <param name="points">The polygon points.</param>
        /// <param name="point">The point to test.</param>
        /// <param name="inflate">Inflator used to delimitate the corners of the polygon.</param>
        /// <param name="windingRule">Polygon filling rule.</param>
        /// <returns>true if <c>point</c> is within the polygon defined by <c>points</c>, false otherwise.</returns>
        /// <example>
        /// Here is an example on how to use this method:
        /// <code>if (PolygonContains(controlPoints, new Point2D(e.X, e.Y), 0, false)) {
        ///     // mouse event is inside the polygon
        /// }</code></example>
        public static bool PolygonContains(Point2D[] points, Point2D point, float inflate, bool windingRule) {
            if (points.Length == 0)
                return false;
            Point2D from = points[0];
            Point2D to = points[points.Length - 1];
            // The closing edge from the last point to the first is tested first, so the polygon is
            // always treated as closed. Points within inflate of any edge count as inside before
            // the fill rule is applied.
            if (PointInLine(point, to, from, inflate))
                return true;

            int dir = 0;
            bool intersects = IntersectHorizontal(point, to, from, ref dir);
            int crossCount = intersects ? 1 : 0;

            for (int i = 1; i < points.Length; i++) {
                to = from;
                from = points[i];
                if (PointInLine(point, to, from, inflate))
                    return true;
                if (IntersectHorizontal(point, to, from, ref dir)) {
                    crossCount++;
                }
            }
            // The winding rule is inside when the net direction is non-zero. Otherwise the
            // even-odd rule is inside when the crossing count is odd.
            if (windingRule) {
                if (dir == 0) {
                    return false;
                }
            } else if ((crossCount & 0x01) == 0x00) {
                return false;
            }
            return true;
        }

        /// <summary>Computes if a point is inside a region defined by points.</summary>
        /// <param name="points">The points defining the region.</param>
        /// <param name="point">The point to test.</param>
        /// <returns>True if the point is inside the points region, false otherwise.</returns>
        public static bool PolygonContains(Point2D[] points, Point2D point) {
            double xi, yi, xj, yj;
            int i, j;
            int pos = 0;
            int npoints = points.Length;
            double x = point.X;
            double y = point.Y;
            // j trails i, starting at the last index, so the closing edge is included. An empty
            // array never enters the loop and gives false.
            for (i = 0, j = npoints - 1; i < npoints; j = i++) {
                xi = points[i].X; yi = points[i].Y;
                xj = points[j].X; yj = points[j].Y;
                // Each edge whose Y span covers y in half-open form toggles the parity when the
                // point is on the matching side. Multiplying instead of dividing avoids dividing
                // by the edge height.
                if ((((yi <= y) && (y < yj)) &&
                     ((((yj - yi) * (x - xi))) < ((xj - xi) * (y - yi)))) ||
                    (((yj <= y) && (y < yi)) &&
                     ((((yj - yi) * (x - xi))) > ((xj - xi) * (y - yi))))) {
                    pos = pos ^ 1;
                }
            }
            return pos == 1;
        }

        /// <summary>Determines if a point is inside a polygon defined by its list of coordinate.</summary>
        /// <param name="xp">The array of X coordinates.</param>
        /// <param name="yp">The array of Y coordinates.</param>
        /// <param name="count">The number of points in the polygon.</param>
        /// <param name="x">The X coordinate of point to test.</param>
        /// <param name="y">The Y coordinate of point to test.</param>
        /// <returns>True if the given point is inside the polygon, false otherwise.</returns>
        public static bool PolygonContains(double[] xp, double[] yp, int count, double x, double y) {
            double xi, yi, xj, yj;
            int i, j;
            int pos = 0;
            // This is the same even-odd parity test as above, on separate coordinate arrays. Only
            // the first count entries are read, so both arrays must hold at least count values.
            for (i = 0, j = count - 1; i < count; j = i++) {
                xi = xp[i]; yi = yp[i];
                xj = xp[j]; yj = yp[j];
                if ((((yi <= y) && (y < yj)) &&
                     (((yj - yi) * (x - xi) < (xj - xi) * (y - yi)))) ||
                    (((yj <= y) && (y < yi)) &&
                     (((yj - yi) * (x - xi) > (xj - xi) * (y - yi))))) {
                    pos = pos ^ 1;
                }
            }
            return pos == 1;
        }

        /// <summary>Tests if two segments intersect.</summary>
        /// <param name="p1">The origin of the first segment (p1, p2).</param>
        /// <param name="p2">The end of the first segment (p1, p2).</param>
        /// <param name="p3">The origin of the second segment (p3, p4).</param>
        /// <param name="p4">The end of the second segment (p3, p4).</param>
        /// <returns>True if there is an intersection, false otherwise.</returns>
        public static bool SegmentIntersects(Point2D p1, Point2D p2, Point2D p3, Point2D p4) {
            // The segments cross when each one's endpoints lie on opposite sides of the other, by
            // the sign of Turn.
            return (Turn(p1, p2, p3) == -Turn(p1, p2, p4)) && (Turn(p3, p4, p1) == -Turn(p3, p4, p2));
        }

        /// <summary>Tests if two polygons intersect.</summary>
        /// <param name="poly1">A polygon that might intersect with <paramref name="poly2">poly2</paramref>.</param>
        /// <param name="poly2">A polygon that might intersect with <paramref name="poly1">poly1</paramref>.</param>
        /// <returns>True if there is an intersection, false otherwise.</returns>
        public static bool PolygonIntersects(Point2D[] poly1, Point2D[] poly2) {
            // Only edge crossings are tested. The modulo closes each polygon by pairing its last
            // point with the first.
            for (int i1 = poly1.Length, i = 0; i < i1; i++) {
                Point2D polya1 = poly1[i];
                Point2D polya2 = poly1[(i + 1) % i1];
                for (int j1 = poly2.Length, j = 0; j < j1; j++) {
                    if (SegmentIntersects(polya1, polya2, poly2[j], poly2[(j + 1) % j1])) {
                        return true;
                    }
                }
            }
            return false;
        }

        private static Drawing.PointF TransformPoint(Drawing.PointF point, Drawing2D.Matrix matrix) {
            Drawing.PointF[] pts = new Drawing.PointF[] { point };
            if (matrix != null) {
                matrix.TransformPoints(pts);
            }
            return pts[0];
        }

        /// <summary>Gets if a given point is visible within a path.</summary>
        private static bool PointIsVisibleInPath(Drawing.PointF point, Drawing2D.GraphicsPath path, float inflate) {
            // An empty path can never be hit. This also avoids building a region from it.
            if (path.PointCount == 0) {
                return false;
            }
            if (inflate == 0.0) {
                return path.IsVisible(point);
            }
            // With a positive inflate, a square of side 2*inflate around the point is tested
            // against the region, so any overlap counts as a hit. For example, inflate 3 gives a 6
            // by 6 square centered on the point.
            using (Drawing.Region region = new Drawing.Region(path)) {
                Rectangle2D rectPt = new Rectangle2D((Point2D)point, Size2D.Empty);
                rectPt.Inflate(inflate, inflate);
                return region.IsVisible((Drawing.RectangleF)rectPt);
            }
        }

        /// <summary>Mono's libgdiplus leaves a path as it is in Widen, so there the inside of a stroked path would count as its stroke.</summary>
        private static readonly bool _widenLeavesPath = Type.GetType("Mono.Runtime") != null;

        /// <summary>Whether the point, given in device space, lies on the path's outline drawn with the pen, the pen's width grown by inflate on each side.</summary>
        private static bool PointIsOnOutline(Drawing.PointF point, Drawing2D.GraphicsPath path, Drawing.Pen pen, Drawing2D.Matrix matrix, float inflate) {
            using (Drawing2D.GraphicsPath clone = (Drawing2D.GraphicsPath)path.Clone())
            using (Drawing.Pen wide = (Drawing.Pen)pen.Clone()) {
                if (matrix != null) {
                    clone.Transform(matrix);
                }
                wide.Width += 2 * inflate;
                return clone.IsOutlineVisible(point, wide);
            }
        }

        private static Drawing2D.GraphicsPath PreparePathForHitTest(Drawing2D.GraphicsPath path, Drawing.Pen pen, Drawing2D.Matrix matrix, Rectangle2D clip) {
            // The caller's path is never changed. Every step works on this clone, and the caller
            // disposes it.
            Drawing2D.GraphicsPath clone = (Drawing2D.GraphicsPath)path.Clone();
            try {
                if (pen != null) {
                    // Widen turns the stroke into a filled outline with a flatness of 0.8, so the
                    // later IsVisible test checks the stroked area rather than the fill. Widen
                    // also applies the matrix, so a separate Transform is needed only when there
                    // is no pen.
                    clone.Widen(pen, matrix, 0.8f);
                } else if (matrix != null) {
                    clone.Transform(matrix);
                }
            }
            catch (Exception) {
                // When widening throws, the path is only transformed and the test falls back to
                // its fill area. Null is returned only if the transform also throws.
                try {
                    if (matrix != null) {
                        clone.Transform(matrix);
                    }
                }
                catch (Exception) {
                    return null;
                }

            }


            // Clipping runs only for paths under 10000 points whose bounds are huge: over 100000
            // wide or high, or over 10,000,000 in area. For example, a 5000 by 3000 box gives an
            // area of 15,000,000 and is clipped. Smaller paths are hit-tested whole.
            if (clip != Rectangle2D.Empty && clone.PointCount < 10000) {
                Drawing.RectangleF bounds = clone.GetBounds();
                if (bounds.Width > 100000 || bounds.Height > 100000 || bounds.Width * bounds.Height > 10000000) {
                    ClipPath(clone, matrix, (Drawing.RectangleF)clip);
                    // Nothing of the path lies inside the clip, so no point can hit it and the
                    // caller gets null.
                    if (clone.PointCount == 0) {
                        return null;
                    }
                }
            }

            return clone;
        }


        /// <summary>Hit-test function to determine if a point is inside a geometry path.</summary>
        /// <param name="point">The point to test, given in device space.</param>
        /// <param name="path">The geometry path used for hit-test (won't be modified).</param>
        /// <param name="matrix">The geometry path transformation used for hit-test (won't be modified).</param>
        /// <param name="clip">Clipping region in device space.</param>
        /// <returns>True if the point is hit, false otherwise.</returns>
        internal static bool HitTest(Drawing.PointF point, Drawing2D.GraphicsPath path, Drawing2D.Matrix matrix, Drawing.RectangleF clip) {
            return HitTest(point, path, null, matrix, clip, 0.0f);
        }

        /// <summary>Hit-test function to determine if a point is inside a geometry path.</summary>
        /// <param name="point">The point to test, given in device space.</param>
        /// <param name="path">The geometry path used for hit-test (won't be modified).</param>
        /// <param name="matrix">The geometry path transformation used for hit-test (won't be modified).</param>
        /// <param name="clip">Clipping region in device space.</param>
        /// <param name="inflate">Artificially increase the path size.</param>
        /// <returns>True if the point is hit, false otherwise.</returns>
        internal static bool HitTest(Drawing.PointF point, Drawing2D.GraphicsPath path, Drawing2D.Matrix matrix, Drawing.RectangleF clip, float inflate) {
            return HitTest(point, path, null, matrix, clip, inflate);
        }

        /// <summary>Stroked path hit-test function to determine if a point is inside a geometry path.</summary>
        /// <param name="point">The point to test, given in device space.</param>
        /// <param name="path">The geometry path used for hit-test (won't be modified).</param>
        /// <param name="matrix">The geometry path transformation used for hit-test (won't be modified).</param>
        /// <param name="clip">Clipping region in device space.</param>
        /// <param name="pen">Defines the stroke attributes of the path.</param>
        /// <param name="inflate">Artificially increase the path size.</param>
        /// <returns>True if the point is hit, false otherwise.</returns>
        internal static bool HitTest(Drawing.PointF point, Drawing2D.GraphicsPath path, Drawing.Pen pen, Drawing2D.Matrix matrix, Drawing.RectangleF clip, float inflate) {
            // Apply matrix to the point.
            point = TransformPoint(point, matrix);

            if (pen != null && _widenLeavesPath) {
                return PointIsOnOutline(point, path, pen, matrix, inflate);
            }

            // Get a transformed path.
            path = PreparePathForHitTest(path, pen, matrix, (Rectangle2D)clip);
            if (path == null) {
                return false;
            }

            // Perform hit test.
            using (path) {
                return PointIsVisibleInPath(point, path, inflate);
            }
        }




        /// <summary>Polyline/polygon hit-test function.</summary>
        /// <param name="point">The point to test, given in device space.</param>
        /// <param name="path">The geometry path used for hit-test (won't be modified).</param>
        /// <param name="matrix">The geometry path transformation used for hit-test (won't be modified).</param>
        /// <param name="clip">Clipping region in device space.</param>
        /// <returns>True if the point is hit, false otherwise.</returns>
        internal static bool HitTestPolygon(Drawing.PointF point, Drawing2D.GraphicsPath path, Drawing2D.Matrix matrix, Drawing.RectangleF clip) {
            return HitTestPolygon(point, path, null, matrix, clip, 0.0f);
        }

        /// <summary>Polyline/polygon hit-test function.</summary>
        /// <param name="point">The point to test, given in device space.</param>
        /// <param name="path">The geometry path used for hit-test (won't be modified).</param>
        /// <param name="matrix">The geometry path transformation used for hit-test (won't be modified).</param>
        /// <param name="clip">Clipping region in device space.</param>
        /// <param name="inflate">Artificially increase the path size.</param>
        /// <returns>True if the point is hit, false otherwise.</returns>
        internal static bool HitTestPolygon(Drawing.PointF point, Drawing2D.GraphicsPath path, Drawing2D.Matrix matrix, Drawing.RectangleF clip, float inflate) {
            return HitTestPolygon(point, path, null, matrix, clip, inflate);
        }

        /// <summary>Stroked polyline/polygon hit-test function.</summary>
        /// <param name="point">The point to test, given in device space.</param>
        /// <param name="path">The geometry path used for hit-test (won't be modified).</param>
        /// <param name="matrix">The geometry path transformation used for hit-test (won't be modified).</param>
        /// <param name="clip">Clipping region in device space.</param>
        /// <param name="pen">Defines the stroke attributes of the path.</param>
        /// <param name="inflate">Artificially increase the path size.</param>
        /// <returns>True if the point is hit, false otherwise.</returns>
        internal static bool HitTestPolygon(Drawing.PointF point, Drawing2D.GraphicsPath path, Drawing.Pen pen, Drawing2D.Matrix matrix, Drawing.RectangleF clip, float inflate) {
            bool isWindingFillMode = (path.FillMode == Drawing2D.FillMode.Winding);
            // The point is mapped by the same matrix as the path, so both are compared in one
            // space.
            point = TransformPoint(point, matrix);
            Point2D[] points;


            if (pen == null) {
                // With no pen the raw path points are tested as a polygon. The path's fill mode
                // picks winding or even-odd. PathPoints returns a copy, so transforming it leaves
                // the path untouched.
                points = GeometryUtil.ConvertToPoint2D(path.PathPoints, matrix);
                return PolygonContains(points, (Point2D)point, inflate, isWindingFillMode);
            }

            // For thin pens on closed or flat-capped paths, hit-test directly on the polyline points.
            if (GetWidth(pen, matrix) < 3) {
                // Bit 0x80 of a GDI+ path point type marks the end of a closed subpath, so only
                // the last point is checked. An empty path counts as open.
                bool closed = (path.PointCount > 0 && (path.PathTypes[path.PointCount - 1] & 0x80) != 0);
                // A thin pen on a closed path or with flat caps at both ends covers little more
                // than the polyline. Testing the segments within the given distance avoids the
                // cost of Widen.
                if (closed || pen.StartCap == Drawing2D.LineCap.Flat && pen.EndCap == Drawing2D.LineCap.Flat) {
                    points = GeometryUtil.ConvertToPoint2D(path.PathPoints, matrix);
                    return PointInLines((Point2D)point, points, inflate, closed);
                }
            }
            if (_widenLeavesPath) {
                return PointIsOnOutline(point, path, pen, matrix, inflate);
            }
            path = PreparePathForHitTest(path, pen, matrix, (Rectangle2D)clip);
            if (path == null) {
                return false;
            }

            // Perform hit test.
            using (path) {
                return PointIsVisibleInPath(point, path, inflate);
            }
        }


        /// <summary>Computes the GraphicsPath bounds taking its pen width into account. The matrix, if given, is applied to the path.</summary>
        /// <param name="path">The path to compute the bounds from.</param>
        /// <param name="pen">The pen that will be used to display the path, can be null.</param>
        /// <param name="matrix">The matrix of the path, can be null.</param>
        /// <returns>The computed bounds.</returns>
        public static Rectangle2D GetBounds(Drawing2D.GraphicsPath path, Drawing.Pen pen, Drawing2D.Matrix matrix) {
            if (path.PointCount == 0) {
                return Rectangle2D.Invalid;
            }
            // A path whose bounds are exactly empty, such as a single point, returns a zero-size
            // rectangle at its first point without widening.
            if (path.GetBounds() == Drawing.RectangleF.Empty) {
                return new Rectangle2D((Point2D)path.PathPoints[0], Size2D.Empty);
            }

            using (Drawing2D.GraphicsPath cloned = (Drawing2D.GraphicsPath)path.Clone()) {
                try {
                    if (pen != null) {
                        cloned.Widen(pen, matrix);
                    } else {
                        cloned.Flatten(matrix);
                    }
                }
                catch (Exception) {
                    // When Widen or Flatten throws, the path is only transformed, so the bounds
                    // ignore the pen width.
                    if (matrix != null) {
                        cloned.Transform(matrix);
                    }
                }
                // If widening or flattening still gives empty bounds, the code falls through to
                // the min/max of the transformed points below.
                bool handled = (cloned.GetBounds() == Drawing.RectangleF.Empty);
                if (!handled) {
                    try {
                        return (Rectangle2D)cloned.GetBounds();
                    }
                    catch (Exception) {
                        // If GetBounds throws, the bounds come from the min/max of the processed
                        // points instead.
                        return GetRectangleFromPoints(cloned.PathPoints);
                    }
                }

            }

            using (Drawing2D.GraphicsPath cloned = (Drawing2D.GraphicsPath)path.Clone()) {
                try {
                    if (matrix != null) {
                        cloned.Transform(matrix);
                    }
                    return GetRectangleFromPoints(cloned.PathPoints);
                }
                finally {
                    if (cloned != null) ((IDisposable)cloned).Dispose();
                }
            }
        }

        /// <summary>Call <see cref="GetBounds(Drawing2D.GraphicsPath,Drawing.Pen,Drawing2D.Matrix)">GetBounds(path, pen, null)</see>.</summary>
        public static Rectangle2D GetBounds(Drawing2D.GraphicsPath path, Drawing.Pen pen) {
            return GetBounds(path, pen, null);
        }
        /// <summary>Call <see cref="GetBounds(Drawing2D.GraphicsPath,Drawing.Pen,Drawing2D.Matrix)">GetBounds(path, null, null)</see>.</summary>
        public static Rectangle2D GetBounds(Drawing2D.GraphicsPath path) {
            return GetBounds(path, null, null);
        }
        #endregion

        #region Text bounds
        /// <summary>Gets new bounds with regards to the alignment and the size used.</summary>
        /// <param name="rect">The outer rectangle.</param>
        /// <param name="size">The size of the inner rectangle.</param>
        /// <param name="hAlign">The horizontal alignment.</param>
        /// <param name="vAlign">The vertical alignment.</param>
        /// <param name="vertical">States if the text is vertical.</param>
        /// <param name="rotate">States if the text is rotated.</param>
        /// <returns>The resulting rectangle bounds.</returns>
        public static Rectangle2D GetTextBounds(Rectangle2D rect, Size2D size, HorizontalTextAlignment hAlign, VerticalTextAlignment vAlign, bool vertical, bool rotate) {
            if (vertical) {
                // Vertical text swaps the axes: horizontal alignment drives the vertical placement
                // and vice versa. Rotation flips which end counts as start.
                VerticalTextAlignment tmpVAlign = vAlign;
                vAlign = hAlign == HorizontalTextAlignment.Left ? (rotate ? VerticalTextAlignment.Bottom
                                                                    : VerticalTextAlignment.Top) :
                    hAlign == HorizontalTextAlignment.Right ? (rotate ? VerticalTextAlignment.Top
                                                               : VerticalTextAlignment.Bottom)
                    : VerticalTextAlignment.Center;
                hAlign = tmpVAlign == VerticalTextAlignment.Bottom ? (rotate ? HorizontalTextAlignment.Right
                                                                      : HorizontalTextAlignment.Left) :
                    tmpVAlign == VerticalTextAlignment.Top ? (rotate ? HorizontalTextAlignment.Left
                                                              : HorizontalTextAlignment.Right)
                    : HorizontalTextAlignment.Center;
            }

            Rectangle2D textRect = new Rectangle2D(0, 0, size.Width, size.Height);

            switch (hAlign) {
            case HorizontalTextAlignment.Left:
                textRect.X = rect.X;
                break;
            case HorizontalTextAlignment.Right:
                textRect.X = rect.Right - size.Width;
                break;
            case HorizontalTextAlignment.Center:
            default:
                // Example: rect (0,0,100,50) and size (40,20), centered, give X = 30 and Y = 15.
                textRect.X = rect.X + (rect.Width - size.Width) / 2;
                break;
            }
            switch (vAlign) {
            case VerticalTextAlignment.Top:
                textRect.Y = rect.Y;
                break;
            case VerticalTextAlignment.Bottom:
                textRect.Y = rect.Bottom - size.Height;
                break;
            case VerticalTextAlignment.Center:
            default:
                textRect.Y = rect.Y + (rect.Height - size.Height) / 2;
                break;
            }
            return textRect;
        }
        #endregion // Text bounds

        #region Path methods

        /// <summary>Adds a GraphicsPath to another after having it stroked with the provided pen and transformed by provided matrix.</summary>
        /// <param name="union">Result of the path to be added to.</param>
        /// <param name="path">Path to be added.</param>
        /// <param name="pen">Pen used to stroke the path.</param>
        /// <param name="filled">True if the shape has a fill pattern, false otherwise.</param>
        /// <param name="closed">True if the path is closed, false otherwise.</param>
        /// <param name="matrix">The matrix to transform the path with.</param>
        public static void AddStrokedPathToPath(Drawing2D.GraphicsPath union, Drawing2D.GraphicsPath path, Drawing.Pen pen, bool filled, bool closed, Drawing2D.Matrix matrix) {
            if (path.PointCount == 0)
                return;

            // The fill is added before Widen, because Widen replaces the path's own points with
            // the stroke outline. The given path is left holding the widened outline.
            if (closed) {
                if (filled) {
                    if (matrix != null) {
                        using (Drawing2D.GraphicsPath cloned = (Drawing2D.GraphicsPath)path.Clone()) {
                            cloned.Transform(matrix);
                            union.AddPath(cloned, false);
                        }
                    } else {
                        union.AddPath(path, false);
                    }
                }
                // For closed paths, an Inset pen adds no stroke outline, so only the fill is
                // added.
                if (pen != null && pen.Alignment != Drawing2D.PenAlignment.Inset) {
                    path.Widen(pen, matrix, 0.8f);
                    union.AddPath(path, false);
                }
            } else {
                if (pen != null) {
                    path.Widen(pen, matrix, 0.8f);
                    union.AddPath(path, false);
                }
            }
        }

        /// <summary>Computes a path as the union of all the fragments of a path stroked and transformed.</summary>
        /// <param name="path">The path to stroke.</param>
        /// <param name="stroke">The stroke which modelize the pen width, the dash pattern.</param>
        /// <param name="filled">States if the path is filled.</param>
        /// <param name="t">The transformation to apply on the path. It is applied after the stroking. The matrix is taken from this parameter; an identity transform gives no matrix.</param>
        /// <returns>The stroked and transformed path.</returns>
        public static Drawing2D.GraphicsPath GetOutlinePath(Drawing2D.GraphicsPath path, Stroke stroke, bool filled, Transform t) {
            Drawing.Pen pen = stroke != null ? stroke.GetPenForBounds(t) : null;
            Drawing2D.Matrix matrix = t.IsIdentity ? (Drawing2D.Matrix)null : t.ToMatrix();
            try {
                // define a winding path union where we'll add all the subpath
                Drawing2D.GraphicsPath union = new Drawing2D.GraphicsPath(Drawing2D.FillMode.Winding);
                using (Drawing2D.GraphicsPathIterator it = new Drawing2D.GraphicsPathIterator(path)) {
                    using (Drawing2D.GraphicsPath subpath = new Drawing2D.GraphicsPath()) {
                        bool closed;
                        while (it.NextSubpath(subpath, out closed) != 0) {
                            // Filled subpaths are treated as closed so their fill is included even
                            // when open. The subpath object is refilled on each iteration.
                            AddStrokedPathToPath(union, subpath, pen, filled, closed || filled, matrix);
                        }
                    }
                }
                union.FillMode = Drawing2D.FillMode.Winding;
                return union;
            } catch (Exception) {
                // Any failure yields an empty path instead of throwing. The pen and matrix are
                // still disposed, and the caller owns the returned path.
                return new Drawing2D.GraphicsPath();
            } finally {
                if (matrix != null) {
                    matrix.Dispose();
                }
                if (pen != null) {
                    pen.Dispose();
                }
            }
        }

        /// <summary>Construct a path which is the concatenation of the outlines of objects.</summary>
        /// <param name="objects">Objects to get the outline from.</param>
        /// <param name="t">The transformation to apply.</param>
        /// <returns>The result path.</returns>
        public static Drawing2D.GraphicsPath GetOutlinePath(IEnumerable<GraphicObject> objects, Transform t) {
            Drawing2D.GraphicsPath result = new Drawing2D.GraphicsPath(Drawing2D.FillMode.Winding);
            foreach (GraphicObject go in objects) {
                if (go.IsVisible) {
                    IQueryOutlinePath ioutline = go as IQueryOutlinePath;
                    if (ioutline != null) {
                        // Each object's own transform is composed with t before its outline is
                        // taken.
                        Drawing2D.GraphicsPath p = ioutline.GetOutlinePath(go.Transform * t);
                        try {
                            // The object's outline path is disposed after copying, so only the
                            // result survives.
                            if (p.PointCount > 0) {
                                result.AddPath(p, false);
                            }
                        } finally {
                            if (p != null) {
                                ((IDisposable)p).Dispose();
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>Clips path with rectangular region.</summary>
        /// <param name="path">Path to clip.</param>
        /// <param name="matrix">Matrix transformation to use to transform the clipping region.</param>
        /// <param name="clip">Clipping region.</param>
        public static void ClipPath(Drawing2D.GraphicsPath path, Drawing2D.Matrix matrix, Drawing.RectangleF clip) {
            PathData pathClip = new PathData();
            pathClip.AddRectangle((Rectangle2D)clip);
            // The clip rectangle is mapped by the matrix so it is in the same space as the path.
            if (matrix != null) {
                pathClip.ApplyTransform(Transform.FromMatrix(matrix));
            }

            Area areaClip = new Area(pathClip);
            Area areaPath = new Area(path);
            areaClip.Intersect(areaPath);
            // The path is emptied and refilled in place with the intersection, so the caller's
            // path object holds the clipped result.
            path.Reset();
            areaClip.AddToGraphicsPath(path);
        }


        /// <summary>Clip a segment by a rectangle.</summary>
        /// <param name="p1">Start of the segment.</param>
        /// <param name="p2">End of the segment.</param>
        /// <param name="rect">Clipping rectangle.</param>
        /// <returns>false if the rectangle is empty or invalid or the segment does not intersect it, true otherwise.</returns>
        /// <remarks>
        /// <c>p1</c> and <c>p2</c> are modified only if the function returns 
        /// true and then hold the part of the segment clipped by <c>rect</c>.
        /// </remarks>
        public static bool ClipLine(ref Point2D p1, ref Point2D p2, Rectangle2D rect) {
            if (rect.IsEmpty || rect.IsInvalid) {
                return false;
            }
            bool pt1Inside = rect.Contains(p1);
            bool pt2Inside = rect.Contains(p2);
            if (pt1Inside) {
                if (pt2Inside) {
                    return true;
                }
            }
            // When exactly one end is inside, the first edge crossing found replaces the outside
            // end.
            if (pt1Inside || pt2Inside) {
                Point2D result = GetSegmentIntersection(p1, p2, rect.TopLeft, rect.TopRight);
                if (result.IsInvalid)
                    result = GetSegmentIntersection(p1, p2, rect.TopRight, rect.BottomRight);
                if (result.IsInvalid)
                    result = GetSegmentIntersection(p1, p2, rect.BottomRight, rect.BottomLeft);
                if (result.IsInvalid)
                    result = GetSegmentIntersection(p1, p2, rect.BottomLeft, rect.TopLeft);
                if (result.IsInvalid)
                    return false;
                if (pt1Inside)
                    p2 = result;
                else
                    p1 = result;
                return true;
            }
            // Both ends are outside, so the original ends are kept in a and b. The outputs p1 and
            // p2 are then overwritten with up to two edge crossings.
            Point2D a = p1;
            Point2D b = p2;
            int nInter = 0;
            Point2D[] points = GetPointsFromRectangle(rect);
            for (int i = 0; i < 4; i++) {
                Point2D inter = GetSegmentIntersection(a, b, points[i], points[(i + 1) % 4]);
                if (!inter.IsInvalid) {
                    switch (nInter) {
                    case 0:
                        p1 = inter;
                        nInter = 1;
                        // A crossing exactly at an edge's end corner would be found again on the
                        // next edge, so that edge is skipped.
                        if (inter == points[(i + 1) % 4]) {
                            i++;
                        }
                        break;
                    case 1:
                        if (inter != p1) {
                            p2 = inter;
                            return true;
                        }
                        break;
                    }
                }
            }

            if (nInter == 0) {
                return false;
            }
            if (nInter == 1) {
                // A single crossing means the segment only touches the rectangle, and it shrinks
                // to that point.
                p2 = p1;
            }
            return true;
        }
        #endregion

        /// <summary>Computes the difference between two paths.</summary>
        public static PathData ComputeDifference(PathData path1, PathData path2) {
            // The first area is modified by the operation and converted back. The result is a new
            // PathData.
            Area area = new Area(path1);
            Area b = new Area(path2);
            area.Subtract(b);
            return area.ToPathData();
        }

        /// <summary>Computes the union of two paths.</summary>
        public static PathData ComputeUnion(PathData path1, PathData path2) {
            // The first area is modified by the operation and converted back. The result is a new
            // PathData.
            Area area = new Area(path1);
            Area b = new Area(path2);
            area.Add(b);
            return area.ToPathData();
        }

        /// <summary>Computes the exlusive sum of two paths.</summary>
        public static PathData ComputeXor(PathData path1, PathData path2) {
            Area area = new Area(path1);
            Area b = new Area(path2);
            area.ExclusiveOr(b);
            return area.ToPathData();
        }

        /// <summary>Computes the intersection of two paths.</summary>
        public static PathData ComputeIntersection(PathData path1, PathData path2) {
            Area area = new Area(path1);
            Area b = new Area(path2);
            area.Intersect(b);
            return area.ToPathData();
        }
    }
}
