using System;

namespace ILOG.Diagrammer.Animations
{
	/// <summary>
	/// Animation Set. The property will be set to each value of the Set, one after another. The stop of the animation can be set as a duration.
	/// </summary>
	public struct AnimationFrame
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="time"> Step time. </param>
		/// <param name="value"> Value.</param>
		public AnimationFrame(TimeSpan time, object value)
		{
			this.time = time;
			this.value = value;
		}

		/// <summary>
		/// Time.
		/// </summary>
		public TimeSpan Time
		{
			get { return time; }
		}

		/// <summary>
		/// Value.
		/// </summary>
		public object Value
		{
			get { return value; }
		}

		// Step time.
		TimeSpan time;
		// Value.
		object value;
	}


	/// <summary>
	/// Animate an object's property depending on given values (a static array).
	/// </summary>
	public class SetAnimation : PropertyAnimation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="instance">Object containing the property to animate.</param>
		/// <param name="propertyName">Name of the property to animate.</param>
		/// <param name="frames">Frames of this animation.</param>
		public SetAnimation(object instance, string propertyName, AnimationFrame[] frames)
			: base(instance, propertyName, ComputeDuration(frames))
		{
			// Assigning Duration again after the base constructor has no new effect; all frame
			// times must add up to more than zero or the Duration setter throws.
			this.frames = frames;
			Duration = ComputeDuration(this.frames);
		}

		/// <summary>
		/// Frames of this animation.
		/// </summary>
		public AnimationFrame[] Frames
		{
			get { return frames;}
			set
			{
				frames = value;
				Duration = ComputeDuration(frames);
			}
		}
		
		/// <summary>
		/// Compute current value.
		/// </summary>
		/// <param name="completion">between 0 and 1.</param>
		/// <param name="reversing">True if animation is reversing.</param>
		/// <param name="repeating">True if animation is repeating.</param>
		/// <returns>Current value.</returns>
		protected override Object GetValueAt(TimeSpan duration, TimeSpan relativeDuration, float completion, bool reversing, bool repeating)
		{
			long time = relativeDuration.Ticks;
			long frameTime = 0;
			Int32 i = 0;

			for (i = 0; i < frames.Length;i++)
			{
				frameTime += frames[i].Time.Ticks;
				// After this loop, i is the first frame whose cumulative end is after time, so
				// frames[i - 1] is the frame that has already been reached. i equals Length when
				// time lies past every frame.
				if (frameTime > time)
					break;
			}
			if (AutoReverse == true)
			{
				if (reversing == true)
				{
					// On the way back, frame i is shown. Past the last frame, the current value is
					// kept.
					if (i == frames.Length)
						return GetCurrentValue();
					else
						return frames[i].Value;
				}
				if (i == 0)
				{
					// Before the first frame's time has passed, the property keeps its value on
					// the first play. On a repeat, it shows the first frame here (the AutoReverse
					// branch) or the last frame below.
					if (!repeating)
						return GetCurrentValue();
					else
						return frames[0].Value;
				}
				else
				{
					return frames[i - 1].Value;
				}
			}

			if (i == 0)
			{
				if (!repeating)
					return GetCurrentValue();
				else
					return frames[frames.Length - 1].Value;
			}
			return frames[i - 1].Value;
		}
	
		static TimeSpan ComputeDuration(AnimationFrame[] frames)
		{
			long duration = 0;
			for (int i = 0; i < frames.Length; ++i)
				duration += frames[i].Time.Ticks;
			return TimeSpan.FromTicks(duration);
		}

		AnimationFrame[] frames;
	}
}
