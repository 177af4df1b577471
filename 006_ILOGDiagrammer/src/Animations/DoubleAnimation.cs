namespace ILOG.Diagrammer.Animations 
{
    /// <summary>
	/// Animate a double property.
	/// </summary>
	public class DoubleAnimation : PropertyAnimation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="instance">Object containing the property to animate.</param>
		/// <param name="propertyName">Name of the property to animate.</param>
		/// <param name="from">inital double value.</param>
		/// <param name="to">final double value.</param>
		/// <param name="duration">Time to go from (0,0) to (1,1).</param>
		public DoubleAnimation(object instance, string propertyName, double from, double to, System.TimeSpan duration)
			: base(instance, propertyName, duration)
		{
			this.from = from;
			this.to = to;
		}

		/// <summary>
		/// Initial double value.
		/// </summary>
		public double From
		{
			get { return from; }
			set { from = value; }
		}

		/// <summary>
		/// Final double value.
		/// </summary>
		public double To
		{
			get { return to; }
			set { to = value; }
		}

		/// <summary>
		/// Compute double value.
		/// </summary>
		/// <param name="completion">between 0 and 1.</param>
		/// <returns>Current value.</returns>
		protected override object GetValueAt(System.TimeSpan duration, System.TimeSpan relativeDuration, float completion, bool reversing, bool repeating)
		{
			// At completion 0 this gives From and at completion 1 it gives To, exactly. Values in
			// between follow a straight line.
			return GetInterpoledValue(from, to, completion);
		}

		// initial and final double values.
		double from;
		double to;
	}
}
