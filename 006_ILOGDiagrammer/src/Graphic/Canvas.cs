using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;

using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// Defines a panel that has a canvas layout.
    /// </summary>
    [LocalizedDescription("CanvasDescription")]
    [ProvideProperty("Anchor", typeof(GraphicObject))]
    public class Canvas : Panel, INestedGraph
    {
        /// <summary>
        /// Keys for per-child values stored in the child's own Properties bag; a value stays on the
        /// child after it is moved to another parent.
        /// </summary>
        private static readonly object _canvasAnchorProperty = new object();
        /// <summary>
        /// This key holds the child's distances from each client edge (left, right, top, bottom),
        /// which anchoring keeps constant.
        /// </summary>
        private static readonly object _canvasAnchorPositionProperty = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="Canvas"/> class.
        /// </summary>
        public Canvas()
        {
        }

        /// <summary>
        /// Gets the anchor of the child object <paramref name="obj"/>.
        /// </summary>
        /// <param name="obj">The item to query.</param>
        /// <remarks>If no anchor has been set, <see cref="AnchorStyle.None"/> is returned.</remarks>
        [LocalizedDescription("Canvas_AnchorDescription"),
        LocalizedCategory("Layout"),
        DisplayName("Anchor"),
        DefaultValue(AnchorStyle.None),
        StyleProperty(true)]
        public AnchorStyle GetAnchor(GraphicObject obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            AnchorStyle anchor = obj.Properties.Contains(_canvasAnchorProperty) ? 
                (AnchorStyle)obj.Properties[_canvasAnchorProperty] : AnchorStyle.None;
            return anchor;
        }

        /// <summary>
        /// Anchors the child <paramref name="obj"/> in the specified anchor.
        /// </summary>
        /// <param name="obj">The child to anchor.</param>
        /// <param name="anchor">
        /// The bitwise combination of <see cref="AnchorStyle"/> values that determines how the child 
        /// is anchored.
        /// </param>
        public void SetAnchor(GraphicObject obj, AnchorStyle anchor)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");

            AnchorStyle old = GetAnchor(obj);

            obj.Properties[_canvasAnchorProperty] = anchor;

            // Only a Canvas parent is notified; on any other parent, or with no parent, the value
            // is simply stored.
            if (obj.Parent is Canvas)
                ((Canvas)obj.Parent).OnAnchorChanged(obj, anchor, old);
        }

        /// <summary>
        /// Called when the anchor is changed.
        /// </summary>
        /// <param name="obj">The object affected by the anchor change.</param>
        /// <param name="newvalue">The new anchor.</param>
        /// <param name="oldvalue">The old anchor.</param>
        protected virtual void OnAnchorChanged(GraphicObject obj, AnchorStyle newvalue, 
            AnchorStyle oldvalue)
        {
            obj.OnGraphicChanged("Canvas.Anchor");
            // A collapsed child keeps its old anchor position, and neither its size nor the layout
            // is updated.
            if (obj.IsCollapsed)
                return;
            obj.ResizeToPreferredSize();
            // While the panel is initializing, positions are captured later, in EndInit.
            if (!IsInitializing)
                UpdateAnchorPosition(obj);
            InvalidateLayout(true);
        }

        private static Margins GetAnchorPosition(GraphicObject obj, 
            Rectangle2D rect, Rectangle2D bounds)
        {
            object val = obj.Properties[_canvasAnchorPositionProperty];
            // The margins are computed and stored only the first time; once stored, they stay the
            // same until UpdateAnchorPosition replaces them.
            if (val == null)
            {
                // Example: a child at X=10..30 in a client area spanning 0..100 gives Left=10 and
                // Right=70.
                val = new Margins(bounds.Left - rect.Left,
                    rect.Right - bounds.Right,
                    bounds.Top - rect.Top,
                    rect.Bottom - bounds.Bottom);
                obj.Properties[_canvasAnchorPositionProperty] = val;
            }
            return (Margins)val;
        }

        private void UpdateAnchorPositions()
        {
            foreach (GraphicObject obj in Objects)
                UpdateAnchorPosition(obj);
        }

        private void UpdateAnchorPosition(GraphicObject obj)
        {
            // Unanchored and collapsed children keep no anchor position.
            if (GetAnchor(obj) == AnchorStyle.None || obj.IsCollapsed)
                return;
            Rectangle2D bounds = GetChildBounds(obj);
            Rectangle2D rect = this.ClientRectangle;
            obj.Properties[_canvasAnchorPositionProperty] = new Margins(
                bounds.Left - rect.Left,
                rect.Right - bounds.Right,
                bounds.Top - rect.Top,
                rect.Bottom - bounds.Bottom);
        }

        /// <summary>
        /// Gets a value indicating whether the panel has a meaningful preferred height.
        /// </summary>
        /// <value><c>true</c> if the panel has a preferred height, <c>false</c> otherwise.</value>
        /// <remarks>
        /// Returns true if the panel has an auto-size, and if there exists a visible child that is
        /// not anchored to the bottom, or if all visible children are anchored to the right.
        /// </remarks>
        public override bool HasPreferredHeight
        {
            get
            {
                if (!AutoSize)
                    return false;

                bool rightPreferredHeight = true;
                foreach (GraphicObject obj in Objects)
                {
                    if (!obj.IsCollapsed)
                    {
                        AnchorStyle a = GetAnchor(obj);
                        // A child not anchored to the bottom gives the panel a content-based
                        // height right away.
                        if ((a & AnchorStyle.Bottom) == 0)
                            return true;
                        // A height can still be derived if every visible child is anchored to both
                        // the right and the bottom.
                        if (rightPreferredHeight && ((a & AnchorStyle.Right) == 0))
                            rightPreferredHeight = false;
                    }
                }
                return rightPreferredHeight;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the panel has a meaningful preferred width.
        /// </summary>
        /// <value><c>true</c> if the panel has a preferred width, <c>false</c> otherwise.</value>
        /// <remarks>
        /// Returns true if the panel has an auto-size, and if there exists a visible child that is
        /// not anchored to the right, or if all visible children are anchored to the bottom.
        /// </remarks>
        public override bool HasPreferredWidth 
        {
            get
            {
                if (!AutoSize)
                    return false;
                // The flag tracks whether every visible child is anchored to the bottom; despite
                // its name, it gives the result for the width.
                bool bottomPreferredHeight = true;

                foreach (GraphicObject obj in Objects)
                {
                    if (!obj.IsCollapsed)
                    {
                        AnchorStyle a = GetAnchor(obj);
                        if ((a & AnchorStyle.Right) == 0)
                            return true;
                        if (bottomPreferredHeight && ((a & AnchorStyle.Bottom) == 0))
                            bottomPreferredHeight = false;
                    }
                }
                return bottomPreferredHeight;
            }
        }

        /// <summary>
        /// Gets the preferred size of a panel with a wanted size.
        /// </summary>
        /// <param name="proposedSize">The size that the panel could be.</param>
        /// <returns>The preferred size of the panel.</returns>
        /// <remarks>
        /// By default, the return value is the bounding box of all
        /// children that are not anchored to the right or to the bottom. In subclasses, you
        /// could return the smallest size to encloses all the children given their layout,
        /// or you can use the result of the children anchoring.
        /// </remarks>
        protected override Size2D GetPreferredSizeCore(Size2D proposedSize)
        {
            proposedSize = CheckProposedSize(proposedSize);
            // -1 means no child contributed, and each such size falls back to 0.
            float maxRight = -1;
            float maxBottom = -1;

            foreach (GraphicObject obj in Objects)
            {
                if (!obj.IsCollapsed)
                {
                    AnchorStyle a = GetAnchor(obj);
                    // Children anchored to the right or the bottom follow the panel's size rather
                    // than setting it, so they do not count on that axis.
                    if ((a & AnchorStyle.Right) == 0 || (a & AnchorStyle.Bottom) == 0)
                    {
                        Rectangle2D bounds = GetChildBounds(obj);
                        if ((a & AnchorStyle.Right) == 0)
                            maxRight = Math.Max(bounds.Right, maxRight);
                        if ((a & AnchorStyle.Bottom) == 0)
                            maxBottom = Math.Max(bounds.Bottom, maxBottom);    
                    }
                }         
            }
            float width = proposedSize.Width;
            float height = proposedSize.Height;
            // A proposed size of 0 means the size is to be computed; any other value is used as it
            // is.
            if (proposedSize.Width == 0)
                width = (maxRight >= 0) ? Math.Max(0, maxRight - ClientRectangle.X) : 0;
            if (proposedSize.Height == 0)
                height = (maxBottom >= 0) ? Math.Max(0, maxBottom - ClientRectangle.Y) : 0;

            Size2D size = new Size2D(width, height);
            size = BorderMargins.Inflate(size);
            return CheckPreferredSize(size);
        }


        /// <summary>
        /// Called when one or more children are added.
        /// </summary>
        /// <param name="children">The list of children added.</param>
        /// <remarks>
        /// If the <see cref="Canvas"/> is not initializing, this method stores the anchor
        /// position of each added child in its properties. Call
        /// the base implementation to perform other initializations and update.
        /// </remarks>
        protected internal override void OnChildrenAdded(IEnumerable<GraphicObject> children)
        {
            if (!IsInitializing)
            {
                foreach (GraphicObject obj in children)
                    UpdateAnchorPosition(obj);
            }
            base.OnChildrenAdded(children);
        }

        /// <summary>
        /// Called when the bounds of a child is changed.
        /// </summary>
        /// <param name="args">Arguments about the change.</param>
        /// <remarks>
        /// This method is called only when the bounds of a child is effectively changed.
        /// If the child has an anchor, its anchor position is updated and the child is placed
        /// again; otherwise the method resizes the child by calling
        /// <see cref="GraphicObject.ResizeToPreferredSize"/>. 
        /// To change this behavior, don't forget to call the base implementation.
        /// </remarks>
        protected override void OnChildBoundsChanged(GraphicChangeEventArgs args)
        {
            GraphicObject obj = args.Source;
            if (obj.IsCollapsed)
                return;
            AnchorStyle anchor = GetAnchor(obj);
            if (anchor != AnchorStyle.None)
            {
                // The margins are captured from the child's new bounds, the child is placed (which
                // may resize it to its auto size), and then the margins are captured again from
                // the placed bounds, so the stored margins match what is shown.
                UpdateAnchorPosition(obj);
                PlaceObject(obj);
                UpdateAnchorPosition(obj);
            }
            else
                obj.ResizeToPreferredSize();
            // A child change can alter the preferred size of an auto-sized panel.
            if (AutoSize)
                OnGraphicChanged(GraphicChange.GeometryBounds);
        }

        /// <summary>
        /// Called when the index of the z-order of a child is changed.
        /// </summary>
        /// <param name="child">The child whose index is changed.</param>
        protected internal override void OnChildZOrderChanged(GraphicObject child)
        {
            if (child.IsVisible)
                child.Invalidate();
            base.OnChildZOrderChanged(child);
        }

        /// <summary>
        /// Returns whether the panel can resize <paramref name="obj"/> to the specified 
        /// orientation layout with the canvas layout.
        /// </summary>
        /// <param name="obj">The child to check.</param>
        /// <param name="orientation">The orientation to check.</param>
        /// <returns>True if the panel can resize child <paramref name="obj"/>, false if it can't.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="obj"/> is a null
        /// reference (Nothing in Visual Basic).</exception>
        /// <remarks>
        /// Returns false if the child has a preferred size in the given orientation.
        /// </remarks>
        public override bool CanResizeChild(GraphicObject obj, Orientation orientation)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            if (!base.CanResizeChild(obj, orientation))
                return false;
            if (orientation == Orientation.Horizontal)
                return !obj.HasPreferredWidth;
            return !obj.HasPreferredHeight;
        }

        /// <summary>
        /// Recomputes accurate anchoring margins when children margins change.
        /// </summary>
        /// <remarks>
        /// When automatic anchoring of the child's margins changes, we need to recompute so that they will
        /// keep the same border constraints as prior to the margins change.
        /// </remarks>
        protected override void OnMarginsChanged(GraphicObject obj, Margins newvalue, Margins oldvalue)
        {
            base.OnMarginsChanged(obj, newvalue, oldvalue);
            // While layout is suspended the child is not placed and no layout is requested.
            if (!obj.IsCollapsed && !IsLayoutSuspended)
            {
                PlaceObject(obj);
                InvalidateLayout(true);
            }
        }

        /// <summary>
        /// The method that actually performs the layout construction.
        /// </summary>
        /// <param name="rect">Rectangle defining the layout area.</param>
        /// <remarks>
        /// This method takes a size passed from OnLayout and actually formats the panel's
        /// children. It is here that the layout algorithm is implemented.
        /// </remarks>
        protected override void DoLayout(Rectangle2D rect)
        {
            foreach (GraphicObject obj in Objects)
            {
                if (!obj.IsCollapsed)
                    PlaceObject(obj, rect);
            }
        }

        private void PlaceObject(GraphicObject obj)
        {
            PlaceObject(obj, ClientRectangle);
        }

        private Size2D ComputeChildSize(GraphicObject obj, Rectangle2D rect, AnchorStyle anchor,
            Margins margins, Margins offset)
        {
            Size2D size = Size2D.Empty;

            // An anchor to both opposite edges stretches the child along that axis; otherwise its
            // auto size is used.
            bool horzSizing = (anchor & (AnchorStyle.Left | AnchorStyle.Right)) ==
                (AnchorStyle.Left | AnchorStyle.Right);
            bool vertSizing = (anchor & (AnchorStyle.Top | AnchorStyle.Bottom)) ==
                (AnchorStyle.Top | AnchorStyle.Bottom);

            if (horzSizing)
            {
                if (vertSizing)
                {
                    // When the child is stretched both ways, the rectangle minus the anchor
                    // offsets and its margins is its size, and margins.Inflate in PlaceObject
                    // then adds its margins.
                    size = new Size2D(
                        Math.Max(0, rect.Width - offset.Horizontal - margins.Horizontal),
                        Math.Max(0, rect.Height - offset.Vertical - margins.Vertical));
                }
                else
                {
                    Size2D proposedSize = new Size2D(
                        Math.Max(0.1f, rect.Width - offset.Horizontal - margins.Horizontal),
                        0);
                    size = obj.GetAutoSize(proposedSize);
                }
            }
            else if (vertSizing)
            {
                Size2D proposedSize = new Size2D(
                    0,
                    Math.Max(0.1f, rect.Height - offset.Vertical - margins.Vertical));
                size = obj.GetAutoSize(proposedSize);
            }
            else
            {
                size = obj.GetAutoSize();
            }
            return size;
        }

        private void PlaceObject(GraphicObject obj, Rectangle2D rect)
        {
            AnchorStyle anchor = GetAnchor(obj);
            if (anchor == AnchorStyle.None)
            {
                // No anchoring => just use the child's preferred size.
                obj.ResizeToPreferredSize();
                return;
            }

            // The offsets stored when the child was anchored are used when they exist; otherwise
            // they are taken from the child's current bounds, margins included, in this rectangle.
            Margins offset = GetAnchorPosition(obj, rect, GetChildBounds(obj));
            Margins margins = GetWholeMargins(obj);

            Size2D size = ComputeChildSize(obj, rect, anchor, margins, offset);

            Rectangle2D newbounds = new Rectangle2D(obj.Location, size);
            newbounds = margins.Inflate(newbounds);

            // Left or top anchoring takes precedence; right or bottom is used to position the
            // child only when the opposite edge is not set.
            if ((anchor & AnchorStyle.Left) != 0)
                newbounds.X = rect.Left + offset.Left;
            else if ((anchor & AnchorStyle.Right) != 0)
                newbounds.X = rect.Right - offset.Right - newbounds.Width;

            if ((anchor & AnchorStyle.Top) != 0)
                newbounds.Y = rect.Top + offset.Top;
            else if ((anchor & AnchorStyle.Bottom) != 0)
                newbounds.Y = rect.Bottom - offset.Bottom - newbounds.Height;

            SetChildBounds(obj, newbounds);
        }

        /// <summary>
        /// End the panel initialization.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();
            // IsInitializing is checked again after base.EndInit, so the positions are captured
            // only if the panel is no longer initializing afterwards.
            if (!IsInitializing) 
                UpdateAnchorPositions();
        }

        /// <summary>
        /// Returns whether this object supports graph layout.
        /// </summary>
        /// <returns>True if this object supports graph layout, false otherwise.</returns>
        /// <remarks>
        /// This method returns true, since this object can act as a container and contain other elements with or
        /// without edges.
        /// </remarks>
        public override bool SupportsGraphLayout()
        {
            return true;    
        }

        NestedGraphMode INestedGraph.NestedGraphMode
        {
            get { return NestedGraphMode.Subgraph; }
        }

        void INestedGraph.CorrectSubgraph(GraphLayout.GraphLayout layout)
        {
            GraphicContainerAdapter cont = layout.GetGraphModel() as GraphicContainerAdapter;
            if (cont == null)
                return;
            // get the minx and y coordinates
            float minx = Single.MaxValue;
            float miny = Single.MaxValue;
            Dictionary<GraphicObject, AnchorStyle> anchors = new Dictionary<GraphicObject, AnchorStyle>();
            List<GraphicObject> objects = new List<GraphicObject>();
            // Only visible nodes and links take part, and both the minimum corner and the anchors
            // come from them alone.
            foreach (GraphicObject child in Objects)
            {
                if (child.IsCollapsed)
                    continue;
                if (!(cont.IsNode(child) || cont.IsLinkOrInterGraphLink(child)))
                    continue;
                objects.Add(child);
                Rectangle2D bounds = GetChildBounds(child);
                minx = Math.Min(bounds.X, minx);
                miny = Math.Min(bounds.Y, miny);
                AnchorStyle style = GetAnchor(child);
                if (style != AnchorStyle.None)
                {
                    anchors[child] = style;
                    // Anchors are cleared so the translation and FitToSize do not re-place the
                    // children; they are restored afterwards.
                    SetAnchor(child, AnchorStyle.None);
                }
            }

            // translate the bounds
            if (minx < Single.MaxValue && miny < Single.MaxValue)
            {
                if (minx != 0 || miny != 0)
                {
                    // The objects are moved in the order returned by the sort.
                    objects = ILOG.Diagrammer.Util.DiagramUtil.SortObjectsToTranslate(objects);       
                    foreach (GraphicObject child in objects)
                        child.Translate(-minx, -miny);
                }
            }

            // This runs while the anchors are cleared; restoring them afterwards calls
            // OnAnchorChanged, which recomputes the anchor positions.
            FitToSize();
            // reset the anchors
            foreach (GraphicObject obj in anchors.Keys)
                SetAnchor(obj, anchors[obj]);
        }



    }
}
