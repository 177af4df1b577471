using System;

namespace ILOG.Diagrammer.Animations
{
	/// <summary>
	/// Animate a Size2D property.
	/// </summary>
	public class Size2DAnimation : PropertyAnimation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="instance">Object containing the property to animate.</param>
		/// <param name="propertyName">Name of the property to animate.</param>
		/// <param name="from">inital Size2D value.</param>
		/// <param name="to">final Size2D value.</param>
		/// <param name="duration">Time to go from (0,0) to (1,1).</param>
		public Size2DAnimation(object instance, string propertyName, Size2D from, Size2D to, TimeSpan duration)
			: base(instance, propertyName, duration)
		{
			this.from = from;
			this.to = to;
		}

		/// <summary>
		/// Initial Size2D value.
		/// </summary>
		public Size2D From
		{
			get { return from; }
			set { from = value; }
		}

		/// <summary>
		/// Final Size2D value.
		/// </summary>
		public Size2D To
		{
			get { return to; }
			set { to = value; }
		}

		/// <summary>
		/// Compute Size2D value.
		/// </summary>
		/// <param name="completion">between 0 and 1.</param>
		/// <returns>Current value.</returns>
		protected override Object GetValueAt(TimeSpan duration, TimeSpan relativeDuration, float completion, bool reversing, bool repeating)
		{
			// Width and height are blended independently, so the aspect ratio changes unless both
			// ends share it.
			float w = BoundedAnimation.GetInterpoledValue(from.Width, to.Width, completion);
			float h = BoundedAnimation.GetInterpoledValue(from.Height, to.Height, completion);
			return new Size2D(w, h);
		}

		// Initial and final Size2D values.
		Size2D from;
		Size2D to;
	}
}
