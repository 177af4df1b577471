using System;
using System.Drawing;

namespace ILOG.Diagrammer.Util
{
	/// <remarks>Diagrammer internal use only.</remarks>
	internal class ViewUtil
	{
		// returns the corrected version of the transform
		// if  graph is to the right of screen, then correct so that the
		// the first (leftmost) node reenters the view from the left
		// This works even if the total amount of graph is wider than the screen..
		// same for the three other directions.
		public static Transform CheckInfiniteScroll(Rectangle2D viewRect, Rectangle2D bounds, Transform t)
		{
		    // With an empty content or view rectangle there is nothing to keep in view, so the
		    // transform is returned unchanged.
		    if (bounds.IsEmpty || viewRect.IsEmpty)
		        return t;

		    Rectangle2D r = t.TransformRectangle(bounds);
		
		    // r is the rectangle representing the whole graph if the current transform loaded.
		    float dx = 0;
		    float dy = 0;
		    // Shifts right only when the content overhangs the left edge but leaves a gap on the
		    // right. The Min moves it just enough to close that gap without moving the left edge
		    // past the view. For example, with the view spanning 0 to 100 and the content spanning
		    // -50 to 80, dx = min(20, 50) = 20.
		    if (r.X < viewRect.X)
		    {
		        // the diagram is too far to the left
		        if (r.Right < viewRect.Right)
		            dx = System.Math.Min(viewRect.Right - r.Right, viewRect.X - r.X);
		    }
		    else
		    {
		        if (r.Right > viewRect.Right)
		            dx = -System.Math.Min(r.Right - viewRect.Right, r.X - viewRect.X);
		    }
		    if (r.Y < viewRect.Y)
		    {
		        if (r.Bottom < viewRect.Bottom)
		            dy = System.Math.Min(viewRect.Bottom - r.Bottom, viewRect.Y - r.Y);
		    }
		    else
		    {
		        if (r.Bottom > viewRect.Bottom)
		            dy = -System.Math.Min(r.Bottom - viewRect.Bottom, r.Y - viewRect.Y);
		    }
		
		    return t.Translate(dx, dy);
		}

		/// <summary>
		/// Returns the corrected version of the transform if zooming in or out is not allowed.
		/// </summary>
		/// <returns>the corrected version of the transform if zooming in or out is not allowed,
		/// returns the transform unchanged otherwise.
		/// </returns>
		public static Transform CheckMinMaxZoom(Transform transform,
										  float minZoom,
										  float maxZoom,
										  Rectangle viewRect,
										  ref bool atXMinLimit,
										  ref bool atYMinLimit,
										  ref Transform transformerAtLimit)
		{
			// A maxZoom of 0 means there is no upper limit. minZoom is used for both axes, and
			// maxZoom likewise.
			float sminX = minZoom;
			float smaxX = maxZoom == 0f ? float.MaxValue : maxZoom;
			float currentXFactor = transform.ScaleX;
			float currentYFactor = transform.ScaleY;
			if (currentXFactor < sminX || currentXFactor > smaxX || 
				currentYFactor < sminX || currentYFactor > smaxX)
			{
				// Each axis is packed as {translation, scale, shear} so that CorrectZoomFactor can
				// handle X and Y with the same code.
				float[] tval = new float[] { transform.DX, transform.M11, transform.M21 };
				float[] tval2 = new float[] { transform.DY, transform.M22, transform.M12 };
				System.Drawing.Rectangle rect = viewRect;
				if (currentXFactor < sminX)
				{
					// A stored limit transform whose scale is no longer at the minimum is stale,
					// so it is dropped and the zoom is rescaled instead of restored.
					if (atXMinLimit && transformerAtLimit.ScaleX > sminX)
					{
						atXMinLimit = false;
					}
					CorrectZoomFactor(tval, rect.Width, sminX, currentXFactor, true, atXMinLimit, false, transformerAtLimit);
				}
				else if (currentXFactor > smaxX)
				{
					if (atXMinLimit && transformerAtLimit.ScaleX < smaxX)
					{
						atXMinLimit = false;
					}
					CorrectZoomFactor(tval, rect.Width, smaxX, currentXFactor, true, atXMinLimit, false, transformerAtLimit);
				}
				if (currentYFactor < sminX)
				{
					if (atYMinLimit && transformerAtLimit.ScaleY > sminX)
					{
						atYMinLimit = false;
					}
					CorrectZoomFactor(tval2, rect.Height, sminX, currentYFactor, false, false, atYMinLimit, transformerAtLimit);
				}
				else if (currentYFactor > smaxX)
				{
					if (atYMinLimit && transformerAtLimit.ScaleY < smaxX)
					{
						atYMinLimit = false;
					}
					CorrectZoomFactor(tval2, rect.Height, smaxX, currentYFactor, false, false, atYMinLimit, transformerAtLimit);
				}
				// The arrays are unpacked back into matrix order: M11, M12, M21, M22, DX, DY.
				transform = new Transform(tval[1], tval2[2], tval[2], tval2[1], tval[0], tval2[0]);
			}
			// These flags, and the transform saved at the limit, carry over to the next call so
			// that repeated zooming past the limit snaps back to the same transform.
			atXMinLimit = currentXFactor <= sminX;
			atYMinLimit = currentYFactor <= sminX;
			if (atXMinLimit || atYMinLimit)
			{
				transformerAtLimit = transform;
			}
			return transform;
		}

