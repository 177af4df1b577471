using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Windows.Forms;

namespace ILOG.Diagrammer
{
	/// <summary>
	/// Selection graphic that displays resize handles at the corners and sides of the selected object.
	/// </summary>
	public class ReshapeSelectionGraphic : DefaultSelectionGraphic
	{
		/// <summary>
		/// The ResizeTopLeftHandleIndex constant.
		/// </summary>
		public const int ResizeTopLeftHandleIndex = 3;

		/// <summary>
		/// The ResizeTopRightHandleIndex constant.
		/// </summary>
		public const int ResizeTopRightHandleIndex = ResizeTopLeftHandleIndex + 1;

		/// <summary>
		/// The ResizeBottomRightHandleIndex constant.
		/// </summary>
		public const int ResizeBottomRightHandleIndex = ResizeTopLeftHandleIndex + 2;

		/// <summary>
		/// The ResizeBottomLeftHandleIndex constant.
		/// </summary>
		public const int ResizeBottomLeftHandleIndex = ResizeTopLeftHandleIndex + 3;

		/// <summary>
		/// The ResizeTopCenterHandleIndex constant.
		/// </summary>
		public const int ResizeTopCenterHandleIndex = ResizeTopLeftHandleIndex + 4;

		/// <summary>
		/// The ResizeMiddleRightHandleIndex constant.
		/// </summary>
		public const int ResizeMiddleRightHandleIndex = ResizeTopLeftHandleIndex + 5;

		/// <summary>
		/// The ResizeBottomCenterHandleIndex constant.
		/// </summary>
		public const int ResizeBottomCenterHandleIndex = ResizeTopLeftHandleIndex + 6;

		/// <summary>
		/// The ResizeMiddleLeftHandleIndex constant.
		/// </summary>
		public const int ResizeMiddleLeftHandleIndex = ResizeTopLeftHandleIndex + 7;

		/// <summary>
		/// The first handle index.
		/// </summary>
		public const int FirstHandleIndex = ResizeTopLeftHandleIndex;

		/// <summary>
		/// The last handle index.
		/// </summary>
		public const int LastHandleIndex = ResizeMiddleLeftHandleIndex;

		/// <summary>
		/// Width divided by height of the bounds captured when the interaction starts; 0 means the
		/// ratio cannot be kept and disables aspect-ratio resizing.
		/// </summary>
		private float _aspectRatio;
		/// <summary>
		/// Bounds captured when the interaction starts; every move resizes from these rather than
		/// from the previous move, so rounding does not accumulate.
		/// </summary>
		private Rectangle2D _initialRect;

		/// <summary>
		/// Initializes a new instance of the ReshapeSelectionGraphic class.
		/// </summary>
		/// <param name="obj">The object to select.</param>
		public ReshapeSelectionGraphic(GraphicObject obj)
			: base(obj)
		{
		}

		/// <summary>
		/// Tells whether the SelectionHandles are allowed to resize the selected object.
		/// </summary>
		/// <remarks>
		/// If CanResizeSelectedObject is false, the ResizeSelectionHandles of this selection graphic will not be shown.
		/// </remarks>
		protected virtual bool CanResizeSelectedObject
		{
			get { return this.SelectionStyle != null ? SelectionStyle.CanResize : SelectionStyle.DefaultSelectionStyle.CanResize; }
		}

		/// <summary>
		/// Tells whether the SelectedObject's aspect ratio is maintained while it is being resized by the SelectionHandles.
		/// </summary>
		/// <remarks>
		/// This property by default returns true when the SHIFT is pressed.
		/// <b>This implements a standard behavior typical to many application.</b>
		/// Override this method to enable/disable this behavior 
		/// or to use a different modifier key than SHIFT.
		/// </remarks>
		protected virtual bool KeepAspectRatio
		{
			get { return (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) != 0; }
		}

		/// <summary>
		/// Tells whether the SelectedObject's center is maintained while it is being resized by the SelectionHandles.
		/// </summary>
		/// <remarks>
		/// This property by default returns true when the CTRL is pressed.
		/// <b>This implements a standard behavior typical to many application.</b>
		/// Override this method to enable/disable this behavior 
		/// or to use a different modifier key than CTRL.
		/// </remarks>
		protected virtual bool KeepCenterFixed
		{
			get { return (System.Windows.Forms.Control.ModifierKeys & Keys.Control) != 0; }
		}

