namespace ILOG.Diagrammer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Animation group class.
    /// </summary>
    public class AnimationGroup : Animation, ICollection<Animation>
    {
        private List<Animation> _animations;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AnimationGroup()
        {
            this._animations = new List<Animation>();
        }

        /// <summary>
        /// Animates the group.
        /// </summary>
        /// <param name="duration">The duration.</param>
        protected internal override void Animate(TimeSpan duration)
        {
            foreach (Animation child in this._animations)
            {
                // Only started children advance, so a child that was suspended or finished on its
                // own stays frozen.
                if (child.Status == AnimationStatus.Started)
                    child.AnimateCore(duration);
            }
        }

        /// <summary>
        /// Determines whether this instance is over at the specified duration.
        /// </summary>
        /// <param name="duration">The duration.</param>
        /// <returns>
        ///   <c>true</c> if the animation is over at the specified duration; otherwise, <c>false</c>.
        /// </returns>
        protected internal override Boolean IsOver(TimeSpan duration)
        {
            // We're over if all our children are over.
            foreach (Animation child in this._animations)
            {
                if (child.Status == AnimationStatus.Started)
                {
                    // A child whose Begin offset has not been reached yet is still pending, so the
                    // group is not over.
                    if (duration < child.Begin)
                        return false;

                    // For example, at duration 5 s a child with Begin 2 s is asked whether it is
                    // over at 3 s.
                    TimeSpan childDuration = duration.Subtract(child.Begin);
                    if (!child.IsOver(childDuration))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gets the actual duration of the animation.
        /// </summary>
        /// <returns></returns>
        public override TimeSpan GetActualDuration()
        {
            // This is the longest child duration; it ignores Begin offsets. An empty group returns
            // zero.
            TimeSpan max = TimeSpan.Zero;
            foreach (Animation child in this._animations)
            {
                TimeSpan value = child.GetActualDuration();
                if (value > max)
                    max = value;
            }
            return max;
        }

        #region Overrides: state methods

        /// <summary>
        /// Called when the animation is started from stopped or suspended.
        /// </summary>
        protected override void OnStarted()
        {
            base.OnStarted();
            foreach (Animation child in this._animations)
                child.Start();
        }

        /// <summary>
        /// Called when the animation is resumed from suspended.
        /// </summary>
        protected override void OnResumed()
        {
            base.OnResumed();
            foreach (Animation child in this._animations)
                child.Start();
        }

        /// <summary>
        /// Called when the animation is stopped.
        /// </summary>
        protected override void OnStopped()
        {
            base.OnStopped();
            foreach (Animation child in this._animations)
                child.Stop();
        }

        /// <summary>
        /// Called when the animation is suspended.
        /// </summary>
        protected override void OnSuspended()
        {
            base.OnSuspended();
            foreach (Animation child in this._animations)
                child.Suspend();
        }

        /// <summary>
        /// Called when the animation is finished from started or stopped.
        /// </summary>
        protected override void OnFinished()
        {
            base.OnFinished();
            foreach (Animation child in this._animations)
                child.Finish();
        }

        #endregion

        #region Collection<Animation> members implementation
        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add(Animation item)
        {
            // An animation can belong to only one group, because Parent is a single link used by
            // the scheduling ancestor checks.
            if (item.Parent != null)
                throw new Exception("Animation already present in a group");
            this._animations.Add(item);
            item.Parent = this;
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            foreach (Animation animation in this._animations)
            {
                // Parent links are cleared before the list is emptied, so the removed animations
                // can be added to another group.
                animation.Parent = null;
            }
            this._animations.Clear();
        }

        /// <summary>
        /// Determines whether this group contains the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        ///   <c>true</c> if this instance contains the specified item; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(Animation item)
        {
            return this._animations.Contains(item);
        }

        /// <summary>
        /// Copies the animations of this group to the specified array.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public void CopyTo(Animation[] array, int arrayIndex)
        {
            this._animations.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of animations of this group.
        /// </summary>
        public int Count
        {
            get { return this._animations.Count; }
        }

        bool ICollection<Animation>.IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public bool Remove(Animation item)
        {
            if (this._animations.Remove(item))
            {
                item.Parent = null;
                return true;
            }
            return false;
        }
        #endregion

        #region IEnumerable<T> Membees

        IEnumerator<Animation> IEnumerable<Animation>.GetEnumerator()
        {
            return this._animations.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (this as IEnumerable<Animation>).GetEnumerator();
        }

        #endregion
    }
}