		private static void CorrectZoomFactor(
			float[] tval,
			float viewSize,
			float desiredZoomFactor,
			float currentZoomFactor,
			bool xdir,
			bool atXLimit,
			bool atYLimit,
			Transform transformerAtLimit)
		{
			// On the axis already at the limit, the scale and shear saved at the limit are
			// restored. The saved translation is reused only when the scale actually differs, so
			// panning at the limit is kept.
			if (atXLimit && xdir || atYLimit && !xdir)
			{
				if (xdir)
				{
					if (tval[1] != transformerAtLimit.M11 || tval[2] != transformerAtLimit.M21)
					{
						tval[0] = transformerAtLimit.DX;
					}
					tval[1] = transformerAtLimit.M11;
					tval[2] = transformerAtLimit.M21;
					return;
				}
				if (tval[1] != transformerAtLimit.M22 || tval[2] != transformerAtLimit.M12)
				{
					tval[0] = transformerAtLimit.DY;
				}
				tval[1] = transformerAtLimit.M22;
				tval[2] = transformerAtLimit.M12;
				return;
			}
			else
			{
				if (currentZoomFactor != 0f)
				{
					// Rescales about the view center. For example, with a desired zoom of 1, a
					// current zoom of 2, a view size of 100 and a translation of 0: num = 0.5, so
					// the new translation is 0*0.5 + 50*0.5 = 25.
					double num = (double)desiredZoomFactor / currentZoomFactor;
					tval[0] = (float)(num * tval[0] + 0.5 * viewSize * (1.0 - num));
					tval[1] = (float)(tval[1] * num);
					tval[2] = (float)(tval[2] * num);
					return;
				}
				// With a zero scale, a ratio cannot be formed, so the desired factor is set
				// directly and the shear is cleared.
				tval[1] = desiredZoomFactor;
				tval[2] = 0f;
				return;
			}
		}

		public static Transform ShowAllInRectangle(Rectangle r, bool keepAspectRatio, Margins margins, Rectangle2D graphBounds)
		{
			Rectangle2D rect = new Rectangle2D(r.X, r.Y, r.Width, r.Height);

			// apply the view margins..
			rect = margins.Deflate(rect);

			// When margins leave no room or the graph has no area, an identity transform is
			// returned instead of dividing by zero.
			if (rect.Width <= 0 || rect.Height <= 0 ||
				graphBounds.Width <= 0 || graphBounds.Height <= 0)
			{
				return Transform.Identity;
			}
			return new Transform(graphBounds, rect, keepAspectRatio);
		}

		public static void Zoom(Point point, float sx, float sy, bool recenterZoom, IDiagramView view, Rectangle2D contentBounds)
		{
			view.Transform = GetZoomTransform(point, sx, sy, recenterZoom, view, contentBounds);
		}