		/// <summary>
		/// Tells whether the SelectionHandles displayed in the sides of the object are shown.
		/// </summary>
		/// <remarks>
		/// The MiddleHandles are the ones at the left, bottom, right and top of the object.
		/// </remarks>
		protected virtual bool ShowMiddleHandles
		{
			get { return true; }
		}

		/// <summary>
		/// Tells whether the SelectionHandles displayed at the corners of the object are shown.
		/// </summary>
		/// <remarks>
		/// The CornerHandles are the ones located at the 4 corners of the object.
		/// </remarks>
		protected virtual bool ShowCornerHandles
		{
			get { return true; }
		}

		#region Handle Descriptions

		protected override string GetHandleDescription(int index, HandleDescriptionType type)
		{
			switch (index)
			{
				case ResizeTopLeftHandleIndex:
				case ResizeTopRightHandleIndex:
				case ResizeTopCenterHandleIndex:
				case ResizeBottomRightHandleIndex:
				case ResizeBottomLeftHandleIndex:
				case ResizeBottomCenterHandleIndex:
				case ResizeMiddleRightHandleIndex:
				case ResizeMiddleLeftHandleIndex:
					switch (type)
					{
						case HandleDescriptionType.ToolTip:
							return ILOG.Diagrammer.Properties.Resources.ReshapeSelectionGraphic_ResizeHandleToolTip;
						case HandleDescriptionType.Transaction:
							return ILOG.Diagrammer.Properties.Resources.ReshapeSelectionGraphic_ResizeHandleDescription;
						default:
							return ILOG.Diagrammer.Properties.Resources.ReshapeSelectionGraphic_ResizeHandleStatusBarText;
					}
				default:
					return base.GetHandleDescription(index, type);
			}
		}
		#endregion

		/// <summary>
		/// Appends the eight resize handles after the base handles, so list positions match the
		/// index constants: corners 3 to 6, then the side midpoints 7 to 10.
		/// </summary>
		public override List<Point2D> GetHandlePoints()
		{
			List<Point2D> list = base.GetHandlePoints();
			// The corners are taken in order top-left, top-right, bottom-right, bottom-left, and
			// each midpoint lies between two consecutive corners.
			Point2D[] points = GeometryBoundsPoints;
			list.Add(points[0]);
			list.Add(points[1]);
			list.Add(points[2]);
			list.Add(points[3]);
			list.Add(GeometryUtil.GetCenter(points[0], points[1]));
			list.Add(GeometryUtil.GetCenter(points[1], points[2]));
			list.Add(GeometryUtil.GetCenter(points[2], points[3]));
			list.Add(GeometryUtil.GetCenter(points[3], points[0]));
			return list;
		}

		protected override bool IsHandleVisible(int index)
		{
			if (index < FirstHandleIndex)
				return base.IsHandleVisible(index);

			if (!CanResizeSelectedObject)
				return false;
			// Side handles are the indices from ResizeTopCenterHandleIndex to
			// ResizeMiddleLeftHandleIndex; corners stay subject to the later checks.
			if (!ShowMiddleHandles 
				&& (index == ResizeTopCenterHandleIndex || index == ResizeBottomCenterHandleIndex || index == ResizeMiddleLeftHandleIndex || index == ResizeMiddleRightHandleIndex))
				return false;

			bool cannotChangeHeight = !CanChangeSelectedObjectHeight || !DiagramUtil.CanChangeSize(SelectedObject, Orientation.Vertical);
			bool cannotChangeWidth = !CanChangeSelectedObjectWidth || !DiagramUtil.CanChangeSize(SelectedObject, Orientation.Horizontal);
			// When only one dimension can change, only the two side handles that move along that
			// axis are shown, and corners are hidden because they would change both.
			if (cannotChangeWidth)
			{
				if (cannotChangeHeight)
					return false;
				return index == ResizeTopCenterHandleIndex || index == ResizeBottomCenterHandleIndex;
			}
			else if (cannotChangeHeight)
			{
				return index == ResizeMiddleLeftHandleIndex || index == ResizeMiddleRightHandleIndex;
			}
			// Side handles on a very small object would overlap the corners, so they are hidden.
			if (index == ResizeMiddleLeftHandleIndex || index == ResizeMiddleRightHandleIndex)
				return !HasSmallHeight; //Management of small sizes
			if (index == ResizeTopCenterHandleIndex || index == ResizeBottomCenterHandleIndex)
				return !HasSmallWidth; //Management of small sizes

			return ShowCornerHandles;
		}

