#pragma warning disable 1591
using System;

namespace ILOG.Diagrammer
{

	/// <summary>
	/// Base class for all animators.
	/// </summary>
	public abstract class Animation
	{
		/// <summary>Constructor.</summary>
		protected Animation()
		{
			status = AnimationStatus.Stopped;
		}

		/// <summary>
		/// Start begin.
		/// </summary>
		public TimeSpan Begin 
		{
			get { return begin; }
			set 
			{ 
				if (value.Ticks < 0)
					throw new ArgumentException();
				begin = value;
			}
		}
	
		/// <summary>
		/// Parent animation group.
		/// </summary>
		public AnimationGroup Parent 
		{
			get { return parent; }
			internal set { parent = value; }
		}

		/// <summary>
		/// Animation status.
		/// </summary>
		public AnimationStatus Status 
		{
			get { return status; }
		}
	
		/// <summary>
		/// Starts the animation.
		/// </summary>
		public void Start()
		{
			if (status == AnimationStatus.Started)
				return;
				
			// A suspended animation resumes with its start time shifted back by the time already
			// played, so elapsed time continues from where Suspend left it.
			bool resume = (status == AnimationStatus.Suspended);

			if (resume)
			{
				startTime = DateTime.Now.Subtract(elapsedDuration);
			}
			else
			{
				startTime = DateTime.Now;
			}
			
			status = AnimationStatus.Started;

			// Registering with the animator is what drives later Animate calls; it happens after
			// the status is Started because AnimateCore ignores animations that are not started.
			Animator.Instance.AddAnimation(this);

			if (resume)
			{
				OnResumed();
			}
			else
			{
				OnStarted();
				// must not be called before for computing elapsedDuration.
				AnimateCore(startTime);
			}
		}
		
		/// <summary>
		/// Suspends the animation, so that it can be resumed later.
		/// </summary>
		public void Suspend()
		{
			if (status != AnimationStatus.Started)
				return;
			status = AnimationStatus.Suspended;
			// Elapsed time is kept here so that Start can rebuild startTime when the animation
			// resumes.
			elapsedDuration = DateTime.Now - startTime;
			Animator.Instance.RemoveAnimation(this);

			OnSuspended();
		}
		
		/// <summary>
		/// Stops the animation. 
		/// </summary>
		public void Stop()
		{
			if (status == AnimationStatus.Stopped)
				return;

			status = AnimationStatus.Stopped;
			// Clearing the elapsed time makes the next Start begin from zero instead of resuming.
			elapsedDuration = TimeSpan.Zero;
			Animator.Instance.RemoveAnimation(this);

			OnStopped();
		}

		// Animate function used by the animator
		internal void Animate()
		{
			AnimateCore(DateTime.Now);
		}

		internal void AnimateCore(System.TimeSpan duration)
		{
			if (status != AnimationStatus.Started)
				return;
				
			// Before the Begin delay has passed, nothing is animated and the animation cannot
			// finish.
			if (duration < begin)
				return;

			// From here on, duration is measured from the end of the delay. For example, Begin = 2
			// s and 5 s elapsed gives 3 s of local time.
			duration = duration.Subtract(begin);

			OnBeforeAnimating();
			Animate(duration);
			OnAfterAnimating();

			// Finish runs after the frame has been applied, so the last frame is drawn before
			// OnFinished is raised.
			if (IsOver(duration))
				Finish();
		}

		private void AnimateCore(DateTime time)
		{
			elapsedDuration = time - startTime;
			AnimateCore(elapsedDuration);
		}

		/// <summary>
		/// Has the same effect as Stop, but raises Finished instead of Stopped.
		/// </summary>
		internal void Finish()
		{
			if (status != AnimationStatus.Started)
				return;
			status = AnimationStatus.Stopped;
			elapsedDuration = TimeSpan.Zero;
			Animator.Instance.RemoveAnimation(this);
			OnFinished();
		}

		/// <summary>
		/// Animate the object, using a progression [0,1] or other rules depending on the method, moves, rotates, changes colors or whatever.  Inheritors are open to create
		/// special animation, by overriding this method or OnAnimate.
		/// </summary>
		protected internal abstract void Animate(System.TimeSpan duration);

		/// <summary>
		/// Verify if the animation is over. You may override this function depending on the animation.
		/// </summary>
		protected internal virtual bool IsOver(TimeSpan duration)
		{
			// By default, an animation is over once its elapsed time (after the delay) reaches
			// GetActualDuration.
			return duration >= GetActualDuration();
		}

		/// <summary>
		/// This function must return the duration of an animation
		/// </summary>
		public abstract TimeSpan GetActualDuration();


		/// <summary>
		/// Raised when animation is started.
		/// </summary>		
		public event EventHandler	Started;

		/// <summary>
		/// Raised when the animation is stopped.
		/// </summary>		
		public event EventHandler	Stopped;

		/// <summary>
		/// Raised when the animation is resumed.
		/// </summary>		
		public event EventHandler	Resumed;

		/// <summary>
		/// Raised when the animation is suspended.
		/// </summary>		
		public event EventHandler	Suspended;

		/// <summary>
		/// Raised after animating.
		/// </summary>		
		public event EventHandler	AfterAnimating;

		/// <summary>
		/// Raised before animating.
		/// </summary>		
		public event EventHandler	BeforeAnimating;

		/// <summary>
		/// Raised at the end of animation.
		/// </summary>		
		public event EventHandler	Finished;

		/// <summary>
		/// Raises Started event.
		/// </summary>
		protected virtual void OnStarted()
		{
			if (Started != null)
				Started(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises Stopped event.
		/// </summary>
		protected virtual void OnStopped()
		{
			if (Stopped != null)
				Stopped(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises Suspended event.
		/// </summary>
		protected virtual void OnSuspended()
		{
			if (Suspended != null)
				Suspended(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises Resumed event.
		/// </summary>
		protected virtual void OnResumed()
		{
			if (Resumed != null)
				Resumed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises Finished event.
		/// </summary>
		protected virtual void OnFinished()
		{
			if (Finished != null)
				Finished(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises BeforeAnimating event.
		/// </summary>
		protected virtual void OnBeforeAnimating()
		{
			if (BeforeAnimating != null)
				BeforeAnimating(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises AfterAnimating event.
		/// </summary>
		protected virtual void OnAfterAnimating()
		{
			if (AfterAnimating != null)
				AfterAnimating(this, EventArgs.Empty);
		}
	
		private AnimationGroup parent = null;
		private AnimationStatus status;
		private DateTime startTime;
		private TimeSpan elapsedDuration;
		private TimeSpan begin;
	}
}
