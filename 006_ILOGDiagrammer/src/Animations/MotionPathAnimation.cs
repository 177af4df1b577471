using System;
using System.Drawing;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Animations
{
	/// <summary>
	/// Animate an object's path.
	/// </summary>
	public class MotionPathAnimation : PropertyAnimation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="obj">Object which will be animated.</param>
		/// <param name="pathData">Animation path.</param>
		/// <param name="duration">Time to go from (0,0) to (1,1).</param>
		public MotionPathAnimation(GraphicObject obj, PathData pathData, TimeSpan duration)
			: base(obj, "Transform", duration)
		{
			// The property name is fixed to "Transform", so the path drives the object's
			// transform.
			alignment = ContentAlignment.MiddleCenter;
			rotate = true;
			pathPosition = pathData.GetPathPosition();
		}

		/// <summary>
		/// Specifies that the animated object should rotate.
		/// </summary>
		public bool Rotate
		{
			get { return rotate; }
			set { rotate = value; }
		}

		/// <summary>
		/// Offset from the path position.
		/// </summary>
		public Point2D Offset
		{
			get { return offset; }
			set { offset = value; }
		}

		/// <summary>
		/// Alignement of the center of the animated object.
		/// </summary>
		public ContentAlignment Alignment
		{
			get { return alignment; }
			set { alignment = value; }
		}

		/// <summary>
		/// The animated object.
		/// </summary>
		public GraphicObject GraphicObject
		{
			get { return this.Instance as GraphicObject; }
		}

		// changes from objectCenter to objectLocation
		void GetLocationAndAngleAt(float completion, out Point2D location, out float angle)
		{
			float factorLength = pathPosition.PathLength * completion;
			// The path cursor is rewound before every move, so each frame measures its distance
			// from the start of the path rather than from the previous frame.
			pathPosition.Rewind();
			Point2D pt = pathPosition.MoveOnPath(factorLength);
			Transform tr = pathPosition.ComputeRotationTransform(pt);
			angle = GeometryUtil.GetAngleFromTransform(tr);
			location = pt;
		}

		Transform GetTransform(Point2D location, float angle)
		{
			// The move is relative to the location captured at start, so the transform adds the
			// offset along the path to the original transform.
			Point2D diff = new Point2D(location.X - locationBeforeStarting.X, location.Y - locationBeforeStarting.Y);
			Rectangle2D rect = this.GraphicObject.GeometryBounds;

			// normalize the size
			rect.X = 0;
			rect.Y = 0;

			// Subtracting the alignment point puts that point of the object's bounds, rather than
			// its corner, on the path; Offset then shifts it.
			Point2D pt = GeometryUtil.GetPointFromAlignment(rect, alignment);
			diff.X -= pt.X;
			diff.Y -= pt.Y;
			diff.X += offset.X;
			diff.Y += offset.Y;

			Transform intialTransform = transformBeforeStarting;		
			// We need to return the result
			intialTransform = intialTransform.Translate(diff);
			if (rotate)
				intialTransform *= new Transform(angle, location);

			return (intialTransform);
		}

		/// <summary>
		/// Animates the properties.
		/// </summary>
		/// <param name="duration">Current time witch.</param>
		/// <param name="relativeDuration">Relative time.</param>
		/// <param name="completion">Progression return by GetCompletionAt.</param>
		/// <param name="reversing">True if animation is reversing.</param>
		/// <param name="repeating">True if animation is repeating.</param>
		protected override Object GetValueAt(TimeSpan duration, TimeSpan relativeDuration, float completion, bool reversing, bool repeating)
		{
			// compute current angle (and location)
			float anAngle;
			Point2D location;

			this.GetLocationAndAngleAt(completion, out location, out anAngle);
			return GetTransform(location, anAngle);
		}

		protected override void OnStarted()
		{
			base.OnStarted();
			// This is captured after base.OnStarted, and both values are needed by GetTransform
			// before the first frame that Start runs.
			transformBeforeStarting = this.GraphicObject.Transform;
            locationBeforeStarting = this.GraphicObject.Location;
		}

		ContentAlignment	alignment = ContentAlignment.MiddleCenter;
		PathData.PathPosition pathPosition;
		Point2D				offset;
		bool				rotate = true;
        Point2D locationBeforeStarting;
		Transform transformBeforeStarting;
	}
}
