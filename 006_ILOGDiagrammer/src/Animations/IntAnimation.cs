namespace ILOG.Diagrammer.Animations
{
    /// <summary>
	/// Animate a int property.
	/// </summary>
	public class IntAnimation : PropertyAnimation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="instance">Object containing the property to animate.</param>
		/// <param name="propertyName">Name of the property to animate.</param>
		/// <param name="from">inital int value.</param>
		/// <param name="to">final int value.</param>
		/// <param name="duration">Time to go from (0,0) to (1,1).</param>
		public IntAnimation(object instance, string propertyName, int from, int to, System.TimeSpan duration)
			: base(instance, propertyName, duration)
		{
			this.from = from;
			this.to = to;
		}

		/// <summary>
		/// Initial int value.
		/// </summary>
		public int From
		{
			get { return from; }
			set { from = value; }
		}

		/// <summary>
		/// Final int value.
		/// </summary>
		public int To
		{
			get { return to; }
			set { to = value; }
		}

		/// <summary>
		/// Compute int value.
		/// </summary>
		/// <param name="completion">between 0 and 1.</param>
		/// <returns>Current value.</returns>
		protected override object GetValueAt(System.TimeSpan duration, System.TimeSpan relativeDuration, float completion, bool reversing, bool repeating)
		{
			// The result is truncated, so a value moving from 0 to 10 stays at 9 until completion
			// reaches exactly 1.
			return GetInterpoledValue(from, to, completion);
		}

		// initial and final int values.
        int from;
        int to;
	}
}