		public override SelectionHandleType GetHandleType(int index)
		{
			if (index >= FirstHandleIndex && index <= LastHandleIndex)
				return SelectionHandleType.Square;
			return base.GetHandleType(index);
		}

		protected virtual void RaiseGeometryChanging()
		{
			if (SelectedObjectResizeMode == Diagrammer.ResizeMode.Zoom)
				RaiseComponentChanging("Transform");
			else
				DiagramUtil.RaiseGeometryChanging(EditedObject);
		}

		protected virtual void RaiseGeometryChanged()
		{
			if (SelectedObjectResizeMode == Diagrammer.ResizeMode.Zoom)
				RaiseComponentChanged("Transform");
			else
				DiagramUtil.RaiseGeometryChanged(EditedObject);
		}

		/// <summary>
		/// Called when handle interaction is started, on any SelectionHandle.
		/// </summary>
		protected override void OnInteractionStarted()
		{
			base.OnInteractionStarted();

			if (InteractiveHandle >= FirstHandleIndex && InteractiveHandle <= LastHandleIndex)
				RaiseGeometryChanging();
			_initialRect = GetSelectedObjectDefinitionBounds();
			// A zero height yields a ratio of 0, and a zero width yields a ratio that the check
			// below treats as 0.
			_aspectRatio = !GeometryUtil.IsNear0(_initialRect.Height) ? (_initialRect.Width / _initialRect.Height) : 0;
			if (GeometryUtil.IsNear0(_aspectRatio))
				_aspectRatio = 0;
		}

		/// <summary>
		/// Called when handle interaction is validated, on any SelectionHandle.
		/// </summary>
		protected override void OnInteractionValidated()
		{
			if (InteractiveHandle >= FirstHandleIndex && InteractiveHandle <= LastHandleIndex)
				RaiseGeometryChanged();

			base.OnInteractionValidated();
		}

		protected virtual Size2D GetMinimumSize()
		{
			return Size2D.Empty;
		}

		protected virtual Size2D GetMaximumSize()
		{
			return Size2D.Empty;
		}

		/// <summary>
		/// Called for every movement of the Handle of this SelectionGraphic
		/// </summary>
		/// <param name="index">The index of the Handle being moved</param>
		/// <param name="startPoint">The interactive start point for this inetraction, with respect to ViewSpaceMode.RootPageContext.</param>
		/// <param name="lastPoint">The last registered point with respect to ViewSpaceMode.RootPageContext.</param>
		/// <param name="point">The current mouse position, with respect to ViewSpaceMode.RootPageContext.</param>
		protected override void MoveHandle(int index, Point2D startPoint, Point2D lastPoint, Point2D point)
		{
			if (index < FirstHandleIndex)
			{
				base.MoveHandle(index, startPoint, lastPoint, point);
				return;
			}

			point = TransformViewToSelectedObjectPoint(point);

			// The ratio is kept only for the corner handles (indices below the first side handle);
			// a side handle moves one dimension only.
			bool keepAspectRatio = index < ResizeTopCenterHandleIndex && _aspectRatio != 0 && KeepAspectRatio;
			// Minimum and maximum sizes apply only in the default resize mode; in other modes both
			// are empty, meaning no bound.
			Size2D minSize = (SelectedObjectResizeMode == default(ResizeMode)) ? GetMinimumSize() : Size2D.Empty;
			Size2D maxSize = (SelectedObjectResizeMode == default(ResizeMode)) ? GetMaximumSize() : Size2D.Empty;
			// The index is rebased so that 0 to 3 are the corners and 4 to 7 are the sides, in the
			// order ResizeRectangle expects.
			Rectangle2D rect = ResizeRectangle(_initialRect, minSize, maxSize, keepAspectRatio, _aspectRatio,
				index - FirstHandleIndex, point, KeepCenterFixed);

			ResizeObject(rect);
		}

