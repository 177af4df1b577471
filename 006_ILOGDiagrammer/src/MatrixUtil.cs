using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ILOG.Diagrammer
{
	/// <summary> Utility methods for working with 2D transformation matrices.</summary>
	/// <seealso cref="Point2D.ApplyMatrixToPoint">       
	/// </seealso>                                                         
	sealed class MatrixUtil
	{
		/// <summary>Single shared instance of an identity matrix, for fast comparisons.</summary>
		internal static readonly Matrix IdentityMatrix = new Matrix();
		
		// Used by TransformRect
		private static readonly PointF[] _tmpPoints = new PointF[4];
		
		/// <summary>Prevents unintentional instantiation.</summary>
		private MatrixUtil()
		{
		}
		
		/// <summary>Determine whether a transformation matrix has only translation components.
		/// That is, it involves no scaling nor rotation.</summary>
		public static bool IsTranslation(Matrix transform)
		{
			if (transform.IsIdentity)
				return true;
			
			float [] m = transform.Elements;
			// Elements holds [m11, m12, m21, m22, dx, dy], so the first four must form the
			// identity.
			return ((m[0] == 1.0f) && ( m[1] == 0.0f) && ( m[2] == 0.0f) && (m[3] == 1.0f));
		}
		
		/// <summary>Determine whether a matrix, presumed to be a transformation matrix, is made of only
		/// 'x' and 'y' scale and translation components.</summary>
		public static bool IsScaleTranslate(Matrix transform)
		{
			if (transform.IsIdentity)
				return true;
			
			float[] m = transform.Elements;
			// Requires zero shear terms only, so a scale may be negative or zero.
			return ((m[1] == 0.0f) && (m[2] == 0.0f));
		}
		
		/// <summary>
		/// Apply the given transformation matrix to the given vector, ignoring the translation.
		/// </summary>
		/// <param name="m">The transformation matrix to apply.</param>
		/// <param name="p">The vector to transform.</param>
		public static Point2D ApplyMatrixToVector(Matrix m, Point2D p)
		{
			float [] el = m.Elements;
			// The translation elements el[4] and el[5] are left out; the products are computed in
			// double and then rounded back to float.
			double x1 = (double) el[0] * p.X + (double) el[2] * p.Y; 
			double y1 = (double) el[1] * p.X + (double) el[3] * p.Y; 
			
			return new Point2D((float) x1, (float) y1);
		}
		
		/// <summary>
		/// Returns the bounds of this region after applying the transform to it,
		/// as the union of the rectangles (scans) making up the region.
		/// </summary>
		public static Rectangle2D GetRegionBounds(Region region, Matrix transform)
		{
			// The scans are already in transformed coordinates, so the union needs no further
			// mapping.
			RectangleF[] scans = region.GetRegionScans(transform);

			if (scans.Length == 0)
				return Rectangle2D.Empty;

			Rectangle2D bounds = (Rectangle2D)scans[0];
			for (int i = 1; i < scans.Length; ++i)
			{
				bounds = Rectangle2D.Union(bounds, (Rectangle2D)scans[i]);
			}

			return bounds;
		}

		/// <summary> 
		/// Replaces the given <see cref="Rectangle2D">Rectangle2D</see> by the
		/// bounding box of its four corners transformed by the given matrix.
		/// This method works in-place, and returns the rectangle for convenience.
		/// </summary>
		public static Rectangle2D TransformRect(Rectangle2D rect, Matrix transform)
		{
			// The identity matrix returns the same instance unchanged; in every case the caller's
			// rectangle is the one returned.
			if (transform.IsIdentity)
				return rect;

			lock(_tmpPoints)
			{
				_tmpPoints[0].X = rect.Left;
				_tmpPoints[0].Y = rect.Top;
				_tmpPoints[1].X = rect.Left;
				_tmpPoints[1].Y = rect.Bottom;
				_tmpPoints[2].X = rect.Right;
				_tmpPoints[2].Y = rect.Top;
				_tmpPoints[3].X = rect.Right;
				_tmpPoints[3].Y = rect.Bottom;
				// All four corners are needed, because a rotation can move any corner to an
				// extreme. For example, (0,0,2,1) rotated by 90 degrees gives a 1x2 box.
				transform.TransformPoints(_tmpPoints);
				float x = Math.Min(_tmpPoints[0].X,
					Math.Min(_tmpPoints[1].X, 
					Math.Min(_tmpPoints[2].X, _tmpPoints[3].X)));
				float y = Math.Min(_tmpPoints[0].Y,
					Math.Min(_tmpPoints[1].Y,
					Math.Min(_tmpPoints[2].Y, _tmpPoints[3].Y)));
				float xx = Math.Max(_tmpPoints[0].X,
					Math.Max(_tmpPoints[1].X,
					Math.Max(_tmpPoints[2].X, _tmpPoints[3].X)));
				float yy = Math.Max(_tmpPoints[0].Y,
					Math.Max(_tmpPoints[1].Y,
					Math.Max(_tmpPoints[2].Y, _tmpPoints[3].Y)));

				rect.X = x;
				rect.Y = y;
				rect.Width = xx - x;
				rect.Height = yy - y;
				return rect;
			}
		}
	}
}
