namespace ILOG.Diagrammer.Graphic
{
    using System.ComponentModel;
    using ILOG.Diagrammer.Util;
    using System.Collections;
    using Region = System.Drawing.Region;

    /// <summary>
    /// An abstract base class for controls, like panels, that maintain a collection of child objects.
    /// </summary>
    public abstract class ObjectsControl : Control {

        // a collection of the objects for this panel
        private GraphicObjectCollection _objects;

        /// <summary>
        /// Initializes a new instance of an <see cref="ObjectsControl" />.
        /// </summary>
        protected ObjectsControl() {
            // The collection is created with this control as its owner.
            _objects = new GraphicObjectCollection(this);
        }

        /// <summary>
        /// Disposes controls resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                if (disposing) {
                    // The child collection is disposed only on an explicit dispose, and the base
                    // class is disposed even if that throws.
                    _objects.Dispose();
                }
            } finally {
                base.Dispose(disposing);
            }
        }

        #region Properties

        /// <summary>
        /// Returns the child objects of this control.
        /// </summary>
        [Browsable(false)]
        protected internal override ICollection Children {
            get {
                return (ICollection)Objects;
            }
        }

        /// <summary>
        /// Gets the collection of child objects.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual Collection<GraphicObject> Objects {
            get {
                return _objects;
            }
        }

        #endregion Properties

        #region Mouse Handling

        /// <summary>
        /// Returns the object under the specified mouse coordinate if mouse routing goes via this panel.
        /// </summary>
        protected override GraphicObject HitTestChildren(Point2D point, DrawingContext context) {
            return DiagramUtil.HitTestContent(Objects, point, context);
        }

        /// <summary>
        /// Checks if any child objects intersect with the specified region.
        /// </summary>
        /// <seealso cref="Control.Intersects(Region, DrawingContext)" />
        protected override bool IntersectsChildren(Region region, DrawingContext context) {
            return DiagramUtil.IntersectsContent(Objects, region, context);
        }

        #endregion Mouse Handling

        #region Painting
        /// <summary>
        /// This method should draw all the child objects contained within this control.
        /// </summary>
        protected override void PaintChildren(DrawingContext context) {
            // The clip bounds are read once, so every child is tested against the same visible
            // area.
            Rectangle2D bounds = (Rectangle2D)context.Graphics.ClipBounds;
            // The count is captured before the loop; a child painter that adds or removes objects
            // during painting would leave this count stale.
            for (int i = Objects.Count, childIndex = 0; childIndex < i; childIndex++) {
                GraphicObject o = Objects[childIndex];
                // Children outside the visible area are skipped and never reach PaintChild.
                if (context.IsVisible(o, bounds)) {
                    PaintChild(o, context);
                }
            }
        }

        /// <summary>
        /// This function paints an object within this panel.  It simply calls the graphic object's
        /// <see cref="GraphicObject.Paint(DrawingContext)" /> method.  This function is provided to
        /// allow subclasses to take additional action before or after a child object is drawn.
        /// </summary>
        protected virtual void PaintChild(GraphicObject obj, DrawingContext context) {
            obj.Paint(context);
        }

        #endregion Painting
        #region Child Management

        /// <summary>
        /// Determines if this object can host its own children.
        /// </summary>
        protected internal override bool SupportsChildManagement {
            get {
                return true;
            }
        }

        /// <summary>
        /// Determines if any children can be moved between containers by dragging and dropping.
        /// </summary>
        protected internal override bool SupportsChildReparenting {
            get {
                return true;
            }
        }

        /// <summary>
        /// Determines if link target and source objects can be reparented.
        /// </summary>
        protected internal override bool SupportsLinkReparenting {
            get {
                return true;
            }
        }

        /// <summary>
        /// Gets the ZOrder of the given child.
        /// </summary>
        protected internal override int GetChildZOrder(GraphicObject obj) {
            // The z-order is the index in the collection, so a later index is painted over an
            // earlier one; an object not in the collection gives whatever IndexOf returns for a
            // missing item.
            return Objects.IndexOf(obj);
        }

        /// <summary>
        /// Adds the specified child to this control.
        /// </summary>
        protected internal override void AddChildren(GraphicObject[] children) {
            Objects.AddRange(children);
        }

        /// <summary>
        /// Adds the specified child to this control at the specified index.
        /// </summary>
        protected internal override void InsertChildren(int index, GraphicObject[] children) {
            Objects.InsertRange(index, children);
        }

        /// <summary>
        /// Removes the specified child from this control.
        /// </summary>
        protected internal override void RemoveChildren(GraphicObject[] children) {
            ((GraphicObjectCollection)Objects).RemoveRange(children);
        }

        /// <summary>
        /// Sets the ZOrder of the specified child without modifying its position.
        /// </summary>
        protected internal override void SetChildZOrder(GraphicObject obj, int zorder) {
            // The requested z-order is clamped to 0 through Count - 1; for example, 10 with 4
            // children becomes 3 and -2 becomes 0.
            if (zorder < 0) {
                zorder = 0;
            } else if (zorder >= Objects.Count) {
                zorder = Objects.Count - 1;
            }
            Objects.Move(obj, zorder);
        }

        #endregion Child Management
     }
}
