using System;

namespace ILOG.Diagrammer.Animations
{
	/// <summary>
	/// Animate a Point2D property.
	/// </summary>
	public class Point2DAnimation : PropertyAnimation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="instance">Object containing the property to animate.</param>
		/// <param name="propertyName">Name of the property to animate.</param>
		/// <param name="from">inital Point2D value.</param>
		/// <param name="to">final Point2D value.</param>
		/// <param name="duration">Time to go from (0,0) to (1,1).</param>
		public Point2DAnimation(object instance, string propertyName, Point2D from, Point2D to, TimeSpan duration)
			: base(instance, propertyName, duration)
		{
			this.from = from;
			this.to = to;
		}

		/// <summary>
		/// Initial Point2D value.
		/// </summary>
		public Point2D From
		{
			get { return from; }
			set { from = value; }
		}

		/// <summary>
		/// Final Point2D value.
		/// </summary>
		public Point2D To
		{
			get { return to; }
			set { to = value; }
		}

		/// <summary>
		/// Compute Point2D value.
		/// </summary>
		/// <param name="completion">between 0 and 1.</param>
		/// <returns>Current value.</returns>
		protected override Object GetValueAt(TimeSpan duration, TimeSpan relativeDuration, float completion, bool reversing, bool repeating)
		{
			// x and y are blended independently, so the point moves along the straight line from
			// From to To.
			float x = BoundedAnimation.GetInterpoledValue(from.X, to.X, completion);
			float y = BoundedAnimation.GetInterpoledValue(from.Y, to.Y, completion);

			return new Point2D(x, y);
		}

		// initial and final Point2D values.
		Point2D from;
		Point2D to;
	}
}
