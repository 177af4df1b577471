/*
 * Drives animations from one shared background thread. The worker started by the singleton first
 * blocks until SetSynchronizationContext supplies a context. It then loops: it waits while nothing
 * is scheduled or animation is disabled, sleeps one frame interval, and posts ProgressChanged to
 * that context, so Animate runs on the context's thread. AddAnimation and RemoveAnimation edit the
 * scheduled set under the lock on _animations, which also guards Enabled and FramesPerSeconds, and
 * they pulse it to wake the worker. Only top-most animations stay scheduled, because a scheduled
 * group animates its own children.
 */
namespace ILOG.Diagrammer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;

    /// <summary>
    /// Animator class.
    /// </summary>
    public class Animator
    {
        /// <summary>
        /// The single instance behind every static member; constructing it starts the worker
        /// thread.
        /// </summary>
        internal static readonly Animator Instance = new Animator();

        private Boolean _enabled = true;
        private BackgroundWorker _worker;
        private int _framesPerSeconds;
        /// <summary>
        /// The scheduled animations, used as a set: only the keys matter and every value is true.
        /// The dictionary is also the monitor the worker waits on.
        /// </summary>
        private Dictionary<Animation, Boolean> _animations;
        /// <summary>
        /// Guards _syncContext and is the monitor the worker waits on until a context is set.
        /// </summary>
        private Object _syncLock = new Object();
        private SynchronizationContext _syncContext;

        internal Animator()
        {
            this._animations = new Dictionary<Animation, Boolean>();
            this._worker = new BackgroundWorker();
            this._framesPerSeconds = 25;
            this._worker.WorkerReportsProgress = true;
            this._worker.DoWork += this.DoWork;
            // The worker starts before any context exists, so DoWork first blocks on _syncLock.
            this._worker.RunWorkerAsync();
        }

        public static void SetSynchronizationContext(SynchronizationContext context)
        {
            if (context == null)
                throw new ArgumentNullException("value");

            // When a context is replaced, the ProgressChanged handler is detached on the old
            // context's thread and attached on the new one's. Pulse then releases a worker still
            // waiting for its first context.
            lock (Instance._syncLock)
            {
                if (Instance._syncContext != null) {
                    Instance._syncContext.Send(state => Instance._worker.ProgressChanged -= Instance.ProgressChanged, null);
                }

                Instance._syncContext = context;
                context.Send(state => Instance._worker.ProgressChanged += Instance.ProgressChanged, null);

                Monitor.Pulse(Instance._syncLock);
            }
        }

        /// <summary>
        /// Static front for the instance event, raised on the context's thread before each frame's
        /// animations run.
        /// </summary>
        public static event EventHandler BeforeAnimation
        {
            add { Instance.mdlBeforeAnimation += value; }
            remove { Instance.mdlBeforeAnimation -= value; }
        }
        private event EventHandler mdlBeforeAnimation;

        /// <summary>
        /// Raised on the context's thread after each frame's animations have run.
        /// </summary>
        public static event EventHandler AfterAnimation
        {
            add { Instance.mdlAfterAnimation += value; }
            remove { Instance.mdlAfterAnimation -= value; }
        }
        private event EventHandler mdlAfterAnimation;

        public static Int32 FramesPerSeconds
        {
            get
            {
                return Instance._framesPerSeconds;
            }
            set
            {
                // Values below 1 are rejected, so computing the frame interval 1/fps can never
                // divide by zero.
                if (value < 1)
                    throw new ArgumentException("FramesPerSeconds cannot be less than 1.");
                lock (Instance._animations)
                {
                    Instance._framesPerSeconds = value;
                }
            }
        }

        public static Boolean Enabled
        {
            get
            {
                return Instance._enabled;
            }
            set
            {
                // The pulse lets a worker that is waiting because animation was disabled check its
                // condition again once animation is re-enabled.
                lock (Instance._animations) {
                    Instance._enabled = value;
                    Monitor.Pulse(Instance._animations);
                }
            }
        }

        private int ComputeFramesPerSeconds()
        {
            Int32 result;
            // Read under the same lock the setter takes, so the worker sees a value written from
            // another thread.
            lock (this._animations)
            {
                result = this._framesPerSeconds;
            }
            return result;
        }

        void DoWork(Object sender, DoWorkEventArgs e)
        {
            TimeSpan duration;

            // Blocks until SetSynchronizationContext stores a context and pulses _syncLock.
            lock (Instance._syncLock) {
                if (Instance._syncContext == null)
                    Monitor.Wait(Instance._syncLock);
            }

                
            while (true)
            {
                lock (this._animations) {
                    // Waits, with the lock released, until AddAnimation, RemoveAnimation or
                    // Enabled pulses and there is something to animate.
                    while (this._animations.Count == 0 || !this._enabled)
                        Monitor.Wait(this._animations);
                }

                // The frame interval in seconds; at the default 25 fps, 1 / 25f gives 0.04 s, so
                // each frame sleeps 40 ms.
                duration = TimeSpan.FromSeconds((1 / (Single)this.ComputeFramesPerSeconds()));

                Thread.Sleep(duration);
                // Exceptions thrown by Post are caught so the loop keeps running.
                try
                {
                    // Here we're in the background thread;
                    // the actual animate will occur in the UI thread.
                    this._syncContext.Post(state => this.ProgressChanged(this, new ProgressChangedEventArgs(0, null)), null);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Posted by the worker thread to the current UI context. It animates a snapshot
        /// of the keys so that Animate may add or remove animations without breaking the
        /// enumeration.
        /// </summary>
        private void ProgressChanged(Object sender, ProgressChangedEventArgs e)
        {
            // Raised before the lock is taken, so its handlers run outside the lock.
            if (this.mdlBeforeAnimation != null)
                this.mdlBeforeAnimation(this, EventArgs.Empty);

            Animation[] tmp;

            lock (this._animations)
            {
                tmp = new Animation[this._animations.Count];
                this._animations.Keys.CopyTo(tmp, 0);

                // Animate runs while the lock is held. C# locks are reentrant, so calls back into
                // AddAnimation or RemoveAnimation from this thread do not block, while calls from
                // other threads wait.
                foreach (Animation animation in tmp)
                {
                    animation.Animate();
                }
            }

            if (this.mdlAfterAnimation != null)
                this.mdlAfterAnimation(this, EventArgs.Empty);
        }

        /// <summary>
        /// True when the animation, or any group above it through Parent, is already scheduled; an
        /// animation in that case is driven through its group.
        /// </summary>
        private Boolean IsAlreadyScheduled(Animation animation)
        {
            while (animation != null)
            {
                if (this._animations.ContainsKey(animation))
                    return true;
                animation = animation.Parent;
            }

            return false;
        }

        /// <summary>
        /// Walks Parent links upward, starting above the animation itself; reaching null means
        /// group is not an ancestor. Example: for C in B in A, IsAnAncestor(A, C) is true and
        /// IsAnAncestor(C, C) is false.
        /// </summary>
        private static Boolean IsAnAncestor(AnimationGroup group, Animation animation)
        {
            AnimationGroup parent = animation.Parent;

            while (parent != null && parent != group)
                parent = parent.Parent;

            return parent == group;
        }

        internal void AddAnimation(Animation animation)
        {
            lock (this._animations)
            {
                if (this.IsAlreadyScheduled(animation))
                    return;

                this._animations.Add(animation, true);

                // A newly scheduled group absorbs its already scheduled descendants. They are
                // collected first and removed after the enumeration, because the dictionary cannot
                // change while its keys are being enumerated.
                AnimationGroup group = animation as AnimationGroup;

                // We try to group what we can here.
                if (group != null)
                {
                    List<Animation> toRemove = new List<Animation>();

                    foreach (Animation child in this._animations.Keys)
                    {
                        if (IsAnAncestor(group, child))
                            toRemove.Add(child);
                    }

                    foreach (Animation child in toRemove)
                        this._animations.Remove(child);
                }

                // Notify the BG worker thread.
                Monitor.Pulse(this._animations);
            }
        }

        /// <summary>
        /// Removing an animation that is not scheduled changes nothing; the worker is still pulsed
        /// so it checks its wait condition again.
        /// </summary>
        internal void RemoveAnimation(Animation animation)
        {
            lock (this._animations)
            {
                this._animations.Remove(animation);
                Monitor.Pulse(this._animations);
            }
        }
    }
}
