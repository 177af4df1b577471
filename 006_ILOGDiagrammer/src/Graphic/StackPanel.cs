using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// Represents a panel where the children are placed one after the other.
    /// </summary>
    [LocalizedDescription("StackPanelDescription")]
    public class StackPanel : Panel
    {
        #region Public constructors.

        /// <summary>
        /// Construct a stackpanel chart.
        /// </summary>
        public StackPanel()
        {
        }

        #endregion

        #region FlowLayout property.

        private bool _flowLayout;
        
        /// <summary>
        /// Gets or Sets whether the flow layout is enabled or not.
        /// </summary>
        /// <value>True to layout the children in the flow direction, false otherwise.</value>
        [LocalizedCategory("Appearance")]
        [System.ComponentModel.DefaultValue(false)]
        [LocalizedDescription("StackPanel_FlowLayoutDescription")]
        [Localizable(true)]
        public bool FlowLayout
        {
            get
            {
                return _flowLayout;
            }
            set
            {
                if (_flowLayout != value)
                {
                    bool oldvalue = _flowLayout;
                    GraphicChangeEventArgs gcea = new GraphicChangeEventArgs(
                        this, GraphicChange.GeometryBounds, "FlowLayout");
                    OnGraphicChanging(gcea);
                    _flowLayout = value;
                    OnFlowLayoutChanged(value, oldvalue);
                    OnGraphicChanged(gcea);
                }
            }
        }

        /// <summary>
        /// This method is called when the <see cref="FlowLayout"/> property changes.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Subclasses can override this method to perform additional operations when the
        /// FlowLayout property changes. In this case, the subclass should
        /// call the base method in order to raise the <see cref="FlowLayoutChanged"/> event.
        /// </para>
        /// </remarks>
        /// <param name="newvalue">The new value of the property.</param>
        /// <param name="oldvalue">The old value of the property.</param>
        protected virtual void OnFlowLayoutChanged(bool newvalue, bool oldvalue)
        {
            FireEvent(EventFlowLayoutChanged, EventArgs.Empty);
            InvalidateLayout();
        }

        /// <summary>
        /// This event is raised when the <see cref="FlowLayout"/> property changes.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("StackPanel_FlowLayoutChangedDescription")]
        public event System.EventHandler FlowLayoutChanged
        {
            add
            {
                Events.AddHandler(EventFlowLayoutChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventFlowLayoutChanged, value);
            }
        }

        #endregion

        #region Orientation property.

        private Orientation _orientation = Orientation.Vertical;

        /// <summary>
        /// Gets or Sets the orientation of the stackpanel direction.
        /// </summary>
        /// <value>One <b>Orientation</b> value. The default value is <see cref="Orientation.Vertical"/></value>
        [LocalizedDescription("StackPanel_OrientationDescription")]
        [Localizable(true)]
        [LocalizedCategory("Appearance")]
        [System.ComponentModel.DefaultValue(Orientation.Vertical)]
        public Orientation Orientation
        {
            get
            {
                return _orientation;
            }
            set
            {
                if (_orientation != value)
                {
                    Orientation oldvalue = _orientation;
                    GraphicChangeEventArgs gcea = new GraphicChangeEventArgs(
                        this, GraphicChange.GeometryBounds, "Orientation");
                    OnGraphicChanging(gcea);
                    _orientation = value;
                    OnOrientationChanged(value, oldvalue);
                    OnGraphicChanged(gcea);
                }
            }
        }

        /// <summary>
        /// This method is called when the <see cref="Orientation"/> property changes.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Subclasses can override this method to perform additional operations when the
        /// Orientation property changes. In this case, the subclass should
        /// call the base method in order to raise the <see cref="OrientationChanged"/> event.
        /// </para>
        /// </remarks>
        /// <param name="newvalue">The new value of the property.</param>
        /// <param name="oldvalue">The old value of the property.</param>
        protected virtual void OnOrientationChanged(Orientation newvalue, Orientation oldvalue)
        {
            FireEvent(EventOrientationChanged, EventArgs.Empty);
            InvalidateLayout();
        }

        /// <summary>
        /// This event is raised when the <see cref="Orientation"/> property changes.
        /// </summary>
        /// <seealso cref="OnOrientationChanged"/>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("StackPanel_OrientationChangedDescription")]
        public event EventHandler OrientationChanged
        {
            add
            {
                Events.AddHandler(EventOrientationChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventOrientationChanged, value);
            }
        }

        private static readonly object EventOrientationChanged = new object();
        private static readonly object EventFlowLayoutChanged = new object();
        #endregion

        #region DoLayout method.

        private class ObjectGeometry
        {
            public Size2D Size;
            public GraphicObject Object;
            public ObjectGeometry(GraphicObject obj, Size2D size)
            {
                Size = size;
                Object = obj;
            }
        }

        private class StackPanelElement
        {
            public float Size = -1;
            public List<ObjectGeometry> Geometries = new List<ObjectGeometry>();
        }

        /// <summary>
        /// Layout each child on rect according to <see cref="AddChild"/> child bounds,
        /// alignement and margins.
        /// </summary>
        /// <remarks>
        /// This method is called when the layout of a panel is invalidated
        /// (<see cref="Panel.InvalidateLayout()"/> is called). It
        /// can be overriden in order to provide a specific arrangement on its children.
        /// This method should never be called directly.
        /// </remarks>
        /// <param name="rect">The rectangle where the children are arranged.</param>
        protected override void DoLayout(Rectangle2D rect)
        {
            // The layout runs in two passes: the first groups visible children into lines (one
            // line unless FlowLayout wraps) and records each line's cross size, the second places
            // the children line by line.
            int visibleCount = 0;
            // Sum of the cross sizes of lines whose size is known; the rest of the available cross
            // extent is shared among the lines counted in visibleCount.
            float sumsize = 0;
            // Cross size of the current line; -1 means it has no fixed size yet and takes a share
            // of the remaining space.
            float maxsize = -1;
            float xstart = rect.X;
            float ystart = rect.Y;
            bool first = true;
            List<StackPanelElement> elems = new List<StackPanelElement>();
            StackPanelElement curelem = new StackPanelElement();
            elems.Add(curelem);
            foreach (GraphicObject obj in Objects)
            {
                // Ignore the collapsed objects.
                if (!obj.IsCollapsed)
                {
                    // Compute the preferred size of the children.
                    Size2D size = ComputeChildSize(rect, obj);

                    // The first child never starts a new line, so every line holds at least one
                    // child even when that child alone overflows the rectangle.
                    if (FlowLayout && !first)
                    {
                        // Keep one element at least in the line!
                        // Check if we need to add a new element line.
                        if ((this.Orientation == Orientation.Vertical &&
                            ystart + size.Height > rect.Y + rect.Height) ||
                            (this.Orientation == Orientation.Horizontal &&
                            xstart + size.Width > rect.X + rect.Width))
                        {
                            // A finished line with a known size adds to the fixed total; a line
                            // still at -1 is counted among the lines that share what is left.
                            if (maxsize != -1)
                            {
                                sumsize += maxsize;
                            }
                            else
                            {
                                visibleCount++;
                            }
                            curelem.Size = maxsize;
                            curelem = new StackPanelElement();
                            elems.Add(curelem);
                            if (this.Orientation == Orientation.Vertical)
                            {
                                ystart = rect.Y;
                                // A stretched child reports -1 for the cross size, so the new line
                                // starts at -1 and later children can raise it.
                                maxsize = Math.Max(-1, size.Width);
                            }
                            else
                            {
                                xstart = rect.X;
                                maxsize = Math.Max(-1, size.Height);
                            }
                        }
                    }
                    // Without FlowLayout maxsize stays -1, so the single line always takes the
                    // whole remaining cross extent.
                    if (FlowLayout)
                    {
                        if (this.Orientation == Orientation.Vertical)
                        {
                            maxsize = Math.Max(maxsize, size.Width);
                        }
                        else
                        {
                            maxsize = Math.Max(maxsize, size.Height);
                        }
                    }
                    curelem.Geometries.Add(new ObjectGeometry(obj, size));
                    if (this.Orientation == Orientation.Vertical)
                    {
                        ystart += size.Height;
                    }
                    else
                    {
                        xstart += size.Width;
                    }
                    first = false;
                }
            }
            // Closes the last line. When it is the only line and sized, the size is dropped to -1
            // so it fills the whole cross extent; for example a 40 wide single column in a 100
            // wide rect gets 100.
            if (maxsize != -1)
            {
                if (visibleCount == 0 && elems.Count == 1)
                {
                    visibleCount++;
                    maxsize = -1;
                }
                else
                {
                    sumsize += maxsize;
                }
            }
            else
            {
                visibleCount++;
            }
            curelem.Size = maxsize;
            // Now compute the true bounds of each child.
            float width = (this.Orientation == Orientation.Vertical)
                ? rect.Width : rect.Height;
            // Clamped at zero so lines wider than the rect never get a negative share.
            float remainingSize = Math.Max(0, width - sumsize);
            // Example: width 100, sumsize 30, two unsized lines gives each line 35.
            float fsize = (visibleCount != 0) ? remainingSize / visibleCount : -1;
            xstart = rect.X;
            ystart = rect.Y;
            foreach (StackPanelElement elem in elems)
            {
                // Only the first line can be empty (no visible children); nothing is left to place
                // after it.
                if (elem.Geometries.Count == 0)
                {
                    break;
                }
                float size = elem.Size;
                if (size == -1)
                {
                    size = fsize;
                }
                foreach (ObjectGeometry geom in elem.Geometries)
                {
                    Size2D cursize = geom.Size;
                    Point2D pos = new Point2D(xstart, ystart);
                    if (this.Orientation == Orientation.Vertical)
                    {
                        HorizontalAlignment halign = GetHorizontalAlignment(geom.Object);
                        switch (halign)
                        {
                            case HorizontalAlignment.Left:
                                break;
                            case HorizontalAlignment.Center:
                                pos.X += (size - cursize.Width) / 2;
                                break;
                            case HorizontalAlignment.Right:
                                pos.X += (size - cursize.Width);
                                break;
                            // Stretch fills the line's cross size, but only without FlowLayout; in
                            // flow mode the child keeps its own size at the line's start.
                            default:
                                if (!FlowLayout)
                                {
                                    cursize.Width = size;
                                }
                                break;
                        }
                    }
                    else
                    {
                        VerticalAlignment valign = GetVerticalAlignment(geom.Object);
                        switch (valign)
                        {
                            case VerticalAlignment.Center:
                                pos.Y += (size - cursize.Height) / 2;
                                break;
                            case VerticalAlignment.Bottom:
                                pos.Y += (size - cursize.Height);
                                break;
                            case VerticalAlignment.Top:
                                break;
                            default:
                                if (!FlowLayout)
                                {
                                    cursize.Height = size;
                                }
                                break;
                        }
                    }
                    // A -1 left here (stretched child with no line size) falls back to the child's
                    // current size so bounds are never negative.
                    if (cursize.Width == -1)
                    {
                        cursize.Width = geom.Object.Width;
                    }
                    if (cursize.Height == -1)
                    {
                        cursize.Height = geom.Object.Height;
                    }
                    SetChildBounds(geom.Object, new Rectangle2D(pos, cursize));
                    if (this.Orientation == Orientation.Vertical)
                    {
                        ystart += cursize.Height;
                    }
                    else
                    {
                        xstart += cursize.Width;
                    }
                }
                // Move to the next line: advance across by this line's size and restart along the
                // stacking axis.
                if (this.Orientation == Orientation.Vertical)
                {
                    xstart += size;
                    ystart = rect.Y;
                }
                else
                {
                    ystart += size;
                    xstart = rect.X;
                }
            }
        }

        /// <summary>
        /// Compute the size of the child given rect as bounds of the children.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="rect">The rect.</param>
        /// <returns>A size.</returns>
        private Size2D ComputeChildSize(Rectangle2D rect, GraphicObject obj)
        {
            Margins margins = GetWholeMargins(obj);
            Size2D size = Size2D.Empty;
            if (this.Orientation == Orientation.Vertical)
            {
                HorizontalAlignment ha = GetHorizontalAlignment(obj);
                if (FlowLayout || ha != HorizontalAlignment.Stretch)
                {
                    size = obj.GetAutoSize();
                    size = margins.Inflate(size);
                }
                else
                {
                    // The 0.1 floor keeps the constraint positive when margins use up all of the
                    // rect.
                    Size2D tabsize = new Size2D(
                        Math.Max(0.1f, rect.Width - margins.Horizontal),
                            0);
                    size = obj.GetAutoSize(tabsize);
                    size = margins.Inflate(size);
                    size.Width = -1;
                }
            }
            else
            {
                VerticalAlignment va = GetVerticalAlignment(obj);
                if (FlowLayout || va != VerticalAlignment.Stretch)
                {
                    size = obj.GetAutoSize();
                    size = margins.Inflate(size);
                }
                else
                {
                    Size2D tabsize = new Size2D(
                        0, Math.Max(0.1f, rect.Height - margins.Vertical));
                    size = obj.GetAutoSize(tabsize);
                    size = margins.Inflate(size);
                    size.Height = -1;
                }
            }
            return size;
        }
        
        #endregion

        #region OnChildXXX methods.

        /// <summary>
        /// This method is called when the layout of the children changes
        /// when the horizontal alignment of a child changes.
        /// </summary>
        /// <param name="obj">The child that was modified.</param>
        /// <param name="newvalue">The new value of its value.</param>
        /// <param name="oldvalue">The old value of its value.</param>
        protected override void OnHorizontalAlignmentChanged(
            GraphicObject obj, HorizontalAlignment newvalue, HorizontalAlignment oldvalue)
        {
            base.OnHorizontalAlignmentChanged(obj, newvalue, oldvalue);
            // Ignore if it is a collapsed graphic.
            if (!obj.IsCollapsed &&
                this.Orientation != Orientation.Horizontal)
            {
                InvalidateLayout(true);
            }
        }

        /// <summary>
        /// This method is called when the layout of the children changes
        /// when the vertical alignment of a child changes.
        /// </summary>
        /// <param name="obj">The child that was modified.</param>
        /// <param name="newvalue">The new value of its value.</param>
        /// <param name="oldvalue">The old value of its value.</param>
        protected override void OnVerticalAlignmentChanged(
            GraphicObject obj, VerticalAlignment newvalue, VerticalAlignment oldvalue)
        {
            base.OnVerticalAlignmentChanged(obj, newvalue, oldvalue);
            // Ignore if it is a collapsed graphic.
            if (!obj.IsCollapsed &&
                this.Orientation != Orientation.Vertical)
            {
                InvalidateLayout(true);
            }
        }

        /// <summary>
        /// This method is called when the layout of the children changes
        /// when the margins of a child changes.
        /// </summary>
        /// <param name="obj">The child that was modified.</param>
        /// <param name="newvalue">The new value of its value.</param>
        /// <param name="oldvalue">The old value of its value.</param>
        protected override void OnMarginsChanged(
            GraphicObject obj, Margins newvalue, Margins oldvalue)
        {
            base.OnMarginsChanged(obj, newvalue, oldvalue);
            // Ignore if it is a collapsed graphic.
            if (!obj.IsCollapsed)
            {
                InvalidateLayout(true);
            }
        }

        /// <summary>
        /// This method is called when the z-order changes for one child.
        /// </summary>
        /// <param name="child">The child whose z-order was changed.</param>
        protected internal override void OnChildZOrderChanged(GraphicObject child)
        {
            // Only invalidate if the child is not "collapsed".
            if (!child.IsCollapsed)
            {
                InvalidateLayout();
            }
            base.OnChildZOrderChanged(child);
        }
        #endregion

        #region Size Properties

        /// <summary>
        /// Checks whether this panel has a preferred width.
        /// </summary>
        public override bool HasPreferredWidth
        {
            get
            {
                // Without AutoSize the panel keeps the size it was given.
                if (!AutoSize)
                {
                    return false;
                }
                if (Orientation == Orientation.Horizontal)
                {
                    return true;
                }
                if (FlowLayout)
                {
                    return true;
                }
                // A vertical stack has a preferred width only when some visible child is not
                // stretched; stretched children take whatever width they are given.
                foreach (GraphicObject obj in Objects)
                {
                    // Ignore the collapsed objects.
                    if (!obj.IsCollapsed)
                    {
                        HorizontalAlignment ha = GetHorizontalAlignment(obj);
                        if (ha != HorizontalAlignment.Stretch)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Checks whether this panel has a preferred height.
        /// </summary>
        public override bool HasPreferredHeight
        {
            get
            {
                if (!AutoSize)
                {
                    return false;
                }
                if (Orientation == Orientation.Vertical)
                {
                    return true;
                }
                if (FlowLayout)
                {
                    return true;
                }
                foreach (GraphicObject obj in Objects)
                {
                    // Ignore the collapsed objects.
                    if (!obj.IsCollapsed)
                    {
                        VerticalAlignment va = GetVerticalAlignment(obj);
                        if (va != VerticalAlignment.Stretch)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Called by GetPreferredSize when the size of the panel changes.
        /// </summary>
        /// <remarks>
        /// This function should not be overriden by subclasses in order to
        /// alter the preferred size of a Panel instance.
        /// The Margins <see cref="Panel.Padding"/> are ignored.
        /// </remarks>
        /// <param name="proposedSize">The proposed size.</param>
        /// <returns>The preferred size.</returns>
        protected override Size2D GetPreferredSizeCore(Size2D proposedSize)
        {
            // Check the proposedSize parameter.
            proposedSize = CheckProposedSize(proposedSize);

            Size2D pref = FlowLayout ?
                GetFlowLayoutPreferredSize(proposedSize) : GetNonFlowLayoutPreferredSize(proposedSize);

            // Inflate the size with the borders size.
            pref = BorderMargins.Inflate(pref);

            // Check the preferred size.
            return CheckPreferredSize(pref);
        }

        /// <summary>
        /// Gets a preferred size when FlowLayout is true.
        /// </summary>
        /// <param name="proposedSize">The proposed size.</param>
        /// <returns>The preferred size.</returns>
        private Size2D GetFlowLayoutPreferredSize(Size2D proposedSize)
        {         
            // Wrapping needs a limit along the stacking axis; with none, the size is computed as
            // for a single line.
            if ((Orientation == Orientation.Vertical && proposedSize.Height == 0) ||
                (Orientation == Orientation.Horizontal && proposedSize.Width == 0))
            {
                return GetNonFlowLayoutPreferredSize(proposedSize);
            }  
            if (Orientation == Orientation.Vertical)
            {
                float total = 0;
                bool first = true;
                float maxsize = 0;
                float sumsize = 0;
                foreach (GraphicObject obj in Objects)
                {
                    // Ignore the collapsed objects.
                    if (!obj.IsCollapsed)
                    {
                        // An empty rectangle is passed, so stretched children are measured at
                        // their natural size.
                        Size2D size = ComputeChildSize(Rectangle2D.Empty, obj);
                        // Same wrap rule as DoLayout: the first child never wraps. The result is
                        // the sum of the line widths, at the proposed height.
                        if (!first && (sumsize + size.Height > proposedSize.Height))
                        {
                            total += maxsize;
                            maxsize = size.Width;
                            sumsize = size.Height;
                        }
                        else
                        {
                            sumsize += size.Height;
                            maxsize = Math.Max(maxsize, size.Width);
                        }
                        first = false;
                    }
                }
                total += maxsize;
                return new Size2D(total, proposedSize.Height);
            }
            else
            {
                float total = 0;
                bool first = true;
                float maxsize = 0;
                float sumsize = 0;
                foreach (GraphicObject obj in Objects)
                {
                    // Ignore the collapsed objects.
                    if (!obj.IsCollapsed)
                    {
                        Size2D size = ComputeChildSize(Rectangle2D.Empty, obj);
                        if (!first && (sumsize + size.Width > proposedSize.Width))
                        {
                            total += maxsize;
                            maxsize = size.Height;
                            sumsize = size.Width;
                        }
                        else
                        {
                            sumsize += size.Width;
                            maxsize = Math.Max(maxsize, size.Height);
                        }
                        first = false;
                    }
                }
                total += maxsize;
                return new Size2D(proposedSize.Width, total);
            }
        }

        /// <summary>
        /// Gets a preferred size when FlowLayout is false.
        /// </summary>
        /// <param name="proposedSize">The proposed size.</param>
        /// <returns>The preferred size.</returns>
        private Size2D GetNonFlowLayoutPreferredSize(Size2D proposedSize)
        {
            float width = proposedSize.Width, height = proposedSize.Height;

            if (Orientation == Orientation.Vertical)
            {
                // Zero in proposedSize means unconstrained on that axis.
                if (proposedSize.Width == 0)
                {
                    if (proposedSize.Height == 0)
                    {
                        // With both axes free, the width is taken as the widest non-stretched
                        // child, or the current client width when there is none, and stretched
                        // children are then measured against it.
                        foreach (GraphicObject obj in Objects)
                        {
                            // Ignore the collapsed objects.
                            if (!obj.IsCollapsed)
                            {
                                HorizontalAlignment ha = GetHorizontalAlignment(obj);
                                if (FlowLayout || ha != HorizontalAlignment.Stretch)
                                {
                                    Margins margins = GetWholeMargins(obj);
                                    Size2D size = obj.GetAutoSize();
                                    size = margins.Inflate(size);
                                    proposedSize.Width = Math.Max(proposedSize.Width, size.Width);
                                }
                            }
                        }
                        if (proposedSize.Width == 0)
                        {
                            proposedSize.Width = ClientRectangle.Width;
                        }
                        width = proposedSize.Width;
                        foreach (GraphicObject obj in Objects)
                        {
                            // Ignore the collapsed objects.
                            if (!obj.IsCollapsed)
                            {
                                Margins margins = GetWholeMargins(obj);
                                HorizontalAlignment ha = GetHorizontalAlignment(obj);
                                Size2D tabsize = new Size2D(
                                    Math.Max(0.1f, proposedSize.Width - margins.Horizontal),
                                        0);
                                Size2D size = (FlowLayout || ha != HorizontalAlignment.Stretch) ?
                                    obj.GetAutoSize() : obj.GetAutoSize(tabsize);
                                size = margins.Inflate(size);
                                height += size.Height;
                            }
                        }                        
                    }
                    else
                    {
                        // Only the height is given: the width grows to fit the widest
                        // non-stretched child, and the given height is kept as is.
                        foreach (GraphicObject obj in Objects)
                        {
                            // Ignore the collapsed objects.
                            if (!obj.IsCollapsed)
                            {
                                HorizontalAlignment ha = GetHorizontalAlignment(obj);
                                if (FlowLayout || ha != HorizontalAlignment.Stretch)
                                {
                                    Margins margins = GetWholeMargins(obj);
                                    Size2D size = obj.GetAutoSize();
                                    size = margins.Inflate(size);
                                    width = Math.Max(width, size.Width);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The width is given: the children's heights are added to the proposed height,
                    // with stretched children measured against that width.
                    foreach (GraphicObject obj in Objects)
                    {
                        // Ignore the collapsed objects.
                        if (!obj.IsCollapsed)
                        {
                            Margins margins = GetWholeMargins(obj);
                            HorizontalAlignment ha = GetHorizontalAlignment(obj);
                            Size2D tabsize = new Size2D(
                                Math.Max(0.1f, proposedSize.Width - margins.Horizontal),
                                    0);
                            Size2D size = (FlowLayout || ha != HorizontalAlignment.Stretch) ?
                                obj.GetAutoSize() : obj.GetAutoSize(tabsize);
                            size = margins.Inflate(size);
                            height += size.Height;
                        }
                    }
                }                
            }
            else
            {
                if (proposedSize.Height == 0)
                {
                    if (proposedSize.Width == 0)
                    {
                        foreach (GraphicObject obj in Objects)
                        {
                            // Ignore the collapsed objects.
                            if (!obj.IsCollapsed)
                            {
                                VerticalAlignment va = GetVerticalAlignment(obj);
                                if (FlowLayout || va != VerticalAlignment.Stretch)
                                {
                                    Margins margins = GetWholeMargins(obj);
                                    Size2D size = obj.GetAutoSize();
                                    size = margins.Inflate(size);
                                    proposedSize.Height = Math.Max(proposedSize.Height, size.Height);
                                }
                            }
                        }
                        if (proposedSize.Height == 0)
                        {
                            proposedSize.Height = ClientRectangle.Height;
                        }
                        height = proposedSize.Height;
                        foreach (GraphicObject obj in Objects)
                        {
                            // Ignore the collapsed objects.
                            if (!obj.IsCollapsed)
                            {
                                Margins margins = GetWholeMargins(obj);
                                VerticalAlignment va = GetVerticalAlignment(obj);
                                Size2D tabsize = new Size2D(
                                    0, Math.Max(0.1f, proposedSize.Height - margins.Vertical));
                                Size2D size = (FlowLayout || va != VerticalAlignment.Stretch) ?
                                    obj.GetAutoSize() : obj.GetAutoSize(tabsize);
                                size = margins.Inflate(size);
                                width += size.Width;
                            }
                        }
                    }
                    else
                    {
                        foreach (GraphicObject obj in Objects)
                        {
                            // Ignore the collapsed objects.
                            if (!obj.IsCollapsed)
                            {
                                VerticalAlignment va = GetVerticalAlignment(obj);
                                if (FlowLayout || va != VerticalAlignment.Stretch)
                                {
                                    Margins margins = GetWholeMargins(obj);
                                    Size2D size = obj.GetAutoSize();
                                    size = margins.Inflate(size);
                                    height = Math.Max(height, size.Height);
                                }
                            }
                        }
                    }
                }
                else
                {
                    foreach (GraphicObject obj in Objects)
                    {
                        // Ignore the collapsed objects.
                        if (!obj.IsCollapsed)
                        {
                            Margins margins = GetWholeMargins(obj);
                            VerticalAlignment va = GetVerticalAlignment(obj);
                            Size2D tabsize = new Size2D(
                                0, Math.Max(0.1f, proposedSize.Height - margins.Vertical));
                            Size2D size = (FlowLayout || va != VerticalAlignment.Stretch) ?
                                obj.GetAutoSize() : obj.GetAutoSize(tabsize);
                            size = margins.Inflate(size);
                            width += size.Width;
                        }
                    }
                }                
            }
            return new Size2D(width, height);
        }
        #endregion

        #region Overriden methods.
        /// <summary>
        /// Gets a value indicating whether the GraphicObject <paramref name="obj"/> can be interactively
        /// resized <paramref name="orientation"/>-wise.
        /// </summary>
        /// <param name="obj">The GraphicObject to resize.</param>
        /// <param name="orientation">The interactive resizing direction: currently only Horizontal or vertical is supported.</param>
        /// <returns>Returns true if the direction is supported, false otherwise.</returns>
        /// <seealso cref="Panel.ResizeChild"/>
        public override bool CanResizeChild(GraphicObject obj, Orientation orientation)
        {
            if (!base.CanResizeChild(obj, orientation))
            {
                return false;
            }
            // A rotated child can't be resized along the panel axes.
            bool cantransform = GeometryUtil.IsNotARotation(obj.Transform);
            if (!cantransform)
            {
                return false;
            }
            if (this.Orientation == Orientation.Vertical)
            {
                if (orientation == Orientation.Horizontal)
                {
                    HorizontalAlignment ha = GetHorizontalAlignment(obj);
                    // A stretched child's cross size comes from the panel, so it can't be resized
                    // along that axis.
                    return (FlowLayout || ha != HorizontalAlignment.Stretch) && (!obj.HasPreferredWidth);
                }
                else
                {
                    return !obj.HasPreferredHeight;
                }
            }
            else
            {
                if (orientation == Orientation.Vertical)
                {
                    VerticalAlignment va = GetVerticalAlignment(obj);
                    return (FlowLayout || va != VerticalAlignment.Stretch) && (!obj.HasPreferredHeight);
                }
                else
                {
                    return !obj.HasPreferredWidth;
                }
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether the GraphicObject <paramref name="obj"/> can be interactively
        /// moved.
        /// </summary>
        /// <param name="obj">The GraphicObject to move.</param>
        /// <returns>Returns true if <paramref name="obj"/> can be moved, false otherwise.</returns>
        public override bool CanMoveChild(GraphicObject obj)
        {
            // Positions are set by the layout, so children can't be moved or rotated by hand.
            return false;
        }

        /// <summary>
        /// Gets a value indicating whether the GraphicObject <paramref name="obj"/> can be interactively
        /// rotated.
        /// </summary>
        /// <param name="obj">The GraphicObject to rotate.</param>
        /// <returns>Returns true if <paramref name="obj"/> can be rotated, false otherwise.</returns>
        public override bool CanRotateChild(GraphicObject obj)
        {
            return false;
        }

        /// <summary>
        /// This properties returns whether links from children should be allows to be
        /// re-parented to this StackPanel.
        /// </summary>
        /// <value>Always false for a StackPanel.</value>
        protected internal override bool SupportsLinkReparenting
        {
            get
            {
                return false;
            }
        }
        #endregion    
    }
}
