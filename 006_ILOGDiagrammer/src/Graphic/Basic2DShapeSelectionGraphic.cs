using System;
using ILOG.Diagrammer.Util;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.Graphic {
    /// <summary>
    /// SelectionGraphic for 2D basic shapes.
    /// </summary>
    public class Basic2DShapeSelectionGraphic : ReshapeSelectionGraphic {
        /// <summary>
        /// <c>FirstHandleIndex</c> is the index of first handle of <c>Basic2DShapeSelectionGraphic</c>
        /// and its value is {@value}.
        /// </summary>
        public const int FirstHandleIndex=11;

        /// <summary>
        /// <c>MoveControlValueHandleIndex</c> is the index of the control Value
        /// handle in the handle list.
        /// </summary>
        public const int MoveControlValueHandleIndex = 11;

        /// <summary>
        /// <c>LastHandleIndex</c> is the index of the last handle of <c>Basic2DShapeSelectionGraphic </c>
        /// and its value is {@value}. <p />
        /// The shape selection graphic can move the control
        /// point of the shape, thus <code>MoveControlValueHandleIndex</code> = <code>LastHandleIndex</code>.
        /// </summary>
        public const int LastHandleIndex=MoveControlValueHandleIndex;

        /// <summary>
        /// Creates a new <c>Basic2DShapeSelectionGraphic </c> for a given object.
        /// </summary>
        ///
        /// <param name="obj">The edited object.</param>
        public Basic2DShapeSelectionGraphic(GraphicObject obj)
            : base(obj) {
        }

        /// <summary>
        /// Returns <c>true</c> if the AllowedType of the
        /// SelectionGraphic supports the given type, <c>false</c> otherwise.
        /// </summary>
        ///
        /// <param name="type">The type looked for.</param>
        /// <returns><c>true</c> if the AllowedType of the SelectionGraphic supports the given
        /// type, <c>false</c> otherwise.</returns>
        protected override bool IsTypeSupported(System.Type type) {
            return typeof(Basic2DShape).IsAssignableFrom(type);
        }

        /// <summary>
        /// Returns the edited basic 2D shape.
        /// </summary>
        private Basic2DShape Basic2DShape {
            get {
                return EditedObject as Basic2DShape;
            }
        }

        /// <summary>
        /// Returns <c>true</c> if the current edited shape allows
        /// to move its control value.
        /// </summary>
        protected virtual bool CanEditSelectedObjectControlValue {
            get {
                if (SelectionStyle != null && !SelectionStyle.CanEditShape)
                    return false;
                return true;
            }
        }

        // Handle methods


        /// <summary>
        /// Returns the description of the handle at the
        /// given index.
        /// </summary>
        /// <param name="index">The index of the handle</param>
        protected override string GetHandleDescription(int index, DefaultSelectionGraphic.HandleDescriptionType type)
        {
            if (index == MoveControlValueHandleIndex)
            {
                switch (type)
                {
                    case DefaultSelectionGraphic.HandleDescriptionType.ToolTip:
                        return Resources.Basic2DShapeSelectionGraphic_ControlHandleToolTip;
                    case DefaultSelectionGraphic.HandleDescriptionType.Transaction:
                        return Resources.Basic2DShapeSelectionGraphic_ControlHandleDescription;
                    default:
                        return Resources.Basic2DShapeSelectionGraphic_ControlHandleStatusBarText;
                }
            }
            return base.GetHandleDescription(index, type);
        }

        /// <summary>
        /// Returns the handle points in view coordinates of the control graphic.
        /// </summary>
        ///
        /// <remarks> These points are calculated from the <c>HandleSize</c> property.
        /// </remarks>
        public override List<Point2D> GetHandlePoints() {
            List<Point2D> l = base.GetHandlePoints();

            Point2D a = GetControlPoint();
            Point2D p = TransformSelectedObjectToViewPoint(a);
            // Probes a second object-space point 100 units lower so that the view-space vector
            // between the two gives the on-screen direction of the shape's "down" axis, including
            // any rotation or scaling.
            a.Y += 100;
            Point2D p2 = TransformSelectedObjectToViewPoint(a);
            float vx = p2.X - p.X;
            float vy = p2.Y - p.Y;
            float l2 = GeometryUtil.GetDistance(vx, vy);
            // With a zero-length vector, when the transform collapses the probe, the handle stays
            // on the control point, which avoids a division by zero.
            if (l2 != 0)
            {
                // Shifts the handle against that direction, off the top edge, by 16 view units
                // when HandleSize is 8 or less, else by twice HandleSize. Dividing by l2 makes
                // this offset independent of zoom. For example, with HandleSize 10 and l2 50, f is
                // 0.4 and the handle sits 20 units away.
                float f = HandleSize <= 8 ? 16 / l2 : 2 * HandleSize / l2;
                p.X = p.X - vx * f;
                p.Y = p.Y - vy * f;
            }
            // The new handle is appended right after the base handles, so its position must equal
            // MoveControlValueHandleIndex.
            l.Add(p); // Added to l.
            return l;
        }

        /// <summary>
        /// Retrieve the Basic Shape control point which is to be hightlighted
        /// </summary>
        private Point2D GetControlPoint() {

            Rectangle2D r = GetSelectedObjectDefinitionBounds();
            float x = 0;

            switch (Basic2DShape.ShapeType) {
                case Basic2DShapeType.Triangle:
                case Basic2DShapeType.Parallelogram:
                case Basic2DShapeType.Arrow:
                    // The control value is a fraction of the full width. For example, a value of
                    // 0.25 on a width of 80 puts the point at x = 20.
                    x = r.Width * Basic2DShape.ControlValue;
                    break;
                case Basic2DShapeType.Star5:
                case Basic2DShapeType.Star4:
                case Basic2DShapeType.Trapezoid:
                    // Here the value spans only half the width, so a value of 1 reaches the
                    // horizontal centre.
                    x = r.Width * Basic2DShape.ControlValue / 2;
                    break;
                case Basic2DShapeType.Rectangle:
                    // Rectangles and the default case scale by half the shorter side. For example,
                    // 100x40 with a value of 0.5 gives x = 10.
                    float w1 = r.Width > r.Height ? r.Height : r.Width;
                    x = Basic2DShape.ControlValue * w1 / 2;
                    break;
                default:
                    float w2 = r.Width > r.Height ? r.Height : r.Width;
                    x = Basic2DShape.ControlValue * w2 / 2;
                    break;
            }
            // The point always lies on the top edge of the definition bounds, with only X
            // depending on the value.
            return new Point2D(r.X + x, r.Y);
        }

        /// <summary>
        /// Returns true if the index given in argument is valid
        /// and the handle is visible
        ///
        /// </summary>
        ///
        /// <returns> true if the handle is visible
        ///
        /// </returns>
        /// <param name="index">index of the handle
        ///
        /// </param>
        protected override bool IsHandleVisible(int index) {
            if (index == MoveControlValueHandleIndex) {
                //Do not show the control point for small size selection graphic
                if (HasSmallSize || !CanEditSelectedObjectControlValue || !Basic2DShape.CanEditControlValue) //the handle is visible if the basic 2D shape has Control Value
                    return false;
                switch (this.Basic2DShape.ShapeType) {

                    case Basic2DShapeType.RegularPentagon:
                    case Basic2DShapeType.Ellipse:
                    case Basic2DShapeType.Diamond:
                        return false;
                    default:
                        return true;
                }
            }
            return base.IsHandleVisible(index);
        }

        public override SelectionHandleType GetHandleType(int index) {
            if (index == MoveControlValueHandleIndex)
                return SelectionHandleType.SmallDiamond;
            return base.GetHandleType(index);
        }

        /// <summary>
        /// Returns the cursor associated with the given handle.
        /// </summary>
        ///
        /// <param name="index">The index of the handle.</param>
        protected override Cursor GetHandleCursor(int index) {
            if (index == MoveControlValueHandleIndex)
                return GeometryUtil.GetCursorFromAlignment(GetRotatedAlignmentFromIndex(8));
            else
                return base.GetHandleCursor(index);
        }

        /// <summary>
        /// Implemented from <c>SelectionGraphic</c>.
        /// </summary>
        protected override void OnInteractionStarted() {
            base.OnInteractionStarted();
            // Announces the change before the drag starts, so the ControlValue change can be
            // recorded and undone as one step.
            if (this.InteractiveHandle == MoveControlValueHandleIndex)
                RaiseComponentChanging("ControlValue");
        }

        /// <summary>
        /// Implemented from <c>SelectionGraphic</c>.
        /// </summary>
        protected override void OnInteractionValidated() {
            // Raised before base validation, so the change notification pairs with the
            // ComponentChanging raised at interaction start.
            if (this.InteractiveHandle == MoveControlValueHandleIndex)
                RaiseComponentChanged("ControlValue");
            base.OnInteractionValidated();
        }

        // <summary>
        // Moves the handle with the given index to the given point.
        // </summary>
        //
        // <param name="index">The handle's index.</param>
        // <param name="lastPoint">The handle's location last time it was moved.</param>
        // <param name="point">The handle's location.</param>
        protected override void MoveHandle(int index, Point2D startPoint, Point2D lastPoint, Point2D point)
        {
            // Indices below the control handle belong to the base reshape handles. Indices above
            // it are ignored.
            if (index < MoveControlValueHandleIndex)
            {
                base.MoveHandle(index, startPoint, lastPoint, point);
                return;
            }
            if (index == MoveControlValueHandleIndex)
            {
                Rectangle2D bounds = GetSelectedObjectDefinitionBounds();
                point = TransformViewToSelectedObjectPoint(point);
                float x = point.X - bounds.X;
                float value;

                switch (Basic2DShape.ShapeType)
                {
                    case Basic2DShapeType.Triangle:
                    case Basic2DShapeType.Parallelogram:
                    case Basic2DShapeType.Arrow:
                        // This mapping is the inverse of GetControlPoint, so each shape-type group
                        // here must stay in step with the one there.
                        value = x / bounds.Width;
                        break;
                    case Basic2DShapeType.Star5:
                    case Basic2DShapeType.Star4:
                    case Basic2DShapeType.Trapezoid:
                        // A zero width or shorter side makes these divisions yield infinity or
                        // NaN. The clamp below turns infinity into 0 or 1.
                        value = x / (bounds.Width / 2);
                        break;
                    case Basic2DShapeType.Rectangle:
                        float w1 = bounds.Width > bounds.Height ? bounds.Height : bounds.Width;
                        value = x / (w1 / 2);
                        break;
                    default:
                        float w2 = bounds.Width > bounds.Height ? bounds.Height : bounds.Width;
                        value = x / (w2 / 2);
                        break;
                }

                // Keeps the control value within 0 to 1 however far the handle is dragged.
                value = Math.Max(0, value);
                value = Math.Min(1, value);
                DoMoveControlPoint(value);
            }
        }

        protected virtual void DoMoveControlPoint(float value)
        {
            Basic2DShape.ControlValue = value;
        }

        protected override void ValidateGhostGraphic(GraphicObject ghost)
        {
            base.ValidateGhostGraphic(ghost);
            // Copies the ghost's control value as well, since the base validation is not shown to
            // carry it over.
            if (ghost is Basic2DShape)
                this.Basic2DShape.ControlValue = ((Basic2DShape)ghost).ControlValue;
        }

    }
}
