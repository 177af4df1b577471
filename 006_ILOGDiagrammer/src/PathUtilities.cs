/*
 * Turns curve primitives into the cubic Bezier curves a GraphicsPath stores. A quadratic curve is
 * raised to an equivalent cubic. An elliptical arc given by its endpoints, radii, rotation and two
 * flags is converted to center form, split into pieces of at most 90 degrees, drawn as one cubic
 * per piece, rotated into place and appended to the caller's path.
 */
using System;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace ILOG.Diagrammer
{
    /// <summary>
    /// This class is used to compute <c>GraphicsPaths</c> from a PathData.
    /// </summary>
    internal sealed class PathUtilities
    {

        /// <summary>
        /// Adds a quadratic Bezier curve to a GraphicsPath as an equivalent cubic Bezier curve.
        /// </summary>
        public static void AddQuadraticBezier(GraphicsPath gp, float x0, float y0, float x1, float y1, float x2, float y2) 
        {
            // The cubic control points lie two thirds of the way from each end point toward the
            // quadratic control point; for x0=0, x1=3, x2=6 they are 2 and 4.
            gp.AddBezier(x0, y0,
                x0 + 2 / 3f * (x1 - x0), y0 + 2 / 3f * (y1 - y0),
                x1 + 1 / 3f * (x2 - x1), y1 + 1 / 3f * (y2 - y1),
                x2, y2);
        }

        public static void AddArc(GraphicsPath path, double x0, double y0, double rx, double ry, double rotationAngleDeg, bool largeArcFlag, bool sweepFlag, double x, double y)
        {
            // A zero radius turns the arc into a straight line to the end point.
            if (rx == 0 || ry == 0)
            {
                path.AddLine((float)x0, (float)y0, (float)x, (float)y);
                return;
            }
            if (x0 == x && y0 == y)
                return;
            double dx2 = (x0 - x) / 2.0;
            double dy2 = (y0 - y) / 2.0;
            rotationAngleDeg = rotationAngleDeg % 360;
            double phi = rotationAngleDeg * Math.PI / 180;
            double cos_phi = Math.Cos(phi);
			double sin_phi = Math.Sin(phi);
			// The half difference of the end points is rotated by minus the ellipse angle, so the
			// math that follows works in the ellipse's own axes.
			double x1p = cos_phi * dx2 + sin_phi * dy2;
			double y1p = -sin_phi * dx2 + cos_phi * dy2;
			rx = Math.Abs(rx);
			ry = Math.Abs(ry);
			double rx_squarep = rx * rx;
			double ry_squarep = ry * ry;
			double x1p_squarep = x1p * x1p;
			double y1p_squarep = y1p * y1p;
			double sum = x1p_squarep / rx_squarep + y1p_squarep / ry_squarep;
			// Radii too small to reach both end points are scaled up uniformly; with rx=ry=1 and
			// end points 4 apart horizontally, sum is 4 and both radii become 2.
			if (sum > 1) {
				rx = Math.Sqrt(sum) * rx;
				ry = Math.Sqrt(sum) * ry;
                rx_squarep = rx * rx;
                ry_squarep = ry * ry;
            }
            // Equal flags put the center on the opposite side of the chord from the side that
            // differing flags would choose.
            double sign = (largeArcFlag == sweepFlag) ? -1 : 1;
			double numerator = rx_squarep * ry_squarep - rx_squarep * y1p_squarep - ry_squarep * x1p_squarep;
			// Rounding can push the numerator slightly negative after scaling; clamping it keeps
			// Sqrt from returning NaN.
			numerator = (numerator < 0) ? 0 : numerator;
			double denominator = rx_squarep * y1p_squarep + ry_squarep * x1p_squarep;
			double q = sign * Math.Sqrt(numerator / denominator);
			double cxp = q * (rx * y1p / ry);
			double cyp = q * -(ry * x1p / rx);
            double cx = (x0 + x) / 2 + (cos_phi * cxp - sin_phi * cyp);
            double cy = (y0 + y) / 2 + (sin_phi * cxp + cos_phi * cyp);
            double vx = (x1p - cxp) / rx;
 			double vy = (y1p - cyp) / ry;
 			double ux = (-x1p - cxp) / rx;
 			double uy = (-y1p - cyp) / ry;
            double angleStart;
            {
                double n = Math.Sqrt((vx * vx + vy * vy));
                double p = vx;
                sign = (vy < 0) ? -1 : 1;
                double c = sign * Math.Acos(p / n);
                angleStart = c * 180 / Math.PI;
            }
            double sweepAngle;
            {
                double n = Math.Sqrt((vx * vx + vy * vy) * (ux * ux + uy * uy));
                double p = vx * ux + vy * uy;
                // The sign of the cross product of v and u sets the direction, since Acos alone
                // only yields 0 to 180 degrees.
                sign = (vx * uy - vy * ux < 0) ? -1 : 1;
                double c = sign * Math.Acos(p / n);
                sweepAngle = c * 180 / Math.PI;
            }
            // The sweep is made negative when the sweep flag is false and positive when it is
            // true.
            if (!sweepFlag && sweepAngle > 0)
            {
                sweepAngle -=  360;
            }
            else if (sweepFlag && sweepAngle < 0)
            {
                sweepAngle += 360;
            }
            sweepAngle %= 360;
            angleStart %= 360;
            
            if (rx < 0 || ry < 0)
                return;
            double startAngleRad = angleStart * Math.PI / 180;
            double sweepAngleAbs = Math.Abs(sweepAngle);
            int segments;
            if (sweepAngleAbs < 360)
            {
                // Each piece spans at most 90 degrees; a 200 degree sweep gives 3 pieces of about
                // 66.7 degrees.
                segments = (int)Math.Ceiling(sweepAngleAbs / 90);
            }
            else
            {
                segments = 4;
            }
            GraphicsPath arcPath = new GraphicsPath();
            float lastfx = (float)(cx + Math.Cos(startAngleRad) * rx);
            float lastfy = (float)(cy + Math.Sin(startAngleRad) * ry);
            for (int i = 0; i < segments; i++)
            {
                double a0 = startAngleRad;
                double a1 = sweepAngle;
                if (a1 > 360)
                {
                    a1 = 360;
                }
                else if (a1 < -360)
                {
                    a1 = -360;
                }

                a1 = a1 / (double)segments * Math.PI / 180;
                a0 += a1 * (double)i;
                double cosa0 = Math.Cos(a0);
                double sina0 = Math.Sin(a0);
                double t = 1 - Math.Cos(a1 / 2);
                double t2 = Math.Tan(a1 / 2);
                double t1 = Math.Sqrt(1 + t2 * t2) - 1 + t;
                // b works out to 4/3 times the tangent of a quarter of the piece angle, about
                // 0.5523 for 90 degrees, and sets how far the control points sit along the
                // tangents.
                double b = (4.0 / 3.0) * t * t2 / t1;
                float fx2 = (float)(cx + (cosa0 - b * sina0) * rx);
                float fy2 = (float)(cy + (sina0 + b * cosa0) * ry);
                a0 += a1;
                cosa0 = Math.Cos(a0);
                sina0 = Math.Sin(a0);
                float fx3 = (float)(cx + (cosa0 + b * sina0) * rx);
                float fy3 = (float)(cy + (sina0 - b * cosa0) * ry);
                float fx4 = (float)(cx + (cosa0) * rx);
                float fy4 = (float)(cy + (sina0) * ry);
                
                // The end of each piece is stored as the start of the next, so the cubics join end
                // to end.
                arcPath.AddBezier(lastfx, lastfy, fx2, fy2, fx3, fy3, lastfx = fx4, lastfy = fy4);
            }
            using (Matrix m = new Matrix())
            {
                // Points were computed with unrotated axes around the center, so the whole arc is
                // rotated about that center by the ellipse angle.
                m.RotateAt((float)rotationAngleDeg, new PointF((float)cx, (float)cy));
                arcPath.Transform(m);
            }
            // Passing true connects the arc's figure to the current figure of the caller's path.
            path.AddPath(arcPath, true);
        }
    }

}
