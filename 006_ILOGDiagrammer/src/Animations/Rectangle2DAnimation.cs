using System;

namespace ILOG.Diagrammer.Animations
{
	/// <summary>
	/// Animate a Rectangle2D property.
	/// </summary>
	public class Rectangle2DAnimation : PropertyAnimation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="instance">Object containing the property to animate.</param>
		/// <param name="propertyName">Name of the property to animate.</param>
		/// <param name="from">Initial Rectangle2D value.</param>
		/// <param name="to">Final Rectangle2D value.</param>
		/// <param name="duration">Time to go from (0,0) to (1,1).</param>
		public Rectangle2DAnimation(object instance, string propertyName, Rectangle2D from, Rectangle2D to, TimeSpan duration)
			: base(instance, propertyName, duration)
		{
			this.from = from;
			this.to = to;
		}

		/// <summary>
		/// Initial Rectangle2D value.
		/// </summary>
		public Rectangle2D From
		{
			get { return from; }
			set { from = value; }
		}

		/// <summary>
		/// Final Rectangle2D value.
		/// </summary>
		public Rectangle2D To
		{
			get { return to; }
			set { to = value; }
		}

		/// <summary>
		/// Compute Rectangle2D value.
		/// </summary>
		/// <param name="completion">between 0 and 1.</param>
		/// <returns>Current value.</returns>
		protected override Object GetValueAt(TimeSpan duration, TimeSpan relativeDuration, float completion, bool reversing, bool repeating)
		{
			// Position and size are blended separately, so the rectangle's corners each move in a
			// straight line.
			float x = BoundedAnimation.GetInterpoledValue(from.X, to.X, completion);
			float y = BoundedAnimation.GetInterpoledValue(from.Y, to.Y, completion);
			float w = BoundedAnimation.GetInterpoledValue(from.Width, to.Width, completion);
			float h = BoundedAnimation.GetInterpoledValue(from.Height, to.Height, completion);
			return new Rectangle2D(x, y, w, h);
		}
		
		// Initial and final Rectangle2D values.
		Rectangle2D from;
		Rectangle2D to;
	}
}
