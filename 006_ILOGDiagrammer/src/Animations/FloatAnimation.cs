namespace ILOG.Diagrammer.Animations 
{
    /// <summary>
	/// Animate a float property.
	/// </summary>
	public class FloatAnimation : PropertyAnimation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="instance">Object containing the property to animate.</param>
		/// <param name="propertyName">Name of the property to animate.</param>
		/// <param name="from">inital float value.</param>
		/// <param name="to">final float value.</param>
		/// <param name="duration">Time to go from (0,0) to (1,1).</param>
		public FloatAnimation(object instance, string propertyName, float from, float to, System.TimeSpan duration)
			: base(instance, propertyName, duration)
		{
			this.from = from;
			this.to = to;
		}
		
		/// <summary>
		/// Initial float value.
		/// </summary>
		public float From
		{
			get { return from; }
			set { from = value; }
		}
		
		/// <summary>
		/// Final float value.
		/// </summary>
		public float To
		{
			get { return to; }
			set { to = value; }
		}

		/// <summary>
		/// Compute float value.
		/// </summary>
		/// <param name="completion">between 0 and 1.</param>
		/// <returns>Current value.</returns>
		protected override object GetValueAt(System.TimeSpan duration, System.TimeSpan relativeDuration, float completion, bool reversing, bool repeating)
		{
			// The value is computed in double and then narrowed back to float.
			return GetInterpoledValue(from, to, completion);
		}
		
		// initial and final float values.
		float from;
		float to;
	}
}