		/// <summary>
		/// Returns the new bounds for dragging handle index (0 to 7) to point, with the opposite
		/// edge fixed. A zero component in minSize or maxSize means no bound, and any other index
		/// throws IndexOutOfRangeException.
		/// </summary>
		internal static Rectangle2D ResizeRectangle(Rectangle2D initialRect, Size2D minSize, Size2D maxSize, bool keepAspectRatio, float aspectRatio, 
			int index, Point2D point, bool keepCenterFixed)
		{
			Rectangle2D ir = initialRect;
			Rectangle2D sr = ir;

			// Each bound is widened to the given ratio. Example with ratio 2 and minimum 10x10: 10
			// is not greater than 20, so the minimum becomes 20x10. With maximum 100x100 it
			// becomes 100x50.
			if (keepAspectRatio)
			{
				if (minSize.Width != 0 && minSize.Height != 0)
				{
					if (minSize.Width > (aspectRatio * minSize.Height))
						minSize.Height = minSize.Width / aspectRatio;
					else
						minSize.Width = aspectRatio * minSize.Height;
				}
				if (maxSize.Width != 0 && maxSize.Height != 0)
				{
					if (maxSize.Width < (aspectRatio * maxSize.Height))
						maxSize.Height = maxSize.Width / aspectRatio;
					else
						maxSize.Width = aspectRatio * maxSize.Height;
				}
			}
			// An unbounded maximum becomes float.MaxValue; a maximum below the minimum is raised
			// to the minimum so the clamps below never invert.
			if (maxSize.Width == 0)
				maxSize.Width = float.MaxValue;
			else if (maxSize.Width < minSize.Width)
				maxSize.Width = minSize.Width;
			if (maxSize.Height == 0)
				maxSize.Height = float.MaxValue;
			else if (maxSize.Height < minSize.Height)
				maxSize.Height = minSize.Height;
			// calculate the new bounds for the different handles,
			// clamped to the minimum and maximum sizes.
			if (index == 0)
				sr = new Rectangle2D(Math.Max(ir.Right - maxSize.Width, Math.Min(point.X, ir.Right - minSize.Width)),
						   Math.Max(ir.Bottom - maxSize.Height, Math.Min(point.Y, ir.Bottom - minSize.Height)),
						   Math.Min(maxSize.Width, Math.Max(minSize.Width, ir.Right - point.X)),
						   Math.Min(maxSize.Height, Math.Max(minSize.Height, ir.Bottom - point.Y)));
			else if (index == 1)
				sr = new Rectangle2D(ir.X, Math.Max(ir.Bottom - maxSize.Height, Math.Min(point.Y, ir.Bottom - minSize.Height)),
						   Math.Min(maxSize.Width, Math.Max(minSize.Width, point.X - ir.X)),
						   Math.Min(maxSize.Height, Math.Max(minSize.Height, ir.Bottom - point.Y)));
			else if (index == 2)
				sr = new Rectangle2D(ir.X, ir.Y,
						   Math.Min(maxSize.Width, Math.Max(minSize.Width, point.X - ir.X)),
						   Math.Min(maxSize.Height, Math.Max(minSize.Height, point.Y - ir.Y)));
			else if (index == 3)
				sr = new Rectangle2D(Math.Max(ir.Right - maxSize.Width, Math.Min(point.X, ir.Right - minSize.Width)), ir.Y,
						   Math.Min(maxSize.Width, Math.Max(minSize.Width, ir.Right - point.X)),
						   Math.Min(maxSize.Height, Math.Max(minSize.Height, point.Y - ir.Y)));
			else if (index == 4)
				sr = new Rectangle2D(ir.X, Math.Max(ir.Bottom - maxSize.Height, Math.Min(point.Y, ir.Bottom - minSize.Height)),
						   ir.Width,
						   Math.Min(maxSize.Height, Math.Max(minSize.Height, ir.Bottom - point.Y)));
			else if (index == 5)
				sr = new Rectangle2D(ir.X, ir.Y,
						   Math.Min(maxSize.Width, Math.Max(minSize.Width, point.X - ir.X)),
						   ir.Height);
			else if (index == 6)
				sr = new Rectangle2D(ir.X, ir.Y,
						   ir.Width,
						   Math.Min(maxSize.Height, Math.Max(minSize.Height, point.Y - ir.Y)));
			else if (index == 7)
				sr = new Rectangle2D(Math.Max(ir.Right - maxSize.Width, Math.Min(point.X, ir.Right - minSize.Width)), ir.Y,
						   Math.Min(maxSize.Width, Math.Max(minSize.Width, ir.Right - point.X)),
						   ir.Height);
			else
				throw new IndexOutOfRangeException();

			// The larger dimension wins and the other is recomputed. Top corners keep the bottom
			// edge and left corners keep the right edge, so the anchored corner stays fixed.
			// Example with ratio 2 and a 100x30 result: the height becomes 50.
			if (keepAspectRatio)
			{
				if (sr.Width > (aspectRatio * sr.Height))
				{
					if (index == 0 || index == 1) // top corners
						sr.Y = sr.Bottom - sr.Width / aspectRatio;
					sr.Height = sr.Width / aspectRatio;
				}
				else
				{
					if (index == 0 || index == 3) // left corners
						sr.X = sr.Right - aspectRatio * sr.Height;
					sr.Width = aspectRatio * sr.Height;
				}
			}
			// The dragged edge is mirrored about the initial center, so the size doubles its
			// distance from the center. Example: center X 50 and a left edge dragged to 20 gives a
			// width of 60.
			if (keepCenterFixed)
			{
				Point2D center = GeometryUtil.GetCenter(initialRect);
				if (index == 0)
					sr = new Rectangle2D(sr.X, sr.Y, Math.Min(maxSize.Width, Math.Max(minSize.Width, (center.X - sr.X) * 2)), Math.Min(maxSize.Height, Math.Max(minSize.Height, (center.Y - sr.Y) * 2)));
				else if (index == 1)
					sr = new Rectangle2D(sr.Right - Math.Max(0, (sr.Right - center.X) * 2), sr.Y, Math.Min(maxSize.Width, Math.Max(minSize.Width, (sr.Right - center.X) * 2)), Math.Min(maxSize.Height, Math.Max(minSize.Height, (center.Y - sr.Y) * 2)));
				else if (index == 2)
					sr = new Rectangle2D(sr.Right - Math.Max(0, (sr.Right - center.X) * 2), sr.Bottom - Math.Max(0, (sr.Bottom - center.Y) * 2), Math.Min(maxSize.Width, Math.Max(minSize.Width, (sr.Right - center.X) * 2)), Math.Min(maxSize.Height, Math.Max(minSize.Height, (sr.Bottom - center.Y) * 2)));
				else if (index == 3)
					sr = new Rectangle2D(sr.X, sr.Bottom - Math.Max(0, (sr.Bottom - center.Y) * 2), Math.Min(maxSize.Width, Math.Max(minSize.Width, (center.X - sr.X) * 2)), Math.Min(maxSize.Height, Math.Max(minSize.Height, (sr.Bottom - center.Y) * 2)));
				else if (index == 4)
					sr = new Rectangle2D(sr.X, sr.Y, sr.Width, Math.Min(maxSize.Height, Math.Max(minSize.Height, (center.Y - sr.Y) * 2)));
				else if (index == 5)
					sr = new Rectangle2D(sr.Right - Math.Max(0, (sr.Right - center.X) * 2), sr.Y, Math.Min(maxSize.Width, Math.Max(minSize.Width, (sr.Right - center.X) * 2)), sr.Height);
				else if (index == 6)
					sr = new Rectangle2D(sr.X, sr.Bottom - Math.Max(0, (sr.Bottom - center.Y) * 2), sr.Width, Math.Min(maxSize.Height, Math.Max(minSize.Height, (sr.Bottom - center.Y) * 2)));
				else if (index == 7)
					sr = new Rectangle2D(sr.X, sr.Y, Math.Min(maxSize.Width, Math.Max(minSize.Width, (center.X - sr.X) * 2)), sr.Height);

				// A size that was clamped to a bound is re-centered on the initial center; without
				// this the clamp would shift the rectangle off center.
				if (sr.Width == minSize.Width)
					sr.X = center.X - minSize.Width / 2;
				if (sr.Height == minSize.Height)
					sr.Y = center.Y - minSize.Height / 2;

				if (sr.Width == maxSize.Width)
					sr.X = center.X - maxSize.Width / 2;
				if (sr.Height == maxSize.Height)
					sr.Y = center.Y - maxSize.Height / 2;
			}
			return sr;
		}

