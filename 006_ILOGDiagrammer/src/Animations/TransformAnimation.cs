using System;

namespace ILOG.Diagrammer.Animations 
{
    /// <summary>
	/// Animate a transform property.
	/// </summary>
	public class TransformAnimation : PropertyAnimation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="instance">Object containing the property to animate.</param>
		/// <param name="propertyName">Name of the property to animate.</param>
		/// <param name="from">inital transform value.</param>
		/// <param name="to">final transform value.</param>
		/// <param name="duration">Time to go from (0,0) to (1,1).</param>
		public TransformAnimation(object instance, string propertyName, Transform from, Transform to, TimeSpan duration) 
			: base(instance, propertyName, duration) 
		{
			this.from = from;
			this.to = to;
		}

		/// <summary>
		/// Constructor, used to rotate a transform.
		/// </summary>
		/// <param name="instance">Object containing the property to animate.</param>
		/// <param name="propertyName">Name of the property to animate.</param>
		/// <param name="from">inital transform value.</param>
		/// <param name="angle">Angle.</param>
		/// <param name="center">Rotation center.</param>
		/// <param name="duration">Time to go from (0,0) to (1,1).</param>
		public TransformAnimation(object instance, string propertyName, Transform from, float angle, Point2D center, TimeSpan duration) 
			: base(instance, propertyName, duration)
		{		
			rotation = true;
			this.from = from;
			this.angle = angle;
			this.center = center;
			// The end transform is computed once here. Changing RotationAngle or RotationCenter
			// later does not update To.
			this.to = from.RotateAt(angle, center);
		}

		/// <summary>
		/// Initial Transform value.
		/// </summary>
		public Transform From
		{
			get { return from; }
			set { from = value; }
		}

		/// <summary>
		/// Final Transform value.
		/// </summary>
		public Transform To
		{
			get { return to; }
			set { to = value; }
		}
	
		/// <summary>
		/// Rotation angle. Only used for rotation animation.
		/// </summary>
		public float RotationAngle
		{
			get { return angle; }
			set { angle = value; }
		}

		/// <summary>
		/// Rotation center. Only used for rotation animation.
		/// </summary>
		public Point2D RotationCenter
		{
			get { return center; }
			set { center = value; }
		}
	
		/// <summary>
		/// Calculates Transform value for the current time.
		/// </summary>
		/// <param name="completion">Completion between 0 and 1.</param>
		/// <returns>Transform value for the current time.</returns>
		protected override Object GetValueAt(TimeSpan duration, TimeSpan relativeDuration, float completion, bool reversing, bool repeating)
		{
			if (rotation == true)
			{		
				// The angle sweeps from 0 to angle and is applied on top of From, so rotating by
				// the interpolated angle stays a true rotation.
				float currentAngle = BoundedAnimation.GetInterpoledValue(0, angle, completion);
				return(from.RotateAt(currentAngle, center));
			}

			// Matrix elements are blended one by one. Halfway between two rotations this can give
			// a matrix that skews or shrinks the object.
			float M11 = BoundedAnimation.GetInterpoledValue(this.from.M11, this.to.M11, completion);
			float M12 = BoundedAnimation.GetInterpoledValue(this.from.M12, this.to.M12, completion);
			float M21 = BoundedAnimation.GetInterpoledValue(this.from.M21, this.to.M21, completion);
			float M22 = BoundedAnimation.GetInterpoledValue(this.from.M22, this.to.M22, completion);
			float DX  = BoundedAnimation.GetInterpoledValue(this.from.DX,  this.to.DX,  completion);
			float DY  = BoundedAnimation.GetInterpoledValue(this.from.DY,  this.to.DY,  completion);

			return(new Transform(M11,M12,M21,M22,DX,DY));
		}
	
		// Set animataion translation degree.
		bool	rotation = false;
		// Initial value.
		Transform from = Transform.Identity;
		// Final value.
		Transform to = Transform.Identity;
		// angle and center of rotation.
		float angle = 0;
		Point2D center = Point2D.Zero;
	}
}
