#pragma warning disable 1591
using System;

namespace ILOG.Diagrammer.Animations
{
	/// <summary>
	/// The TimerAnimation object raises a Tick event at a regular interval.
	/// </summary>
	public class TimerAnimation : Animation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public TimerAnimation()
			: this(TimeSpan.FromSeconds(1))
		{
		}

		/// <summary>
		/// Constructor.
		/// interval: interval between ticks.
		/// </summary>
		public TimerAnimation(TimeSpan interval)
		{
			Interval = interval;
		}

		/// <summary>
		/// Interval between two Tick events.
		/// </summary>
		public TimeSpan Interval
		{
			get { return interval; }
			set
			{
				// This checks the new value, so a negative value passed in
				// is not stored.
				if (value.Ticks < 0)
					throw new ArgumentException("Interval.Ticks must be positive.");
				interval = value;
			}
		}

		/// <summary>
		/// Checks if the ellapsed time is greater then Interval..
		/// </summary>
		/// <param name="duration">Ellapsed time.</param>
		protected internal override void Animate(TimeSpan duration)
		{
			// lastTick holds the elapsed time of the previous tick, so ticks come at least one
			// Interval apart. They can drift later than a multiple of Interval, depending on the
			// animator's rate.
			if (duration.Subtract(lastTick) >= interval)
			{
				OnTick();
				lastTick = duration;
			}
		}

		/// <summary>
		/// Resets the animator, called when the animation is started.
		/// </summary>
		protected override void OnStarted()
		{
			// lastTick is reset after the Started event is raised. This happens before the first
			// frame that Start runs.
			base.OnStarted();
			// force tick at first animation.
			lastTick = TimeSpan.Zero;
		}

		/// <summary>
		/// Checks if the animation is over, for a timer, it cannot be over.
		/// </summary>
		/// <returns>Always false.</returns>
		protected internal override bool IsOver(TimeSpan duration)
		{
			// A timer never finishes by itself; only Stop or Suspend ends it.
			return false;
		}

		/// <summary>
		/// Returns the actual duration for the animation.  For a timerAnimation, it returns MaxValue.
		/// </summary>
		public override TimeSpan GetActualDuration()
		{
			return TimeSpan.MaxValue;
		}

		/// <summary>
		/// Raised at a regular interval corresponding to the Interval property.
		/// </summary>
		public event EventHandler Tick;

		/// <summary>
		/// Raises the Tick event.
		/// </summary>
		protected virtual void OnTick()
		{
			if (Tick != null)
				Tick(this, EventArgs.Empty);
		}

		private TimeSpan interval;
		private TimeSpan lastTick;
	}
}