		/// <summary>
		/// Returns the index of the corner/side handle according to the input corner/side alignment.
		/// </summary>
		/// <param name="alignment">The input corner/side alignment</param>
		/// <returns>The handle index.</returns>
		private static int GetIndexFromAligment(ContentAlignment alignment)
		{
			switch (alignment)
			{
				case ContentAlignment.BottomRight: return ResizeBottomRightHandleIndex;
				case ContentAlignment.BottomCenter: return ResizeBottomCenterHandleIndex;
				case ContentAlignment.BottomLeft: return ResizeBottomLeftHandleIndex;
				case ContentAlignment.MiddleLeft: return ResizeMiddleLeftHandleIndex;
				case ContentAlignment.TopLeft: return ResizeTopLeftHandleIndex;
				case ContentAlignment.TopCenter: return ResizeTopCenterHandleIndex;
				case ContentAlignment.TopRight: return ResizeTopRightHandleIndex;
				default: return ResizeMiddleRightHandleIndex;
			}
		}

		/// <summary>
		/// Returns the corner/side alighment corresponding to the input corner/side handle index.
		/// </summary>
		/// <param name="index">The input corner/side handle index.</param>
		/// <returns>The corner/side alignment.</returns>
		private static ContentAlignment GetAlignmentFromIndex(int index)
		{
			switch (index)
			{
				case ResizeBottomRightHandleIndex: return ContentAlignment.BottomRight;
				case ResizeBottomCenterHandleIndex: return ContentAlignment.BottomCenter;
				case ResizeBottomLeftHandleIndex: return ContentAlignment.BottomLeft;
				case ResizeMiddleLeftHandleIndex: return ContentAlignment.MiddleLeft;
				case ResizeTopLeftHandleIndex: return ContentAlignment.TopLeft;
				case ResizeTopCenterHandleIndex: return ContentAlignment.TopCenter;
				case ResizeTopRightHandleIndex: return ContentAlignment.TopRight;
				default: return ContentAlignment.MiddleRight;
			}
		}

