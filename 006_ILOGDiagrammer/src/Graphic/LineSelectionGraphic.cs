using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// Represents a selection graphic object that can be used
    /// to manipulate line points.
    /// </summary>
    /// <remarks>
    /// This selection graphic applies on GraphicObject that implements
    /// <see cref="Graphic.ILineShape"/> interface.
    /// </remarks>
    /// <seealso cref="DefaultSelectionGraphic"/>
    /// <seealso cref="PolyPointsSelectionGraphic"/>
    public class LineSelectionGraphic : DefaultSelectionGraphic
    {
        /// <summary>
        /// Creates an instance of <see cref="LineSelectionGraphic"/> class.
        /// </summary>
        /// <param name="obj">The target <see cref="GraphicObject"/> instance.</param>
        public LineSelectionGraphic(GraphicObject obj) : base(obj) {}

        /// <summary>
        /// Checks whether the selection graphic is supported for the given type of selected element.
        /// </summary>
        /// <param name="type">The type of the selected element.</param>
        /// <returns><b>True</b> if the SelectionGraphic is supported; otherwise, <b>false</b>.</returns>
        /// <seealso cref="InteractionMode.IsSelectionGraphicSupported"/>
        protected override bool IsTypeSupported(Type type)
        {
            return typeof(ILineShape).IsAssignableFrom(type);
        }

        /// <summary>
        /// Gets a description of the selection graphic handle (mouse) at the specified
        /// index with the specified description type.
        /// </summary>
        /// <param name="index">One zero-based index.</param>
        /// <param name="type">The type of the description. Since there is several type of description
        /// (description in the undo/redo stack, in status bar, as tooltip), several types
        /// of description may exists.</param>
        /// <returns>The description string.</returns>
        /// <seealso cref="HandleDescriptionType"/>
        protected override string GetHandleDescription(int index, HandleDescriptionType type)
        {
            // Handles 3 and 4 are the start and end points that GetHandlePoints appends after the
            // inherited handles.
            if (index == 3 || index == 4)
            {
                switch (type)
                {
                    case HandleDescriptionType.ToolTip:
                        return Resources.PolyPointsSelectionGraphic_MoveHandleToolTip;
                    case HandleDescriptionType.Transaction:
                        return Resources.PolyPointsSelectionGraphic_MoveHandleDescription;
                    default:
                         return Resources.PolyPointsSelectionGraphic_MoveHandleStatusBarText;
                }
            }
            else
            {
                return base.GetHandleDescription(index, type);
            }
        }
        /// <summary>
        /// Gets the graphics path for that selection graphic.
        /// </summary>
        /// <returns>A collection of handle points, expressed in the view coordinate space.</returns>
        public override List<Point2D> GetHandlePoints()
        {
            // The order matters: the start point becomes index 3 and the end point index 4, which
            // MoveHandle and the event methods rely on.
            List<Point2D> points = base.GetHandlePoints();
            points.Add(
                TransformSelectedObjectToViewPoint(
                Line.StartPoint));
            points.Add(
                TransformSelectedObjectToViewPoint(
                Line.EndPoint));
            return points;
        }

        /// <summary>
        /// Gets the type of the <see cref="SelectionHandle"/> at the specified index.
        /// </summary>
        /// <param name="index">One zero-based index. The required index should be strictly lower
        /// than the number of points specified by <see cref="GetHandlePoints"/> method.</param>
        /// <returns>One <see cref="SelectionHandleType"/> value indicating the type of the
        /// handle at the specified index.</returns>
        public override SelectionHandleType GetHandleType(int index)
        {
            // Indices above 2 are the line's point handles; lower ones are handled by the base
            // class.
            if (index > 2)
            {
                return SelectionHandleType.Circle;
            }
            else
            {
                return base.GetHandleType(index);
            }
        }


        /// <summary>
        /// Gets the cursor corresponding to the specified handle.
        /// </summary>
        /// <param name="index">The zero-based index of the <see cref="SelectionHandle"/> whose cursor is required.</param>
        /// <returns>The corresponding cursor; Cursors.Hand for the point handles, or the value returned by the inherited method.</returns>
        protected override Cursor GetHandleCursor(int index)
        {
            if (index > 2)
            {
                return Cursors.Hand;
            }
            else
            {
                return base.GetHandleCursor(index);
            }
        }

        /// <summary>
        /// Gets the cursor corresponding to the specified handle while the user interactively moves
        /// the handle <paramref name="index"/>.
        /// </summary>
        /// <param name="index">The zero-based handle being moved.</param>
        /// <returns>The corresponding cursor: Cursors.Cross for the other handles,
        /// or the value returned by the inherited method.</returns>
        protected override Cursor GetHandleMovingCursor(int index)
        {
            if (index > 2)
            {
                return Cursors.Cross;
            }
            else
            {
                return base.GetHandleMovingCursor(index);
            }
        }

        /// <summary>
        /// Checks whether the specified handle should be shown or not.
        /// </summary>
        /// <param name="index">The zero-based index of the handle to check.</param>
        /// <returns>True if handle at the specifed index should be shown; false otherwise.</returns>
        protected override bool IsHandleVisible(int index)
        {
            if (CanEditSelectedObjectPoints)
            {
                object obj = SelectedObject;
                // Objects that are not a Line are only checked for resizability; a Line must also
                // allow point editing.
                if (!(obj is Line) ||
                    (obj as Line).CanEditPoints)
                {
                    if (DiagramUtil.CanChangeSize(SelectedObject, Orientation.Horizontal) &&
                        DiagramUtil.CanChangeSize(SelectedObject, Orientation.Vertical))
                    {
                        // Only the two point handles are shown; all inherited handles are hidden.
                        return index == 3 || index == 4;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Moves the point of the line.
        /// </summary>
        /// <param name="start">If set to <c>true</c> then handle start <c>false</c> will move the handle end.</param>
        /// <param name="point">The point.</param>
        protected virtual void DoMovePoint(bool start, Point2D point)
        {
            if (start)
            {
                Line.StartPoint = point;
            }
            else
            {
                Line.EndPoint = point;
            }
        }

        /// <summary>
        /// Modifies the selected object based on the selected handles.
        /// </summary>
        /// <remarks>
        /// This member overrides MoveHandle to provide handle 3 and 4 logic: moving the start or end point of the line
        /// </remarks>
        /// <param name="index">The index of the selected handle</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="lastPoint">The last point.</param>
        /// <param name="point">The new location, in view space</param>
        protected override void MoveHandle(int index, Point2D startPoint, Point2D lastPoint, Point2D point)
        {
            if (index <= 2)
            {
                base.MoveHandle(index, startPoint, lastPoint, point);
            }
            else
            {
                // Maps handle 3 to the start point and handle 4 to the end point; the view point
                // is first converted into the object's coordinates.
                index -= 3;
                point = TransformViewToSelectedObjectPoint(point);
                DoMovePoint(index == 0, point);
            }
        }

        /// <summary>
        /// This method is called when the interaction handled by this instance is started.
        /// </summary>
        protected override void OnInteractionStarted()
        {
            base.OnInteractionStarted();
            // The changing notification comes before any point moves, and the changed one comes
            // before the base validation, so the edit is wrapped as one change.
            if (InteractiveHandle > 2)
            {
                RaisePointsChanging();
            }
        }

        /// <summary>
        /// This method is called when the interaction handled by this instance ends;
        /// this method may be called when the user cancelled the interaction.
        /// </summary>
        protected override void OnInteractionValidated()
        {
            if (InteractiveHandle > 2)
            {
                RaisePointsChanged();
            }
            base.OnInteractionValidated();
        }

        /// <summary>
        /// Raises the changing event of the point editor component.
        /// </summary>
        /// <seealso cref="OnInteractionStarted"/>
        protected virtual void RaisePointsChanging()
        {
            // Raise the events.
            if (InteractiveHandle == 3)
            {
                RaiseComponentChanging("StartPoint");
            }
            else if (InteractiveHandle == 4)
            {
                RaiseComponentChanging("EndPoint");
            }
        }
        /// <summary>
        /// Raises the changed event of the point editor component.
        /// </summary>
        /// <seealso cref="OnInteractionValidated"/>
        protected virtual void RaisePointsChanged()
        {
            // Raise the events.
            if (InteractiveHandle == 3)
            {
                RaiseComponentChanged("StartPoint");
            }
            else if (InteractiveHandle == 4)
            {
                RaiseComponentChanged("EndPoint");
            }
        }

        /// <summary>
        /// Called when this instance updates the specified ghost.
        /// </summary>
        /// <param name="ghost">The ghost.</param>
        protected override void ValidateGhostGraphic(GraphicObject ghost)
        {
            base.ValidateGhostGraphic(ghost);
            // Copies the ghost's end points onto the edited line; the ghost must implement
            // ILineShape.
            Line.StartPoint = (ghost as ILineShape).StartPoint;
            Line.EndPoint = (ghost as ILineShape).EndPoint;
        }


        internal ILineShape Line
        {
            get
            {
                return EditedObject as ILineShape;
            }
        }

        /// <summary>
        /// Gets whether the points associated with the selection graphic can be edited or not.
        /// </summary>
        /// <value><b>True</b> if edition is allowed, <b>false</b> otherwise.</value>
        public virtual bool CanEditSelectedObjectPoints
        {
            get
            {
                return
                    SelectionStyle == null ?
                    SelectionStyle.DefaultSelectionStyle.CanEditShape :
                    SelectionStyle.CanEditShape;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the SelectionGraphic draws an outline around the SelectedObject.
        /// </summary>
        /// <value>If true, the underlying object will be surounded with an outline. Default is false.</value>
        protected override bool ShowBorder
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets whether rotation of the object is currently allowed via mouse.
        /// </summary>
        /// <value><b>True</b> if rotation is allowed, <b>false</b> otherwise.</value>
        protected override bool CanRotateSelectedObject
        {
            get
            {
                return false;
            }
        }
    }
}
