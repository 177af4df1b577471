using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{
	/// <summary>
	/// <see cref="CircleSelectionGraphic"/> is the <see cref="DefaultSelectionGraphic"/>
	/// of the <see cref="Circle"/> graphic.
	/// </summary>
    public class CircleSelectionGraphic : DefaultSelectionGraphic
    {        
        #region Constructors

		/// <summary>
		/// Constructs an instance of <see cref="CircleSelectionGraphic"/>.
		/// </summary>
		/// <param name="obj">The specified graphic object.</param>
		/// <remarks>Simply calls the parent constructor.</remarks>
        public CircleSelectionGraphic(GraphicObject obj) : base(obj)
        {}

		#endregion

		#region Parent Methods

		/// <summary>
		/// Determines if the selection graphic supports the specified type.
		/// </summary>
		/// <param name="type">Selection target type.</param>
		/// <returns><c>true</c> if the selection graphic supports the specified type;
		/// otherwise, <c>false</c>.</returns>
		/// <remarks>This methods overrides the parent method to determine which type the
		/// selection graphic supports. This graphic supports <see cref="ICircularShape"/>  
		/// and derived interfaces.</remarks>
		protected override bool IsTypeSupported(Type type)
		{
			// Accepts any type that implements ICircularShape, not only Circle.
			return typeof(ICircularShape).IsAssignableFrom(type);
		}

		#endregion

        #region Own Properties and Methods

		/// <summary>
		/// Gets the shape as a <see cref="ICircularShape"/>. 
		/// </summary>
        private ICircularShape Circle
        {
            get
            {
                // Null when the edited object is not an ICircularShape; the members below use it
                // without checking.
                return EditedObject as ICircularShape;
            }
        }

        /// <summary>
        /// Returns a Boolean value representing whether the user can change
        /// the radius of the circle. 
        /// </summary>
        public virtual bool CanEditRadius
        {
            get
            {
                // Without its own selection style, the graphic uses the default style's
                // shape-editing setting.
                if(SelectionStyle == null)
                    return ILOG.Diagrammer.SelectionStyle.DefaultSelectionStyle.CanEditShape;

                return SelectionStyle.CanEditShape;
            }
        }

        /// <summary>
        /// Returns a description of a particular type of handle.
        /// </summary>
        /// <param name="index">The index of the handle.</param>
		/// <param name="type">The type of description.</param>
        /// <returns>A description of the particular type of handle or an
        /// empty string ("").</returns>
        protected override string GetHandleDescription(int index, HandleDescriptionType type)
        {
            // Every index from FirstHandleIndex upward is treated as a radius handle and gets the
            // same texts.
            if(index >= FirstHandleIndex)
            { 
	           switch (type) 
			   {
			   case HandleDescriptionType.ToolTip:
				   return ILOG.Diagrammer.Properties.Resources.CircleSelectionGraphic_ChangeRadiusHandleToolTip;
			   case HandleDescriptionType.Transaction:
				   return ILOG.Diagrammer.Properties.Resources.CircleSelectionGraphic_ChangeRadiusHandleDescription; 
			   case HandleDescriptionType.StatusBar:
               // StatusBar and any unknown description type both return the status bar text.
               default:
				   return ILOG.Diagrammer.Properties.Resources.CircleSelectionGraphic_ChangeRadiusHandleStatusBarText;
		       }
            }

            return base.GetHandleDescription(index, type);
        }

        /// <summary>
        /// Returns all of the handles of the circle.
        /// </summary>
        /// <returns>An array of points representing the location of every <see cref="Circle"/>
        /// handle.</returns>
        public override List<Point2D> GetHandlePoints()
        {
            List<Point2D> handles = base.GetHandlePoints();

            // The four edge midpoints are added in the order top, right, bottom, left, matching
            // indices 3 to 6 only if the base adds exactly three handles and the corners are
            // ordered starting top-left.
            Point2D[] handlesArray = GeometryBoundsPoints;
            handles.Add(GeometryUtil.GetCenter(handlesArray[0],handlesArray[1]));
            handles.Add(GeometryUtil.GetCenter(handlesArray[1],handlesArray[2]));
            handles.Add(GeometryUtil.GetCenter(handlesArray[2],handlesArray[3])); 
            handles.Add(GeometryUtil.GetCenter(handlesArray[3],handlesArray[0]));
            
            return handles;          
        }

        /// <summary>
        /// Determines whether a handle is visible.
        /// </summary>
        /// <param name="index">The handle index.</param>
        /// <returns><see langword="true"/> if the handle is visible, otherwise,
        /// <see langword="false"/>.</returns>
        protected override bool IsHandleVisible(int index)
        {
            if (index < FirstHandleIndex)
                return base.IsHandleVisible(index);
            
            // Radius handles are shown only when radius editing is allowed and the object may be
            // resized in both directions, because one radius changes width and height together.
            return CanEditRadius &&
                DiagramUtil.CanChangeSize(SelectedObject, Orientation.Horizontal) &&
                DiagramUtil.CanChangeSize(SelectedObject, Orientation.Vertical);
        }
          
        /// <summary>
        /// Gets the type of the handle of the circle.
        /// </summary>
        /// <param name="index">The index of the handle</param>
        /// <returns>The <see cref="SelectionHandleType.Circle"/> type to
        /// represent the handle type.</returns>
        public override SelectionHandleType GetHandleType(int index)
        {
            if (index >= FirstHandleIndex  && index <= LastHandleIndex)
                return SelectionHandleType.Circle;

            return base.GetHandleType(index);
        }

		/// <summary>
		/// Handles the initialization of the interactive operation.
		/// </summary>
		/// <remarks>
		/// This method is called when <see cref="SelectionGraphic.InteractiveHandle"/>
		/// changes from <see cref="SelectionGraphic.NoHandle"/> to a non-negative
		/// value.  This implementation raises the component changing notification
		/// for the Radius property if the handle is a radius handle.</remarks>
		protected override void OnInteractionStarted()
		{
			base.OnInteractionStarted();

			// Raises the designer's changing notification for Radius only for radius handles;
			// other handles get the base notifications only.
			if (InteractiveHandle >= FirstHandleIndex &&
				InteractiveHandle <= LastHandleIndex)
				RaiseComponentChanging("Radius");
		}

		/// <summary>
		/// Handles the finalization of the interactive operation.
		/// </summary>
		/// <remarks>
		/// This method is called when <see cref="SelectionGraphic.InteractiveHandle"/>
		/// changes from a non-negative value to <see cref="SelectionGraphic.NoHandle"/>.
		/// This implementation raises the component changed notification
		/// for the Radius property if the handle is a radius handle.</remarks>
		protected override void OnInteractionValidated()
		{
            // Changed is raised before the base validation runs, the reverse of the start order,
            // so the notifications nest around the interaction.
            if (InteractiveHandle >= FirstHandleIndex &&
				InteractiveHandle <= LastHandleIndex)
				RaiseComponentChanged("Radius");

			base.OnInteractionValidated();
		}

        /// <summary>
        /// Sets the radius of the circle.
        /// </summary>
        /// <param name="radius">The radius of the circle.</param>
        protected virtual void DoSetRadius(float radius)
        {
            Circle.Radius = radius;
        }

        /// <summary>
        /// Changes the radius of the current circle.
        /// Called when the user is dragging a handle of the object.
        /// </summary>
        /// <param name="index">The index of the handle.</param>
        /// <param name="startPoint">The starting point.</param>
        /// <param name="lastPoint">The previous drag point.</param>
        /// <param name="point">The current drag point.</param>
        protected override void MoveHandle(int index, Point2D startPoint, Point2D lastPoint, Point2D point)
        {
            if (index < FirstHandleIndex)
            {
                base.MoveHandle(index, startPoint, lastPoint, point);
                return;
            }
            Point2D center = Circle.Center;
            // The drag point is put in the object's own coordinates so it can be compared with the
            // untransformed center.
            point = TransformViewToSelectedObjectPoint(point);
            switch (index)
            {
                // Each handle is clamped to its own side of the center, so dragging past the
                // center stops at radius zero instead of passing through it.
                case MoveRadiusTopHandleIndex:
                    point.Y = Math.Min(point.Y, center.Y);
                    break;
                
                case MoveRadiusRightHandleIndex:
                    point.X = Math.Max(point.X,center.X);
                    break;

                case MoveRadiusBottomHandleIndex:
                    point.Y = Math.Max(point.Y, center.Y);
                    break;
                
                case MoveRadiusLeftHandleIndex:
                    point.X = Math.Min(point.X,center.X);
                    break;
                // Out-of-range indices leave the radius unchanged.
                default:
                    return;
            }
            // The new radius is the straight distance from the center to the clamped point, so
            // moving sideways while dragging the top handle also grows the radius.
            float currentRadius = GeometryUtil.GetDistance(center,point);
            DoSetRadius(currentRadius);
        }

        private static int GetIndexFromAligment(ContentAlignment alignment)
        {
            switch (alignment)
            {
                case ContentAlignment.TopCenter:
                    return MoveRadiusTopHandleIndex;

                case ContentAlignment.MiddleRight:
                    return MoveRadiusRightHandleIndex;

                case ContentAlignment.BottomCenter:
                    return MoveRadiusBottomHandleIndex;

                // Anything other than the three named alignments maps to the left handle.
                default:
                    return MoveRadiusLeftHandleIndex;
            }
        }

        private static ContentAlignment GetAlignmentFromIndex(int index)
        {
            switch (index)
            {
                case MoveRadiusTopHandleIndex:
                    return ContentAlignment.TopCenter;

                case MoveRadiusRightHandleIndex:
                    return ContentAlignment.MiddleRight;

                case MoveRadiusBottomHandleIndex:
                    return ContentAlignment.BottomCenter;

                default:
                    return ContentAlignment.MiddleLeft;
            }
        }

        private ContentAlignment GetRotatedAlignmentFromIndex(int index)
        {
            Transform t = GetSelectedObjectToViewTransform();
            float rot = GeometryUtil.GetAngleFromTransform(t);
            
			ContentAlignment align = GetAlignmentFromIndex(index);
            // Below 22 degrees of rotation the unrotated alignment is kept, so the cursor changes
            // only when the turn is large enough to point toward another handle.
            if (Math.Abs(rot) < 22.0f)
            {
                return align;
            }
            
            float angle = GeometryUtil.GetAngleFromAlignment(align);
			// Adds the rotation to the handle's own direction so the cursor matches where the
			// handle points on screen.
			rot += angle;
			return GeometryUtil.GetAlignmentFromAngle(rot);
        }

        /// <summary>
        ///  Gets the cursor corresponding to handle index.
        /// </summary>
        /// <param name="index">handle's index.</param>
        /// <returns>The cursor.</returns>
        protected override System.Windows.Forms.Cursor GetHandleCursor(int index)
        {
            if (index >= FirstHandleIndex)
            {
                ContentAlignment align = GetRotatedAlignmentFromIndex(index);
                return GeometryUtil.GetCursorFromAlignment(align);
            }

            return base.GetHandleCursor(index);
        }

		#endregion

		/// <summary>
		/// Called when the selection graphic is updated during an interaction.
		/// </summary>
		/// <param name="ghost">The updated selection graphic.</param>
		/// <remarks>This method overrides the parent method to copy the
		/// properties of the parameter to the current
		/// <see cref="DefaultSelectionGraphic.EditedObject"/>.</remarks>
		protected override void ValidateGhostGraphic(GraphicObject ghost)
		{
			ICircularShape graphic = (ICircularShape)ghost;
			// Center and radius are set first, then the transform, each through its property so it
			// raises the usual change events.
			Circle.Center = graphic.Center;
			Circle.Radius = graphic.Radius;
			EditedObject.Transform = ghost.Transform;
		}

		#region Members

		/// <summary>
		/// Represents the index of the first handle of the selection graphic.
		/// Handles with greater index values define resizing operations.
		/// </summary>
		public const int FirstHandleIndex = 3;

        /// <summary>
        /// Represents the index of the move radius top handle.
        /// </summary>
        public const int MoveRadiusTopHandleIndex = 3;

        /// <summary>
        /// Represents the index of the move radius right handle.
        /// </summary>
        public const int MoveRadiusRightHandleIndex = 4;
        
        /// <summary>
        /// Represents the index of the move radius bottom handle.
        /// </summary>
        public const int MoveRadiusBottomHandleIndex = 5;
        
        /// <summary>
        /// Represents the index of the move radius left handle.
        /// </summary>
        public const int MoveRadiusLeftHandleIndex = 6;

		/// <summary>
		/// Represents the index of the last handle of the selection graphic.
		/// </summary>
		public const int LastHandleIndex = 6;

		#endregion
    }
}