		internal ContentAlignment GetRotatedAlignmentFromIndex(int index)
		{
			Transform t = GetSelectedObjectToViewTransform();
			// A zero or negative diagonal scale counts as a mirror on that axis.
			bool horizontalFlip = t.M11 > 0 ? false : true;
			bool verticalFlip = t.M22 > 0 ? false : true;
			// A single mirror swaps the diagonals, so a corner handle uses the cursor of the other
			// diagonal. Both flips together amount to a rotation and need no swap.
			if (horizontalFlip != verticalFlip)
			{
				if (index == ResizeTopLeftHandleIndex || index == ResizeBottomRightHandleIndex)
					index = ResizeTopRightHandleIndex;
				else
					if (index == ResizeTopRightHandleIndex || index == ResizeBottomLeftHandleIndex)
						index = ResizeTopLeftHandleIndex;
			}
			ContentAlignment alignment = GetAlignmentFromIndex(index);
			float angle = GeometryUtil.GetAngleFromTransform(t);
			// Within 22 degrees, one sixteenth of a turn, the unrotated cursor is kept; beyond
			// that, the handle's own angle is added to the rotation to pick the closest direction.
			if (Math.Abs(angle) < 22f) // 360/16
				return alignment;
			float angle2 = GeometryUtil.GetAngleFromAlignment(alignment);
			angle += angle2;
			return GeometryUtil.GetAlignmentFromAngle(angle);
		}

