using System;

namespace ILOG.Diagrammer.Animations
{
	/// <summary>
	/// Base class for all animators, changing properties value depending on a [ 0 , 1 ] or custom interpolation.
	/// </summary>
	public abstract class BoundedAnimation : Animation
	{
		/// <summary>
		/// Constructor.
		/// duration: duration of the animation.
		/// </summary>
		protected BoundedAnimation(TimeSpan duration)
		{
			Duration = duration;
		}

		/// <summary>
		/// Interpolation to use at key frames in animation. (a,b) describe a control point between key2 : (0,0) , and key3 : (1,1).
		/// </summary>
		public Point2D InterpolationPoint
		{
			get { return interpolationPoint; }
			set { interpolationPoint = value; }
		}

		/// <summary>
		/// Duration of the animation, between two key frames.
		/// </summary>
		public TimeSpan Duration
		{
			get { return duration; }
			set
			{
				// A zero duration is rejected because GetCompletionAt divides by Duration.Ticks.
				if (value.Ticks <= 0)
					throw new ArgumentOutOfRangeException();

				duration = value;
			}
		}

		/// <summary>
		/// Identifies the number of times that animation play the animation.
		/// </summary>
		public int RepeatCount
		{
			get { return repeatCount; }
			set { repeatCount = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the animation plays forward and then in reverse.
		/// Value defaults to false.
		/// </summary>
		public bool AutoReverse
		{
			get { return autoReverse; }
			set { autoReverse = value; }
		}

		/// <summary>
		/// Gets or sets whether the animation holds its final value after it completes or returns property to its previous value.
		/// Value defaults to true.
		/// </summary>
		public bool HoldEnd
		{
			get { return holdEnd; }
			set { holdEnd = value; }
		}

		/// <summary>
		/// Returns the actual duration for the animation, taking repeat and auto/reverse in account.
		/// </summary>
		public override System.TimeSpan GetActualDuration()
		{
			// A RepeatCount of -1 means repeat forever.
			if (repeatCount == -1)
				return TimeSpan.MaxValue;

			long duration = this.Duration.Ticks;
			if (AutoReverse)
				duration *= 2;
			// RepeatCount counts extra plays. For example, 1 s with AutoReverse and RepeatCount 2
			// gives 1 × 2 × 3 = 6 s.
			duration *= this.RepeatCount + 1;

			return TimeSpan.FromTicks(duration);
		}

		/// <summary>
		/// returns if the animation is over for the "duration". Take RepeatCount in account.
		/// </summary>
		protected internal override bool IsOver(TimeSpan duration)
		{
			if (repeatCount == -1)
				return (false);
			return base.IsOver(duration);
		}

		/// <summary>
		/// returns the completion factor for the "duration" time elapsed in the animation. (duration = 0 or auto-reverse mean comeback to 0, return value [ 0 , 1 ]).
		/// </summary>
		protected virtual float GetCompletionAt(System.TimeSpan duration)
		{
			float completion = (float)duration.Ticks / Duration.Ticks;	

			if (completion >= 1.0f)
				return 1.0f;

			if (completion <= 0.0f)
				return 0.0f;

			//launder with interpolation function
			if ((interpolationPoint.X > 0.0f) && (interpolationPoint.Y > 0.0f) && (interpolationPoint.X < 1.0f) && (interpolationPoint.Y < 1.0f))
			{
				// The easing exponent is ln(Y)/ln(X). For the default (0.5, 0.5) it is 1, which
				// gives linear motion. For (0.5, 0.25) it is 2, so c becomes c², which starts
				// slowly.
				float factor = (float)(Math.Log(interpolationPoint.Y) / Math.Log(interpolationPoint.X));
				//factor ax(2^k) = y(2^k) -> factor = ln(y)/ln(x)
				if (factor >= 0.0f)
					completion = (float)Math.Pow(completion, factor);
			}

			// Pow keeps the value in [0,1] for a non-negative exponent; the clamp only guards
			// against float rounding.
			return Math.Max(0.0f, Math.Min(1.0f, completion));
		}

		/// <summary>
		/// This function animate the property corresponding to the passed imation.
		/// </summary>
		/// <param name="duration">Current duration since the animation started.</param>
		protected internal override void Animate(System.TimeSpan duration)
		{
			bool reversing, repeating;
			// map ellapsed duration to local duration (taking repeat/reverse in account)
			TimeSpan localDuration = this.ComputeRescaledDuration(duration, out reversing, out repeating);
			// get completion value (taking duration and InterpolationPoint in account)
			float current1 = this.GetCompletionAt(localDuration);
			this.Animate(duration, localDuration, current1, reversing, repeating);
		}

		/// <summary>
		/// Called at the end of the animation: holds the final value or rewinds depending on HoldEnd.
		/// </summary>
		protected override void OnFinished()
		{
			// Finished is raised before the property is rewound or set to its final value.
			base.OnFinished();
			if (!holdEnd)
			{
				Rewind();
				return;
			}
			// The final value is applied again at the full actual duration, so the property ends
			// exactly on the end state rather than on the last frame that was sampled.
			Animate(GetActualDuration());
		}

		/// <summary>
		/// Called when the animation is stopped, rewinds the animation.
		/// </summary>
		protected override void OnStopped()
		{
			base.OnStopped();
			Rewind();
		}

		/// <summary>
		/// Called to rewind animator at the end of the animation.
		/// </summary>
		protected virtual void Rewind()
		{
		}

		internal TimeSpan ComputeRescaledDuration(TimeSpan duration, out bool reversing, out bool repeating)
		{
			long framesDuration;
			if (AutoReverse == false)
				framesDuration = this.Duration.Ticks;
			else
				framesDuration = 2 * this.Duration.Ticks;

			reversing = false;
			// repeating is true only after the first cycle has gone by, and it is never true when
			// RepeatCount is 0.
			repeating = (this.RepeatCount != 0) && (duration.Ticks > framesDuration);


			if (duration.Ticks <= 0)
			{
				return TimeSpan.Zero;
			}
			// At or after the end, a reversing animation is back at its start, and a forward-only
			// animation stays at Duration.
			if (duration >= this.GetActualDuration())
			{
				if (this.AutoReverse == true)
				{
					reversing = true;
					return TimeSpan.Zero;
				}
				return Duration;
			}

			// This folds elapsed time into a single cycle. For example, with Duration 1 s and
			// AutoReverse, 2.3 s gives 0.3 s, and 1.7 s maps to 0.3 s on the way back.
			long frameTime = duration.Ticks % framesDuration;
			if (AutoReverse == true)
			{
				// Check if the frame is in reverse of frame itself...

				if (frameTime >= this.Duration.Ticks)
				{
					frameTime = this.Duration.Ticks - (frameTime - this.Duration.Ticks);
					reversing = true;
				}
			}
			return TimeSpan.FromTicks(frameTime);
		}

		/// <summary>
		/// Gets the Animation value at completion.
		/// </summary>
		/// <param name="from"> Start value. </param>
		/// <param name="to"> End value.</param>
		/// <param name="completion">Completion. </param>
		/// <returns> Animation value.</returns>
		internal static double GetInterpoledValue(double from, double to, float completion)
		{
			return from + (to - from) * completion;
		}
		internal static float GetInterpoledValue(float from, float to, float completion)
		{
			return (float)GetInterpoledValue((double)from, (double)to, completion);
		}
		internal static Int32 GetInterpoledValue(Int32 from, Int32 to, float completion)
		{
			// The cast truncates toward zero. For example, from 0 to 3 at 0.5 gives 1, not 2.
			return (Int32)GetInterpoledValue((double)from, (double)to, completion);
		}

		/// <summary>
		/// Compute a value depending on passed animation progression.
		/// </summary>
		/// <param name="duration">Time from animation start.</param>
		/// <param name="reversing">If the animation plays forward and then in reverse.</param>
		/// <param name="repeating">Identifies the number of times that animation play the animation .</param>
		/// <param name="relativeDuration">Relative ticks since animation start.</param>
		/// <param name="completion">Completion between 0 and 1 including interpolationPoint.</param>
		protected abstract void Animate(TimeSpan duration, TimeSpan relativeDuration, float completion, bool reversing, bool repeating);

		// Duration of the animation.
		private TimeSpan duration;
		// Number of times that animation play the animation.
		private int repeatCount;
		// If the animation plays forward and then in reverse.
		private bool autoReverse = false;
		// Whether the animation holds its final value after it completes or returns the property to its previous value.
		private bool holdEnd = true;
		// Interpolation point of animation.
		private Point2D interpolationPoint = new Point2D(0.5f, 0.5f);
	}
}
