/*
 * Draws one of several basic outlines, picked by ShapeType and shaped by ControlValue, inside the
 * inherited Rectangle. Both setters follow the same order: raise the changing notification while
 * the old value is still stored, store the new value, invalidate the cached path and fire the
 * property's own event, then raise the changed notification. UpdateGraphicsPath rebuilds the
 * outline from the current type, control value and rectangle, and GetBounds reuses the rectangle
 * when the outline is known to fill it, or otherwise measures the path points. CanEditControlValue
 * is kept as a marker entry in the Properties bag rather than in a field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{
	/// <summary>
	/// Basic 2D shape.
	/// </summary>
	[Designer("ILOG.Diagrammer.Design.Basic2DShapeDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340",
        typeof(System.ComponentModel.Design.IDesigner))]
	[SelectionGraphic(typeof(Basic2DShapeSelectionGraphic))]
    [LocalizedDescription("Basic2DShapeDescription")]
	public class Basic2DShape : BoundedShape
	{
        /// <summary>
        /// For the Rectangle type, 0 means sharp corners; the setter keeps this value within 0 to 1
        /// inclusive.
        /// </summary>
        private float _controlValue = 0;
        private Basic2DShapeType _shapeType;
        /// <summary>
        /// Key whose presence in Properties means the control value is locked, so the default
        /// editable state takes no entry.
        /// </summary>
        private static readonly object _cannotEditControlValue = new object();
        /// <summary>
        /// Handler keys for the Events list; handlers are matched by the identity of these objects.
        /// </summary>
        private static readonly object EventShapeTypeChanged = new object();
        private static readonly object EventControlValueChanged = new object();
        private static readonly object EventCanEditControlValueChanged = new object();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Basic2DShape()
        {
        }

        /// <summary>
        /// The constructor that takes as an initial value a <see cref="Rectangle2D"/> object.
        /// </summary>
        /// <param name="rect">initial value for the <see cref="BoundedShape.Rectangle">Rectangle</see>
        /// property.</param>
        public Basic2DShape(Rectangle2D rect) : base(rect)
        {
        }

        /// <summary>
        /// The constructor that takes as an initial value four values for a <see cref="Rectangle2D"/> object.
        /// </summary>
        /// <param name="x">x-coordinate value of rectangle.</param>
        /// <param name="y">y-coordinate value of rectangle.</param>
        /// <param name="width">width value of rectangle.</param>
        /// <param name="height">height value of rectangle.</param>
        public Basic2DShape(float x, float y, float width, float height) : base(x, y, width, height)
        {
        }

        /// <summary>
        /// Gets or sets the shape type.
        /// </summary>
        [LocalizedCategory("Appearance")]
        [Localizable(true)]
        [DefaultValue(Basic2DShapeType.Rectangle)]
        [LocalizedDescription("Basic2DShape_ShapeTypeDescription")]
        public Basic2DShapeType ShapeType
        {
            get { return _shapeType; }
            set
            {
                // Setting the same type returns at once, with no notifications and no path
                // rebuild.
                if (value != _shapeType)
                {
                    Basic2DShapeType oldShape = _shapeType;
            // Reported as a GeometryBounds change because a new outline can cover a different
            // extent inside the rectangle.
            GraphicChangeEventArgs e = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "ShapeType");
                    OnGraphicChanging(e);
                    _shapeType = value;
                    // Must run after the field is assigned, since it invalidates the path, which
                    // is later rebuilt from _shapeType.
                    OnShapeTypeChanged(value, oldShape);
                    OnGraphicChanged(e);
                }
            }
        }

        /// <summary>
        /// This method is called by to update the circumstances concerning this property.
        /// </summary>
        /// <remarks>
        /// <para>The event EventShapeTypeChanged is fired.</para>
        /// </remarks>
        /// <param name='newvalue'>The new value.</param>
        /// <param name='oldvalue'>The old value.</param>
        protected virtual void OnShapeTypeChanged(Basic2DShapeType newvalue, Basic2DShapeType oldvalue)
        {
            // Drops the cached outline so the next UpdateGraphicsPath call draws the new type.
            InvalidatePathAndCache();
            FireEvent(EventShapeTypeChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs after the <see cref="ShapeType">ShapeType</see> has changed.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("Basic2DShape_ShapeTypeChangedDescription")]
        public event EventHandler ShapeTypeChanged
        {
            add{ Events.AddHandler(EventShapeTypeChanged, value); }
            remove{ Events.RemoveHandler(EventShapeTypeChanged, value); }
        }
        

        /// <summary>
        /// Gets or sets the value that controls the shape
        /// </summary>
        [LocalizedCategory("Appearance")]
        [Localizable(true)]
        [LocalizedDescription("Basic2DShape_ControlValueDescription")]
        [DefaultValue((float)0)]
        public float ControlValue
        {
            get
            {
                return _controlValue;
            }
            set
            {
                // Range is checked before the equality test, so any value below 0 or above 1
                // throws, and the shape keeps its old value without raising any notification.
                if (value< 0 || value > 1)
                    throw new ArgumentException("Radius must be in the [0-1] range.");
                // Exact float comparison: only a bit-identical value skips the notifications.
                if (_controlValue != value)
                {
                    float oldVal = _controlValue;
                    GraphicChangeEventArgs e = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "ControlValue");
                    OnGraphicChanging(e);
                    _controlValue = value;
                    OnControlValueChanged(value, oldVal);
                    OnGraphicChanged(e);
                }
            }
        }

        /// <summary>
        /// This method is called by  to update the circumstances concerning this property.
        /// </summary>
        /// <remarks>
        /// <para>The event EventControlValueChanged is fired.</para>
        /// </remarks>
        /// <param name='newvalue'>The new value.</param>
        /// <param name='oldvalue'>The old value.</param>
        protected virtual void OnControlValueChanged(float newvalue, float oldvalue)
        {
            // The control value changes the outline of most types, so the path is rebuilt from the
            // new value.
            InvalidatePathAndCache();
            FireEvent(EventControlValueChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs after the <see cref="ControlValue">ControlValue</see> has changed.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("Basic2DShape_ControlValueChangedDescription")]
        public event EventHandler ControlValueChanged
        {
            add{ Events.AddHandler(EventControlValueChanged, value); }
            remove{ Events.RemoveHandler(EventControlValueChanged, value); }
        }


        /// <summary>
        /// Gets or sets if the control value can be edited.
        /// </summary>
        [LocalizedCategory("Behavior")]
        [Localizable(true)]
        [LocalizedDescription("Basic2DShape_CanEditControlValueDescription")]
        public virtual bool CanEditControlValue
        {
            get
            {                
                // No marker means editable, which is the default for a new shape.
                return !Properties.Contains(_cannotEditControlValue);
            }
            set
            {
                // Read through the getter so the comparison reflects the marker's current
                // presence.
                bool oldvalue = this.CanEditControlValue;
                if (value != oldvalue)
                {
                    GraphicChangeEventArgs e = new GraphicChangeEventArgs(this, "CanEditControlValue");
                    OnGraphicChanging(e);
                    // Enabling removes the marker instead of storing false, because the getter
                    // only tests whether the key is present; any stored value, even false, would
                    // mean locked.
                    if (value)
                        Properties.Remove(_cannotEditControlValue);
                    else
                        Properties[_cannotEditControlValue] = true;
                    OnCanEditControlValueChanged(value, oldvalue);
                    OnGraphicChanged(e);
                }
            }
        }

        /// <summary>
        /// Picked up by name by the component model serializer, so the property is written out only
        /// when it differs from its default of true.
        /// </summary>
        private bool ShouldSerializeCanEditControlValue()
        {
            return !CanEditControlValue;
        }

        /// <summary>
        /// Goes through the setter so resetting to editable raises the same notifications as a
        /// normal edit.
        /// </summary>
        private void ResetCanEditControlValue()
        {
            CanEditControlValue = true;
        }

        /// <summary>
        /// This method is called by to update the circumstances concerning this property.
        /// </summary>
        /// <remarks>
        /// <para>The event EventCanEditControlValueChanged is fired.</para>
        /// </remarks>
        /// <param name='newvalue'>The new value.</param>
        /// <param name='oldvalue'>The old value.</param>
        protected virtual void OnCanEditControlValueChanged(bool newvalue, bool oldvalue)
        {
            // No path invalidation here, since editability does not change the outline.
            FireEvent(EventCanEditControlValueChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs after the <see cref="CanEditControlValue">CanEditControlValue</see> has changed.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("Basic2DShape_CanEditControlValueChangedDescription")]
        public event EventHandler CanEditControlValueChanged
        {
            add{ Events.AddHandler(EventCanEditControlValueChanged, value); }
            remove{ Events.RemoveHandler(EventCanEditControlValueChanged, value); }
        }

        /// <summary>
        /// Updates the path graphics given a shape type.
        /// </summary>
        /// <param name="path">the <see cref="ILOG.Diagrammer.Graphic.Shape.Path"/></param>
        protected override void UpdateGraphicsPath(GraphicsPath path)
        {
            // Each case appends figures to the path given; a type not listed adds nothing, which
            // leaves the path empty.
            switch(_shapeType)
            {
                case Basic2DShapeType.Rectangle:
                {
                    // A zero control value draws plain corners without computing a radius.
                    if (_controlValue == 0)
                        AddRectShape(path, Rectangle);
                    else
                    {
                        // The radius scales with the shorter side: width 100, height 40 and
                        // control 0.5 give minside 40 and radius 10; at 1 the radius is 20, half
                        // the shorter side, so the short ends become fully round.
                        float minside = (Rectangle.Width > Rectangle.Height)?Rectangle.Height:Rectangle.Width;
                        float raduis = minside * _controlValue / 2;
                        CornerRadius c = new CornerRadius(raduis);
                        AddRectShape(path, Rectangle, c);
                    }
                }
                    break;
                // Ellipse, Diamond and RegularPentagon ignore the control value; they are built
                // from the rectangle alone.
                case Basic2DShapeType.Ellipse:
                {
                    AddEllipseShape(path, Rectangle);
                }
                    break;
                case Basic2DShapeType.Parallelogram:
                {
                     AddParallelogramShape(path, Rectangle, _controlValue);
                }
                    break;
                case Basic2DShapeType.Trapezoid:
                {
                    AddTrapezoidShape(path, Rectangle, _controlValue);
                    break;
                }
                case Basic2DShapeType.Triangle:
                    {
                        AddTriangleShape(path, Rectangle, _controlValue);
                    }
                    break;
                case Basic2DShapeType.Diamond:
                    {
                        AddDiamondShape(path, Rectangle);
                    }
                    break;
                case Basic2DShapeType.Hexagon:
                    {
                        AddHexagonShape(path, Rectangle, _controlValue);
                    }
                    break;
                case Basic2DShapeType.Octagon:
                    {
                        AddOctagonShape(path, Rectangle, _controlValue);
                    }
                    break;
                case Basic2DShapeType.RegularPentagon:
                    {
                        AddRegularPentagonShape(path, Rectangle);
                    }
                    break;
                case Basic2DShapeType.Cross:
                    {
                        AddCrossShape(path, Rectangle, _controlValue);
                    }
                    break;
                case Basic2DShapeType.Star4:
                    {
                        AddStar4Shape(path, Rectangle, _controlValue);
                    }
                    break;
                case Basic2DShapeType.Star5:
                    {
                        AddStar5Shape(path, Rectangle, _controlValue);
                    }
                    break;
                case Basic2DShapeType.Arrow:
                    {
                        AddArrowShape(path, Rectangle, _controlValue);
                    }
                    break;
            }
        }

        /// <summary>
        /// Bounds of a point set after transform; Matrix.TransformPoints overwrites the array
        /// passed in, so the caller's points are changed.
        /// </summary>
        private static Rectangle2D GetBounds(PointF[] pts, Transform t)
        {
            // An identity transform skips building a matrix and measures the points as they are.
            if (t.IsIdentity)
            {
                return GeometryUtil.GetRectangleFromPoints(pts);
            }
            else
            {
                // The GDI+ matrix is disposable, and the using block releases it once the points
                // are transformed.
                using (Matrix m = t.ToMatrix())
                {
                    m.TransformPoints(pts);
                    return GeometryUtil.GetRectangleFromPoints(pts);
                }
            }
        }
        /// <summary>
        /// Returns the physical bouding rectangle of the object.
        /// </summary>
        /// <remarks>This method is called to return the physical bouding rectangle of the object.</remarks>
        /// <param name="t"> The <see cref="GraphicObject.Transform">Transform</see>
        /// to be used in determining the bounds.</param>
        /// <returns>Returns the physical bouding rectangle of the object.</returns>
        public override Rectangle2D GetBounds(Transform t)
        {
            // Only Rectangle and Ellipse have shortcuts; every other type is measured from its
            // path points.
            switch (_shapeType)
            {
                case Basic2DShapeType.Rectangle:
                    {
                        // With sharp corners the outline is the rectangle itself, and under a
                        // scale-only transform rounded corners still touch each side, so
                        // transforming the rectangle gives the bounds; rounded corners under any
                        // other transform fall back to the base computation.
                        if ((_controlValue == 0) || t.IsScale)
                        {
                            return t.TransformRectangle(Rectangle);
                        }
                        else
                            return base.GetBounds(t);
                    }
                case Basic2DShapeType.Ellipse:
                    {
                        // A scaled ellipse still touches all four sides of its scaled rectangle;
                        // under other transforms this shortcut is not used and the base class
                        // computes the bounds.
                        if (t.IsScale)
                        {
                            return t.TransformRectangle(Rectangle);
                        }
                        else
                            return base.GetBounds(t);
                    }
                // These outlines need not reach every side of the rectangle, so the transformed
                // path points give the tighter box.
                default:
                    return GetBounds(this.Path.PathPoints, t);
            }
        }

        private System.Drawing.Bitmap GetToolboxItemBitmap()
        {
            // The toolbox image is rendered from this shape, so it reflects the current type and
            // control value.
            return DiagramUtil.CreateToolboxBitmapFromGraphicObject(this);
        }

        private string GetToolboxItemDescription()
        {
            // Maps the shape type to a localized toolbox description; Arrow and any unlisted type
            // fall through to the fixed English text.
            switch (_shapeType)
            {
                case Basic2DShapeType.Rectangle:
                    // Keys must match entries in the member descriptions resource;
                    // ResourceManager.GetString returns null for a key it cannot find.
                    return MemberDescriptionsResources.ResourceManager.GetString("RectangleDescription");
                case Basic2DShapeType.Ellipse:
                    return MemberDescriptionsResources.ResourceManager.GetString("EllipseDescription");
                case Basic2DShapeType.Parallelogram:
                    return MemberDescriptionsResources.ResourceManager.GetString("ParellelogramDescription");
                case Basic2DShapeType.Trapezoid:
                    return MemberDescriptionsResources.ResourceManager.GetString("TrapezoidDescription");
                case Basic2DShapeType.Triangle:
                    return MemberDescriptionsResources.ResourceManager.GetString("TriangleDescription");
                case Basic2DShapeType.Diamond:
                    return MemberDescriptionsResources.ResourceManager.GetString("DiamondDescription");
                case Basic2DShapeType.Hexagon:
                    return MemberDescriptionsResources.ResourceManager.GetString("HexagonDescription");
                case Basic2DShapeType.Octagon:
                    return MemberDescriptionsResources.ResourceManager.GetString("OctagonDescription");
                case Basic2DShapeType.RegularPentagon:
                    return MemberDescriptionsResources.ResourceManager.GetString("RegularPentagonDescription");
                case Basic2DShapeType.Cross:
                    return MemberDescriptionsResources.ResourceManager.GetString("CrossDescription");
                case Basic2DShapeType.Star4:
                    return MemberDescriptionsResources.ResourceManager.GetString("Star4Description");
                case Basic2DShapeType.Star5:
                    return MemberDescriptionsResources.ResourceManager.GetString("Star5Description");
                default:
                    return "Displays a basic 2d shape.";
            }
        }
	}
}