		protected override Cursor GetHandleCursor(int index)
		{
			if (index >= FirstHandleIndex && index <= LastHandleIndex)
			{
				ContentAlignment alignment = GetRotatedAlignmentFromIndex(index);
				return GeometryUtil.GetCursorFromAlignment(alignment);
			}
			return base.GetHandleCursor(index);
		}

		protected override Cursor GetHandleMovingCursor(int index)
		{
			if (index >= FirstHandleIndex && index <= LastHandleIndex)
			{
				ContentAlignment alignment = GetRotatedAlignmentFromIndex(index);
				return GeometryUtil.GetCursorFromAlignment(alignment);
			}
			return base.GetHandleMovingCursor(index);
		}

		protected virtual ResizeMode SelectedObjectResizeMode
		{
			get { return SelectedObject.ResizeMode; }
		}

		/// <summary>
		/// Tells whether the SelectedObject's height can be changed by the SelectionHandles.
		/// </summary>
		/// <remarks>
		/// This is a convenience method for calling SelectionStyle.CanResize.
		/// It determines whether the resize handles along the y axis are displayed.
		/// </remarks>
		protected virtual bool CanChangeSelectedObjectHeight
		{
			get { return this.SelectionStyle != null ? SelectionStyle.CanResize : SelectionStyle.DefaultSelectionStyle.CanResize; }
		}


		/// <summary>
		/// Tells whether the SelectedObject's width can be changed by the SelectionHandles.
		/// </summary>
		/// <remarks>
		/// This is a convenience method for calling SelectionStyle.CanResize.
		/// It determines whether the resize handles along the x axis are displayed.
		/// </remarks>
		protected virtual bool CanChangeSelectedObjectWidth
		{
			get { return this.SelectionStyle != null ? SelectionStyle.CanResize : SelectionStyle.DefaultSelectionStyle.CanResize; }
		}

		protected override void ValidateGhostGraphic(GraphicObject ghost)
		{
			EditedObject.Transform = ghost.Transform;
			if (SelectedObjectResizeMode == Diagrammer.ResizeMode.Zoom)
				EditedObject.Location = ghost.Location;
			else
				EditedObject.GeometryBounds = ghost.GeometryBounds;
		}

		private void ResizeObject(Rectangle2D rect)
		{
			// Without a DiagramView no resizing events are raised and the bounds are applied
			// directly.
			DiagramView view = View as DiagramView;
			if (view == null)
			{
				DoResize(rect);
				return;
			}

			ObjectResizeEventArgs e = new ObjectResizeEventArgs(EditedObject, rect);
			view.OnSelectedGraphicObjectResizing(e);
			// A handler may cancel the resize or replace the bounds through e.Bounds.
			if (e.Cancel)
				return;
			DoResize(e.Bounds);
			view.OnSelectedGraphicObjectResized(e);
		}

		/// <summary>
		/// Proxy method for resizing an object.
		/// </summary>
		/// <param name="rect">The new bounds of the edited object.</param>
		/// <remarks>
		/// In zoom mode the object's transform is changed; otherwise its geometry bounds are set.
		/// </remarks>
		protected virtual void DoResize(Rectangle2D rect)
		{
			// In zoom mode the geometry is kept and the transform maps the current bounds onto the
			// new ones.
			if (SelectedObjectResizeMode == Diagrammer.ResizeMode.Zoom)
			{
				Rectangle2D currentRect = EditedObject.GeometryBounds;
				// A zero-size dimension cannot be scaled to a nonzero one, so such a resize is
				// ignored.
				if ((GeometryUtil.IsNear0(currentRect.Width) && !GeometryUtil.IsNear0(rect.Width)) ||
					(GeometryUtil.IsNear0(currentRect.Height) && !GeometryUtil.IsNear0(rect.Height)))
					return;
				Transform t = new Transform(currentRect, rect);
				t = t * EditedObject.Transform;
				// A transform that cannot be inverted, for example one that scales to zero, is not
				// applied.
				if (t.IsInvertible)
					EditedObject.Transform = t;
			}
			else
				EditedObject.GeometryBounds = rect;
		}
	}
}