		public static Transform GetZoomTransform(Point point, float sx, float sy, bool recenterZoom, IDiagramView view, Rectangle2D contentBounds)
		{
			float dx;
			float dy;
			Transform zt;
			if (recenterZoom && view.Content != null)
			{
				Size2D size = view.ViewSize;
				Transform t1 = view.Transform;
				
				Point2D p1 = new Point2D(point.X, point.Y);

				// This translation keeps the clicked point fixed on screen while scaling: p - s*p.
				dx = p1.X - sx * p1.X;
				dy = p1.Y - sy * p1.Y;
				zt = new Transform(sx, 0, 0, sy, dx, dy);
				t1 *= zt;

				Rectangle2D r = t1.TransformRectangle(contentBounds);
				Rectangle2D r1 = view.Transform.TransformRectangle(contentBounds);

				// When recentering, zoomed-out content is centered in the view. Content larger
				// than the view has any gap at the left or top edge closed first, otherwise any
				// gap at the right or bottom edge.
				if (r.Width < size.Width)
				{
					dx = size.Width / 2 - sx * (r1.X + r1.Width / 2);
				}
				else if (r.X > 0)
				{
					dx = -sx * r1.X;
				}
				else if (r.X + r.Width < size.Width)
				{
					dx = size.Width - sx * (r1.X + r1.Width);
				}

				if (r.Height < size.Height)
				{
					dy = size.Height / 2 - sy * (r1.Y + r1.Height / 2);
				}
				else if (r.Y > 0)
				{
					dy = -sy * r1.Y;
				}
				else if (r.Y + r.Height < size.Height)
				{
					dy = size.Height - sy * (r1.Y + r1.Height);
				}
			}
			else
			{
				dx = point.X - sx * point.X;
				dy = point.Y - sy * point.Y;
			}

			zt = new Transform(sx, 0, 0, sy, dx, dy);
			Transform tr = view.Transform;
			return tr * zt;
		}

		//computes delta = the delta
		//to pass to .Translate to make r fully appear within pane.
		public static Point2D ComputeEnsureVisibleDelta(Rectangle2D r, Rectangle2D viewRect)
		{
			float dx = 0;
			float dy = 0;

			float width = viewRect.Width;
			float height = viewRect.Height;

			// From here on, r is relative to the view's origin.
			r.X -= viewRect.X;
			r.Y -= viewRect.Y;

			// When a rectangle is wider than the view it cannot fit, so it is moved only until it
			// crosses the view's midline.
			if (r.Width > width)
			{
				// center the rect
				if (r.X > width / 2)
					dx = width / 2 - r.X;
				else if (r.X + r.Width / 2 < 0)
					dx = -r.X - r.Width / 2;
			}
			else
			{
				// The extra -1 keeps the right edge one unit inside the view.
				if (r.X < 0)
					dx = -r.X;
				else if (r.X + r.Width > width)
					dx = width - (r.X + r.Width) - 1;
			}

			if (r.Height > height)
			{
				// center the rect
				if (r.Y > height / 2)
					dy = height / 2 - r.Y;
				else if (r.Y + r.Height / 2 < 0)
					dy = -r.Y - r.Height / 2;
			}
			else
			{
				if (r.Y < 0)
					dy = -r.Y;
				else if (r.Y + r.Height > height)
					dy = height - (r.Y + r.Height) - 1;
			}

			return new Point2D(dx, dy);
		}

		//computes delta = the delta
		//to pass to .Translate to make point appear within pane.
		public static Point2D ComputeEnsureVisibleDelta(Point2D point, Rectangle2D viewRect)
		{
			float width = viewRect.Width;
			float height = viewRect.Height;
			point.X -= viewRect.X;
			point.Y -= viewRect.Y;

			float dx = 0;
			float dy = 0;

			if (point.X < 0)
				dx = -point.X; // makes this horizontally visible
			if (point.Y < 0)
				dy = -point.Y; // makes this vertically visible

			// These checks come after the negative ones and override them, which only matters for
			// a view of negative size.
			if (point.X > width)
				dx = (float) (width - point.X); // makes this horizontally visible
			if (point.Y > height)
				dy = (float) (height - point.Y); // makes this vertically visible

			return new Point2D(dx, dy);
		}
	
	}
}
