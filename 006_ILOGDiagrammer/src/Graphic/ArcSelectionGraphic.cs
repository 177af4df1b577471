using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{
   /// <summary>
   /// A built-in selection graphic suitable for arc shapes.
   /// </summary>
   /// <seealso cref="IArcShape"/>
   /// <seealso cref="Arc"/>
   public class ArcSelectionGraphic : ReshapeSelectionGraphic
   {
      /// <summary>
      /// The starting index for the arc shape handles.
      /// </summary>
      public const int FirstHandleIndex = 11;

      /// <summary>
      /// The index of the move start angle handle.
      /// </summary>
      public const int MoveStartAngleHandleIndex = FirstHandleIndex;

      /// <summary>
      /// The index of the move sweep angle handle.
      /// </summary>
      public const int MoveSweepAngleHandleIndex = FirstHandleIndex + 1;

      /// <summary>
      /// The ending index for the arc shape handles.
      /// </summary>
      public const int LastHandleIndex = FirstHandleIndex + 1;

      /// <summary>
      /// Creates a new instance of the <see cref="ArcSelectionGraphic"/>
      /// class.
      /// </summary>
      /// <param name="obj">The arc shape to select.</param>
      public ArcSelectionGraphic (GraphicObject obj)
         : base (obj)
      {
      }

      #region implementation

      /// <inheritdoc/>
      /// <remarks>
      /// This method returns <code>true</code> only if the specified
      /// type implements <see cref="IArcShape"/>.
      /// </remarks>
      /// <seealso cref="IArcShape"/>
      protected override bool IsTypeSupported (Type type)
      {
         // Any type implementing IArcShape is accepted, whatever its base class, so every member
         // below may cast the edited object to IArcShape.
         return typeof (IArcShape).IsAssignableFrom (type);
      }

      /// <summary>
      /// Gets the arc shape edited by this selection graphic.
      /// </summary>
      internal IArcShape Arc
      {
         get
         {
            // Yields null when the edited object does not implement IArcShape; the members below
            // dereference it without a check and rely on IsTypeSupported having rejected such
            // objects.
            return EditedObject as IArcShape;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the user can edit the start and
      /// sweep angles of the selected arc.
      /// </summary>
      /// <returns>
      /// <code>true</code> if the user can edit the
      /// <see cref="IArcShape.StartAngle"/> and
      /// <see cref="IArcShape.SweepAngle"/> properties of the selected
      /// arc using the built-in selection graphic.
      /// </returns>
      /// <remarks>
      /// <para>
      /// The value is taken from the
      /// <see cref="ILOG.Diagrammer.SelectionStyle.CanEditShape"/>
      /// property of the selection style, or of the default selection
      /// style when no selection style is set. To change the returned
      /// value, override this property in a subclass of this class.
      /// </para>
      /// </remarks>
      protected virtual bool CanEditSelectedObjectAngles
      {
         get
         {
            // A null selection style falls back to the shared default style, so this never throws
            // because no style is set.
            return SelectionStyle == null ?
               ILOG.Diagrammer.SelectionStyle.DefaultSelectionStyle.CanEditShape :
               SelectionStyle.CanEditShape;
         }
      }

      /// <inheritdoc/>
      protected override string GetHandleDescription (
         int index, DefaultSelectionGraphic.HandleDescriptionType type)
      {
         // Both angle handles share one tooltip, one transaction text and one status bar text; any
         // other description type gets the status bar text.
         if (index == MoveStartAngleHandleIndex ||
             index == MoveSweepAngleHandleIndex)
         {
            switch (type)
            {
               case DefaultSelectionGraphic.HandleDescriptionType.ToolTip:
                  return ILOG.Diagrammer.Properties.Resources.ArcSelectionGraphic_MoveAngleHandleToolTip;
               case DefaultSelectionGraphic.HandleDescriptionType.Transaction:
                  return ILOG.Diagrammer.Properties.Resources.ArcSelectionGraphic_MoveAngleHandleDescription;
               default:
                  return ILOG.Diagrammer.Properties.Resources.ArcSelectionGraphic_MoveAngleHandleStatusBarText;
            }
         }
         else
         {
            return base.GetHandleDescription (index, type);
         }
      }

      /// <inheritdoc/>
      protected override bool IsHandleVisible (int index)
      {
         // The angle handles are hidden both when shape editing is disabled and when the selection
         // is too small, so small arcs show only the inherited handles.
         return index == MoveStartAngleHandleIndex ||
                index == MoveSweepAngleHandleIndex ?
            CanEditSelectedObjectAngles && !HasSmallSize :
            base.IsHandleVisible (index);
      }

      /// <inheritdoc/>
      protected override Cursor GetHandleCursor (int index)
      {
         // The angle handles always show a cross cursor whatever the base class would pick for
         // that index.
         return index == MoveStartAngleHandleIndex ||
                index == MoveSweepAngleHandleIndex ?
            Cursors.Cross : base.GetHandleCursor (index);
      }

      /// <inheritdoc/>
      /// <remarks>
      /// The start and sweep angles handles are added to the list returned
      /// by the inherited method.
      /// </remarks>
      public override List<Point2D> GetHandlePoints ()
      {
         // The two angle handles are appended after the inherited ones, so their positions in the
         // list must match MoveStartAngleHandleIndex and MoveSweepAngleHandleIndex.
         List<Point2D> handles = base.GetHandlePoints ();

         IArcShape arcConstraint = Arc;
         Rectangle2D rect = arcConstraint.Rectangle;
         // Angles are normalized with AdjustAngle before placing the point, so a start of 450
         // degrees lands at the same place as 90.
         Point2D startPt = GeometryUtil.GetPointOnArc (rect, GeometryUtil.AdjustAngle (arcConstraint.StartAngle));
         // The end handle sits at start plus sweep; for example a start of 90 and a sweep of 270
         // puts it at 360, which is the same point as 0.
         Point2D endPt   = GeometryUtil.GetPointOnArc (rect, GeometryUtil.AdjustAngle (arcConstraint.StartAngle + arcConstraint.SweepAngle));

         // Handle points are computed in the arc's own coordinates and must be mapped to view
         // coordinates like the inherited handles.
         Transform toView = GetSelectedObjectToViewTransform ();

         handles.Add (toView.TransformPoint (startPt));
         handles.Add (toView.TransformPoint (endPt));

         return handles;
      }

      /// <inheritdoc/>
      /// <remarks>The middle handles are never shown for an arc shape.</remarks>
      protected override bool ShowMiddleHandles
      {
         get { return false; }
      }

      /// <inheritdoc/>
      protected override void OnInteractionStarted ()
      {
         base.OnInteractionStarted();

         // Dragging either angle handle can change both angles, so both properties are announced
         // as changing.
         if (InteractiveHandle == MoveStartAngleHandleIndex ||
             InteractiveHandle == MoveSweepAngleHandleIndex)
         {
            RaiseComponentChanging("StartAngle");
            RaiseComponentChanging("SweepAngle");
         }
      }

      /// <inheritdoc/>
      protected override void OnInteractionValidated()
      {
         // Changed is raised for both angles before the base validation, pairing the Changing
         // calls made when the interaction started.
         if (InteractiveHandle == MoveStartAngleHandleIndex ||
             InteractiveHandle == MoveSweepAngleHandleIndex)
         {
            RaiseComponentChanged("StartAngle");
            RaiseComponentChanged("SweepAngle");
         }

         base.OnInteractionValidated();
      }

      /// <summary>
      /// Moves the edited arc shape to its final geometry.
      /// </summary>
      /// <param name="startAngle">
      /// The new start angle.
      /// </param>
      /// <param name="sweepAngle">
      /// The new sweep angle.
      /// </param>
      /// <seealso cref="IArcShape.StartAngle"/>
      /// <seealso cref="IArcShape.SweepAngle"/>
      protected virtual void DoMoveAngles (float startAngle, float sweepAngle)
      {
         Arc.StartAngle = startAngle;
         Arc.SweepAngle = sweepAngle;
      }

      /// <inheritdoc/>
      protected override void ValidateGhostGraphic (GraphicObject ghost)
      {
         base.ValidateGhostGraphic(ghost);

         // The ghost is assumed to be an arc shape of the same kind, so this cast throws on any
         // other ghost.
         IArcShape ghostArc = (IArcShape) ghost;
         // The ghost's angles are copied onto the real arc after the base class has applied its
         // own changes.
         this.Arc.StartAngle = ghostArc.StartAngle;
         this.Arc.SweepAngle = ghostArc.SweepAngle;
      }

      /// <inheritdoc/>
      /// <remarks>
      /// This handling of start point and sweep angle handles is added to
      /// the ones made by the inherited method.
      /// </remarks>
      protected override void MoveHandle (
         int index, Point2D startPoint, Point2D lastPoint, Point2D point)
      {
         // Indices below the first angle handle belong to the inherited handles; indices above the
         // last angle handle are ignored.
         if (index < MoveStartAngleHandleIndex)
         {
            base.MoveHandle (index, startPoint, lastPoint, point);
         }
         else if (index == MoveStartAngleHandleIndex ||
                  index == MoveSweepAngleHandleIndex)
         {
            // The mouse point arrives in view coordinates and is brought into the arc's own space
            // so the angle is measured against its rectangle.
            point = TransformViewToSelectedObjectPoint(point);

            Rectangle2D rect = Arc.Rectangle;

            Point2D center   = GeometryUtil.GetCenter(rect);
            Point2D rightPt  = new Point2D (rect.Right, center.Y);
            // The angle is measured from the horizontal ray through the centre towards the right
            // edge of the rectangle, which is where angle 0 lies.
            float   angle    = GeometryUtil.GetAngleBetweenVectors(center, rightPt, center, point);

            bool    snap     = SnapToGrid;

            if (index == MoveStartAngleHandleIndex)
            {
               // The end angle is captured before any change so that moving the start handle
               // leaves the arc's end where it was.
               float endAngle = Arc.StartAngle + Arc.SweepAngle;
               if (snap)
               {
                  angle = SnapHandleAngle(index, angle);
               }
               // For example with a start of 30, a sweep of 60 and a drag to 50, the end is 90 and
               // the new sweep is 40.
               DoMoveAngles(angle, GeometryUtil.AdjustAngle(endAngle - angle));
            }
            else   // index == MoveSweepAngleHandleIndex
            {
               // The sweep is the dragged angle minus the current start, normalized; for example a
               // start of 300 and a drag to 30 give -270, which AdjustAngle brings back into
               // range.
               angle = GeometryUtil.AdjustAngle(angle - Arc.StartAngle);
               if (snap)
               {
                  angle = SnapHandleAngle(index, angle);
               }
               // Only the sweep changes here; the start angle stays fixed.
               DoMoveAngles(Arc.StartAngle, angle);
            }
         }
      }

      /// <inheritdoc/>
      /// <remarks>
      /// This handling of start point and sweep angle is added to the ones
      /// made by the inherited method.
      /// </remarks>
      protected override Point2D SnapHandlePoint (int index, Point2D point)
      {
         // Angle handle points are not snapped as points; their angles are snapped instead in
         // MoveHandle.
         return
            index == MoveStartAngleHandleIndex ||
            index == MoveSweepAngleHandleIndex ?
            point : base.SnapHandlePoint(index, point);
      }

      #endregion implementation
   }
}
