using System;
using System.Drawing;

namespace ILOG.Diagrammer.Animations
{

	/// <summary>
	/// Animate a Color property.
	/// </summary>
	public class ColorAnimation : PropertyAnimation
	{
		/// <summary>
		/// Contructor.
		/// </summary>
		/// <param name="instance">Object containing the property to animate.</param>
		/// <param name="propertyName">Name of the property to animate.</param>
		/// <param name="from">inital Color value.</param>
		/// <param name="to">final Color value.</param>
		/// <param name="type">Color animation type.</param>
		/// <param name="duration">Time to go from (0,0) to (1,1).</param>
		public ColorAnimation(object instance, string propertyName, Color from, Color to, ColorAnimationType type, TimeSpan duration) 
			: base(instance, propertyName, duration)
		{
			this.from = from;
			this.to = to;
			this.type = type;
		}

		/// <summary>
		/// Contructor.
		/// </summary>
		/// <param name="instance">Object containing the property to animate.</param>
		/// <param name="propertyName">Name of the property to animate.</param>
		/// <param name="from">inital Color value.</param>
		/// <param name="to">final Color value.</param>
		/// <param name="duration">Time to go from (0,0) to (1,1).</param>
		public ColorAnimation(object instance, string propertyName, Color from, Color to, TimeSpan duration) 
			: this(instance, propertyName, from, to, ColorAnimationType.HSB, duration) 
		{
		}
		
		/// <summary>
		/// Initial Color value.
		/// </summary>
		public Color From
		{
			get { return from; }
			set { from = value; }
		}

		/// <summary>
		/// Final Color value.
		/// </summary>
		public Color To
		{
			get { return to; }
			set { to = value; }
		}

		/// <summary>
		/// Animation Type.
		/// </summary>
		public ColorAnimationType AnimationType
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// Calculates Color value for the current time.
		/// </summary>
		/// <param name="completion">Completion between 0 and 1.</param>
		/// <returns>Color value for the current time.</returns>
		protected override Object GetValueAt(TimeSpan duration, TimeSpan relativeDuration, float completion, bool reversing, bool repeating)
		{
			switch (type)
			{
				case ColorAnimationType.HSL :
					// Both end colours are converted again on every frame, so changes to From or
					// To take effect immediately.
					HSLColor fromHSL = HSLColor.FromColor(from);
					HSLColor toHSL = HSLColor.FromColor(to);

					float a = BoundedAnimation.GetInterpoledValue(fromHSL.A, toHSL.A, completion);
					// Hue is blended as a plain number, so it does not wrap around the colour
					// wheel. The path between two hues on either side of the wrap point crosses
					// the hues in between.
					float h = BoundedAnimation.GetInterpoledValue(fromHSL.H, toHSL.H, completion);
					float s = BoundedAnimation.GetInterpoledValue(fromHSL.S, toHSL.S, completion);
					float l = BoundedAnimation.GetInterpoledValue(fromHSL.L, toHSL.L, completion);

					return HSLColor.FromAhsl(a, h, s, l).ToColor();
				
				case ColorAnimationType.HSB :
					HSBColor fromHSB = HSBColor.FromColor(from);
					HSBColor toHSB = HSBColor.FromColor(to);

					a = BoundedAnimation.GetInterpoledValue(fromHSB.A, toHSB.A, completion);
					h = BoundedAnimation.GetInterpoledValue(fromHSB.H, toHSB.H, completion);
					s = BoundedAnimation.GetInterpoledValue(fromHSB.S, toHSB.S, completion);
					float b = BoundedAnimation.GetInterpoledValue(fromHSB.B, toHSB.B, completion);

					// This is the default mode when no type is given, as the constructor shows.
					return(HSBColor.FromAhsb(a, h, s, b).ToColor());
				
				default :
					Color cFrom = from;
					Color cTo = to;

					// Each channel is truncated to an int. Interpolation between two values in
					// 0–255 stays within 0–255, so FromArgb accepts it.
					int alpha = BoundedAnimation.GetInterpoledValue(cFrom.A, cTo.A, completion);
					int red   = BoundedAnimation.GetInterpoledValue(cFrom.R, cTo.R, completion);
					int green = BoundedAnimation.GetInterpoledValue(cFrom.G, cTo.G, completion);
					int blue  = BoundedAnimation.GetInterpoledValue(cFrom.B, cTo.B, completion);

					return(Color.FromArgb(alpha, red, green, blue));
			}
		}

		// Initial Color value.
		Color from;
		// Final Color value.
		Color to;
		// Animation Type.
		ColorAnimationType type;
	}
}
