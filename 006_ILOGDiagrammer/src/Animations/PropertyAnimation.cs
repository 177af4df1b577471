#pragma warning disable 1591
using System;
using System.ComponentModel;

namespace ILOG.Diagrammer.Animations
{
	/// <summary>
	/// Base class for all animations that animate an object property.
	/// </summary>
	public abstract class PropertyAnimation : BoundedAnimation
	{
		/// <summary>
		/// Constructor.
		/// Prevents a default instance of the <see cref="PropertyAnimation"/> class from being created.
		/// </summary>
		/// <param name="instance">Object containing the property to animate.</param>
		/// <param name="propertyName">Name of the property to animate.</param>
		/// <param name="duration">Duration.</param>
		protected PropertyAnimation(object instance, string propertyName, TimeSpan duration) 
			: base(duration)
		{
			this.instance = instance;
			this.propertyName = propertyName;
			// The fields are assigned before the null checks run; the constructor still throws if
			// either argument is missing.
			if (this.instance == null)
				throw new ArgumentNullException("instance");
			if (String.IsNullOrEmpty(this.propertyName))
				throw new ArgumentNullException("propertyName");
		}

		/// <summary>
		/// Object containing the property to animate.
		/// </summary>
		public object Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Name of the property to animate.
		/// </summary>
		public string PropertyName
		{
			get { return propertyName; }
		}

		/// <summary>
		/// PropertyDescriptor.
		/// </summary>
		public PropertyDescriptor PropertyDescriptor
		{
			get
			{
				if (propertyDescriptor == null)
				{
					// The descriptor is looked up once and then cached. It is null if the instance
					// has no property with that name.
					propertyDescriptor = TypeDescriptor.GetProperties(instance)[propertyName];
				}
				return propertyDescriptor;
			}
		}

		/// <summary>
		/// Called to get current property value.
		/// </summary>
		protected virtual object GetCurrentValue()
		{
			PropertyDescriptor pd = PropertyDescriptor;
            if (pd == null)
            {
                // Reading requires the property to exist, so Start fails here if it does not.
                throw new MissingMemberException();
            }
            return pd.GetValue(instance);
		}

		/// <summary>
		/// Called to set the property current value.
		/// </summary>
		protected virtual void SetCurrentValue(object value)
		{
			PropertyDescriptor pd = PropertyDescriptor;
            if (pd == null)
            {
                // A missing property is skipped without an error when writing.
                return;
            }
            pd.SetValue(instance, value);
		}

		/// <summary>
		/// Called when the animation is started.
		/// </summary>
		protected override void OnStarted()
		{
			base.OnStarted ();
			// The value before the animation is captured here so that Rewind can restore it after
			// Stop, or at the end when HoldEnd is false.
			valueBeforeStarting = GetCurrentValue();
		}

		/// <summary>
		/// Called to rewind animator at the end of the animation.
		/// </summary>
		protected override void Rewind()
		{
			base.Rewind ();
			SetCurrentValue(valueBeforeStarting);
		}

		/// <summary>
		/// Animates the properties.
		/// </summary>
		/// <param name="duration">Current time witch.</param>
		/// <param name="relativeDuration">Relative time.</param>
		/// <param name="completion">Progression return by GetCompletionAt.</param>
		/// <param name="reversing">True if animation is reversing.</param>
		/// <param name="repeating">True if animation is repeating.</param>
		protected override void Animate(TimeSpan duration, TimeSpan relativeDuration, float completion, bool reversing, bool repeating)
		{
            object value = GetValueAt(duration, relativeDuration, completion, reversing, repeating);
			SetCurrentValue(value);
		}

		/// <summary>
		/// Compute the current value.
		/// </summary>
		/// <param name="completion">between 0 and 1</param>
		protected abstract object GetValueAt(TimeSpan duration, TimeSpan relativeDuration, float completion, bool reversing, bool repeating);


		PropertyDescriptor propertyDescriptor;
		object instance;
		string propertyName;
		object valueBeforeStarting; // value before start
	}
}
