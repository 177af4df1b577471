/*
 * Lays out a panel's children by docking them to its edges. Each child carries a dock value (None,
 * Left, Right, Top, Bottom or Fill) kept in its own property bag through GetDock and SetDock, and
 * changes to that value or to a child's alignment, margins, bounds or z-order make the panel
 * invalidate its layout. DoLayout splits the visible docked children into a Left/Right group, a
 * Top/Bottom group and a Fill group. Whichever edge group holds the first edge-docked child in
 * Objects order is placed first and spans the whole area, the other group shares what is left, and
 * Fill children take the final remaining rectangle. GetPreferredSizeCore uses the same grouping to
 * compute the panel size for a proposed size, with one branch for each mix of zero and fixed
 * proposed width and height. The CanMoveChild, CanResizeChild and CanRotateChild overrides stop
 * docked children from being moved, and let them be resized or rotated only where dock and
 * alignment leave a dimension free.
 */
namespace ILOG.Diagrammer.Graphic
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using ILOG.Diagrammer.Design;

    /// <summary>
    /// Represents panels that dock container objects.
    /// </summary>
    /// <remarks>
    /// The <see cref="DockPanel"/> class implements the methods inherited
    /// from the <see cref="Panel"/> abstract class.
    /// All the objects are docked to the container objects or to
    /// their remaining space.
    /// </remarks>
    [Designer("ILOG.Diagrammer.Design.DockPanelDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(IDesigner)), LocalizedDescription("DockPanelDescription"), ProvideProperty("Dock", typeof(GraphicObject))]
    public class DockPanel : Panel
    {
        #region Constructors
        /// <summary>
        /// Constructs a new <see cref="DockPanel"/> instance.
        /// </summary>
        public DockPanel()
        {
        }
        #endregion
        #region Values

        /// <summary>
        /// Identity key under which each child's dock value is stored in its Properties bag. It is
        /// private, so SetDock is its only writer, and a child that never had SetDock called reads
        /// as DockStyle.None. Being static, the same key is shared by every DockPanel instance.
        /// </summary>
        private static readonly object
            _dockPanelDockProperty = new object();

        // --------------------------------------------------------------
        [LocalizedCategory("Layout"), StyleProperty(true), DefaultValue(DockStyle.None), LocalizedDescription("DockPanel_DockDescription"), DisplayName("Dock")]
        public DockStyle GetDock(GraphicObject obj)
        {
            if (obj == null)
            {
                // Null is rejected before the property bag is touched.
                throw new ArgumentNullException("obj");
            }

            // A missing key means DockStyle.None, which matches the DefaultValue declared on this
            // method. The cast always sees a DockStyle because only SetDock writes under this
            // private key.
            DockStyle dock = obj.Properties.Contains(_dockPanelDockProperty)
                ? (DockStyle)obj.Properties[_dockPanelDockProperty]
                : DockStyle.None;

            return dock;
        }

        public void SetDock(GraphicObject obj, DockStyle style)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            // The old value is read before it is overwritten so the notification can carry both
            // values.
            DockStyle oldvalue = GetDock(obj);
            obj.Properties[_dockPanelDockProperty] = style;

            // The notification goes to the child's own parent, which need not be this instance. If
            // the child is not inside a DockPanel, the value is still stored and is read whenever
            // a DockPanel later lays the child out. Setting the same value again still triggers
            // the notification.
            if (obj.Parent is DockPanel)
            {
                ((DockPanel)obj.Parent).OnDockChanged(obj, style, oldvalue);
            }
        }

        // --------------------------------------------------------------
        /// <summary>
        /// Called when the dock value has changed.
        /// </summary>
        /// <param name="obj">The child object affected by the change.</param>
        /// <param name="newvalue">The new value of the property.</param>
        /// <param name="oldvalue">The old value of the property.</param>
        /// <seealso cref="GetDock" />
        protected virtual void OnDockChanged(
            GraphicObject obj, DockStyle newvalue, DockStyle oldvalue)
        {
            // The change event is raised even for collapsed children. DoLayout and
            // GetPreferredSizeCore skip collapsed children, so a dock change on one of them needs
            // no relayout.
            obj.OnGraphicChanged("DockPanel.Dock");
            if (obj.IsCollapsed)
            {
                return;
            }
            InvalidateLayout(true);
        }

        // --------------------------------------------------------------
        protected override void OnChildBoundsChanged(GraphicChangeEventArgs args)
        {
            GraphicObject obj = args.Source;

            // A docked child gets its bounds from DoLayout, so any bounds change re-runs the
            // layout. A free (None) child is never positioned by the layout and is only snapped
            // back to its preferred size.
            if (GetDock(obj) != DockStyle.None)
            {
                InvalidateLayout(true);
            }
            else
            {
                obj.ResizeToPreferredSize();
            }
        }

        // --------------------------------------------------------------
        protected internal override void OnChildZOrderChanged(GraphicObject child)
        {
            // Within each dock group, DoLayout places children in Objects order, earlier ones
            // nearer the panel edge. Reordering a docked child can therefore change the result and
            // needs a full relayout, while a free child only needs repainting.
            if (!child.IsCollapsed)
            {
                if (GetDock(child) != DockStyle.None)
                {
                    InvalidateLayout(true);
                }
                else
                {
                    child.Invalidate();
                }
            }
            // The base handler runs for every child, including collapsed ones.
            base.OnChildZOrderChanged(child);
        }
        #endregion
        #region Appearance
        public override bool HasPreferredWidth
        {
            get
            {
                // Without AutoSize, the panel's width is not derived from its content.
                if (!AutoSize)
                {
                    return false;
                }

                // result stays true until some Top, Bottom or Fill child stretches horizontally,
                // because such a child takes its width from the panel. immediateResult records a
                // Left or Right child, whose width adds to the panel's width.
                bool result = true;
                bool immediateResult = false;

                foreach (GraphicObject obj in Objects)
                {
                    if (obj.IsCollapsed)
                    {
                        continue;
                    }

                    DockStyle dock = GetDock(obj);
                    switch (dock)
                    {
                        case DockStyle.None:
                            continue;
                        case DockStyle.Left:
                        case DockStyle.Right:
                            immediateResult = true;
                            break;
                        // Any dock value other than None, Left and Right lands here. A child that
                        // is not stretched horizontally has a width of its own, so the answer is
                        // true at once.
                        default:
                        {
                            HorizontalAlignment halign = GetHorizontalAlignment(obj);
                            if (halign != HorizontalAlignment.Stretch)
                            {
                                return true;
                            }
                            result = false;
                            break;
                        }
                    }
                }
                // Example: a single Top child with Stretch alignment gives false, adding a Left
                // child turns it to true, and a panel with no visible docked child gives true.
                return immediateResult || result;
            }
        }

        /// <summary>
        /// Same rules as HasPreferredWidth with the axes swapped: Top and Bottom children settle
        /// the height, and other docked children count only when they are not vertically stretched.
        /// </summary>
        public override bool HasPreferredHeight
        {
            get
            {
                if (!AutoSize)
                {
                    return false;
                }

                bool result = true;
                bool immediateResult = false;

                foreach (GraphicObject obj in Objects)
                {
                    if (obj.IsCollapsed)
                    {
                        continue;
                    }

                    DockStyle dock = GetDock(obj);
                    switch (dock)
                    {
                        case DockStyle.None:
                            continue;
                        case DockStyle.Top:
                        case DockStyle.Bottom:
                            immediateResult = true;
                            break;
                        default:
                        {
                            VerticalAlignment valign = GetVerticalAlignment(obj);
                            if (valign != VerticalAlignment.Stretch)
                            {
                                return true;
                            }
                            result = false;
                            break;
                        }
                    }
                }
                return immediateResult || result;
            }
        }

        // --------------------------------------------------------------
        /// <summary>
        /// Gets the preferred size with a specified proposed size.
        /// </summary>
        /// <param name="proposedSize">The proposed size.</param>
        /// <returns>The preferred size.</returns>
        protected override Size2D GetPreferredSizeCore(Size2D proposedSize)
        {
            // Children are grouped the same way as in DoLayout. middleObjects holds Fill children,
            // outerObjects holds Left and Right children, and innerObjects holds Top and Bottom
            // children. Collapsed and free children do not affect the preferred size.
            List<GraphicObject> middleObjects = new List<GraphicObject>();
            List<GraphicObject> outerObjects = new List<GraphicObject>();
            List<GraphicObject> innerObjects = new List<GraphicObject>();

            // noHorizontal stays true until the first edge-docked child is met. horizontalDocking
            // then records whether that first child is Left or Right, which decides DoLayout's
            // placement order and so which formula below applies.
            bool noHorizontal = true;
            bool horizontalDocking = false;

            foreach (GraphicObject obj in Objects)
            {
                if (obj.IsCollapsed)
                {
                    continue;
                }

                DockStyle dock = GetDock(obj);

                if (dock == DockStyle.None)
                {
                    continue;
                }

                VerticalAlignment valign = GetVerticalAlignment(obj);
                HorizontalAlignment halign = GetHorizontalAlignment(obj);

                switch (dock)
                {
                    case DockStyle.Top:
                    case DockStyle.Bottom:
                        if (noHorizontal)
                        {
                            noHorizontal = false;
                            horizontalDocking = false;
                        }
                        innerObjects.Add(obj);
                        break;
                    case DockStyle.Left:
                    case DockStyle.Right:
                        if (noHorizontal)
                        {
                            noHorizontal = false;
                            horizontalDocking = true;
                        }
                        outerObjects.Add(obj);
                        break;
                    case DockStyle.Fill:
                        middleObjects.Add(obj);
                        break;
                }
            }

            // A zero in either dimension means it is free and must be computed from the children.
            // A non-zero value is the starting value, and the steps below only raise it through
            // Math.Max or additions.
            proposedSize = CheckProposedSize(proposedSize);
            float width = proposedSize.Width;
            float height = proposedSize.Height;

            // Only Fill children are docked here, and they all overlap in one area. So each free
            // dimension is the largest margin-inflated preferred size among the children that are
            // not stretched along it.
            if (noHorizontal)
            {
                if (proposedSize.Width == 0)
                {
                    if (proposedSize.Height == 0)
                    {
                        foreach (GraphicObject obj in middleObjects)
                        {
                            VerticalAlignment valign = GetVerticalAlignment(obj);
                            HorizontalAlignment halign = GetHorizontalAlignment(obj);

                            Margins margins = GetWholeMargins(obj);

                            Size2D preferredSize = obj.GetAutoSize();
                            preferredSize = margins.Inflate(preferredSize);
                            if (halign != HorizontalAlignment.Stretch)
                            {
                                width = Math.Max(width, preferredSize.Width);
                            }
                            if (valign != VerticalAlignment.Stretch)
                            {
                                height = Math.Max(height, preferredSize.Height);
                            }
                        }
                    }
                    else
                    {
                        // Fixed height, free width. A child that is not stretched horizontally but
                        // is stretched vertically is measured at the fixed height minus its
                        // margins (at least 0.1), so its width can follow that height.
                        foreach (GraphicObject obj in middleObjects)
                        {
                            HorizontalAlignment halign = GetHorizontalAlignment(obj);
                            if (halign != HorizontalAlignment.Stretch)
                            {
                                Margins margins = GetWholeMargins(obj);

                                VerticalAlignment valign = GetVerticalAlignment(obj);
                                Size2D proposedObjectSize = new Size2D(0, Math.Max(0.1f, proposedSize.Height - margins.Vertical));
                                Size2D preferredSize = (valign == VerticalAlignment.Stretch)
                                    ? obj.GetAutoSize(proposedObjectSize)
                                    : obj.GetAutoSize();
                                preferredSize = margins.Inflate(preferredSize);
                                width = Math.Max(width, preferredSize.Width);
                            }
                        }
                    }
                }
                else
                {
                    // Fixed width: the same approach with the axes swapped. Children that are not
                    // stretched vertically set the height, and those stretched horizontally are
                    // measured at the available width. The width stays the fixed value.
                    foreach (GraphicObject obj in middleObjects)
                    {
                        VerticalAlignment valign = GetVerticalAlignment(obj);
                        if (valign != VerticalAlignment.Stretch)
                        {
                            Margins margins = GetWholeMargins(obj);

                            HorizontalAlignment halign = GetHorizontalAlignment(obj);
                            Size2D proposedObjectSize = new Size2D(Math.Max(0.1f, proposedSize.Width - margins.Horizontal), 0);
                            Size2D preferredSize = (halign == HorizontalAlignment.Stretch)
                                ? obj.GetAutoSize(proposedObjectSize)
                                : obj.GetAutoSize();
                            preferredSize = margins.Inflate(preferredSize);
                            height = Math.Max(height, preferredSize.Height);
                        }
                    }
                }

                return CheckPreferredSize(new Size2D(width, height));
            }

            // The first edge child is Left or Right. The side columns span the full height, and
            // the Top, Bottom and Fill children share the width left between them.
            if (horizontalDocking)
            {
                if (proposedSize.Width == 0)
                {
                    if (proposedSize.Height == 0)
                    {
                        // Both dimensions are free. The side children's widths add up, and a side
                        // child that is not vertically stretched sets a minimum height.
                        foreach (GraphicObject obj in outerObjects)
                        {
                            Margins margins = GetWholeMargins(obj);

                            Size2D preferredSize = obj.GetAutoSize();
                            preferredSize = margins.Inflate(preferredSize);
                            width += preferredSize.Width;

                            VerticalAlignment valign = GetVerticalAlignment(obj);
                            if (valign != VerticalAlignment.Stretch)
                            {
                                height = Math.Max(height, preferredSize.Height);
                            }
                        }

                        // Top/Bottom and Fill children are measured together as the stack between
                        // the columns. Its width is the widest child that is not horizontally
                        // stretched, and its height is the sum of heights. Vertically stretched
                        // Fill children are skipped in that sum because they take whatever height
                        // is left.
                        innerObjects.AddRange(middleObjects);

                        float innerWidth = 0;
                        foreach (GraphicObject obj in innerObjects)
                        {
                            HorizontalAlignment halign = GetHorizontalAlignment(obj);
                            if (halign != HorizontalAlignment.Stretch)
                            {
                                Margins margins = GetWholeMargins(obj);
                                Size2D preferredSize = obj.GetAutoSize();
                                preferredSize = margins.Inflate(preferredSize);
                                innerWidth = Math.Max(innerWidth, preferredSize.Width);
                            }
                        }
                        width += innerWidth;

                        float innerHeight = 0;
                        foreach (GraphicObject obj in innerObjects)
                        {
                            VerticalAlignment valign = GetVerticalAlignment(obj);
                            DockStyle dock = GetDock(obj);
                            if (dock == DockStyle.Fill && valign == VerticalAlignment.Stretch)
                            {
                                continue;
                            }

                            Margins margins = GetWholeMargins(obj);

                            HorizontalAlignment halign = GetHorizontalAlignment(obj);
                            // Horizontally stretched children are measured at the stack width
                            // minus their margins, since that is the width they will receive.
                            Size2D proposedObjectSize = new Size2D(Math.Max(0.1f, innerWidth - margins.Horizontal), 0);
                            Size2D preferredSize = (halign == HorizontalAlignment.Stretch && innerWidth != 0)
                                ? obj.GetAutoSize(proposedObjectSize)
                                : obj.GetAutoSize();
                            preferredSize = margins.Inflate(preferredSize);
                            innerHeight += preferredSize.Height;
                        }

                        height = Math.Max(height, innerHeight);
                        // If no child gives any height, the current client height (at least 0.1)
                        // is used so that the second pass has a non-zero height.
                        if (height == 0)
                        {
                            height = Math.Max(0.1f, ClientRectangle.Height);
                        }
                        // The estimate is refined by a second call with the width free and this
                        // height fixed, which lands in the fixed-height branch below. Example with
                        // zero margins: a Left child 30×50, not vertically stretched, and a Top
                        // child 40×20, not horizontally stretched. They give width 30+40=70 and
                        // height max(50,20)=50, then a call with (0, 50).
                        return GetPreferredSizeCore(new Size2D(0, height));
                    }
                    else
                    {
                        // Fixed height. Each side child is measured, stretched ones at the full
                        // height minus their margins, and their widths are summed.
                        foreach (GraphicObject obj in outerObjects)
                        {
                            VerticalAlignment valign = GetVerticalAlignment(obj);
                            Margins margins = GetWholeMargins(obj);

                            Size2D proposedObjectSize = new Size2D(0, Math.Max(0.1f, proposedSize.Height - margins.Vertical));
                            Size2D preferredSize = (valign == VerticalAlignment.Stretch)
                                ? obj.GetAutoSize(proposedObjectSize)
                                : obj.GetAutoSize();
                            preferredSize = margins.Inflate(preferredSize);
                            width += preferredSize.Width;
                        }

                        float innerWidth = 0;
                        float innerHeight = 0;

                        // Top/Bottom children are measured at their own preferred size. Their
                        // heights are summed to find what they take from the fixed height, and
                        // their widest non-stretched width seeds the stack width.
                        foreach (GraphicObject obj in innerObjects)
                        {
                            Size2D preferredSize = obj.GetAutoSize();
                            Margins margins = GetWholeMargins(obj);
                            preferredSize = margins.Inflate(preferredSize);

                            innerHeight += preferredSize.Height;

                            HorizontalAlignment halign = GetHorizontalAlignment(obj);
                            if (halign != HorizontalAlignment.Stretch)
                            {
                                innerWidth = Math.Max(innerWidth, preferredSize.Width);
                            }
                        }

                        // innerHeight becomes the height left for Fill children, at least 0.1.
                        // Example: a fixed height of 100 with Top and Bottom children 20 and 30
                        // tall leaves 50.
                        innerHeight = Math.Max(0.1f, proposedSize.Height - innerHeight);

                        // Only Fill children that are not horizontally stretched can widen the
                        // stack. Vertically stretched ones are measured at the leftover height
                        // minus their margins.
                        foreach (GraphicObject obj in middleObjects)
                        {
                            HorizontalAlignment halign = GetHorizontalAlignment(obj);
                            if (halign != HorizontalAlignment.Stretch)
                            {
                                Margins margins = GetWholeMargins(obj);
                                Size2D proposedObjectSize = new Size2D(0, Math.Max(0.1f, innerHeight - margins.Vertical));
                                VerticalAlignment valign = GetVerticalAlignment(obj);
                                Size2D preferredSize = (valign == VerticalAlignment.Stretch)
                                    ? obj.GetAutoSize(proposedObjectSize)
                                    : obj.GetAutoSize();
                                preferredSize = margins.Inflate(preferredSize);
                                innerWidth = Math.Max(innerWidth, preferredSize.Width);
                            }
                        }
                        // The width is the side columns plus the stack, and the height keeps its
                        // fixed value.
                        width += innerWidth;
                    }
                }
                else
                {
                    // Fixed width. The side children's widths are summed, and side children that
                    // are not vertically stretched raise the minimum height.
                    float outerWidth = 0;
                    foreach (GraphicObject obj in outerObjects)
                    {
                        Size2D preferredSize = obj.GetAutoSize();
                        Margins margins = GetWholeMargins(obj);
                        preferredSize = margins.Inflate(preferredSize);

                        outerWidth += preferredSize.Width;

                        VerticalAlignment valign = GetVerticalAlignment(obj);
                        if (valign != VerticalAlignment.Stretch)
                        {
                            height = Math.Max(height, preferredSize.Height);
                        }
                    }

                    // Width left for the Top/Bottom/Fill stack, at least 0.1. Example: a fixed
                    // width of 200 with side columns 30 and 50 wide leaves 120, and horizontally
                    // stretched children are measured at that width.
                    float innerWidth = Math.Max(0.1f, proposedSize.Width - outerWidth);

                    innerObjects.AddRange(middleObjects);
                    float innerHeight = 0;
                    foreach (GraphicObject obj in innerObjects)
                    {
                        VerticalAlignment valign = GetVerticalAlignment(obj);
                        DockStyle dock = GetDock(obj);
                        if (dock == DockStyle.Fill && valign == VerticalAlignment.Stretch)
                        {
                            continue;
                        }

                        Margins margins = GetWholeMargins(obj);

                        HorizontalAlignment halign = GetHorizontalAlignment(obj);
                        Size2D proposedObjectSize = new Size2D(Math.Max(0.1f, innerWidth - margins.Horizontal), 0);
                        Size2D preferredSize = (halign == HorizontalAlignment.Stretch && innerWidth != 0)
                            ? obj.GetAutoSize(proposedObjectSize)
                            : obj.GetAutoSize();
                        preferredSize = margins.Inflate(preferredSize);
                        innerHeight += preferredSize.Height;
                    }

                    // The height is the largest of the fixed height, the non-stretched side
                    // heights and the stacked height. The width stays fixed.
                    height = Math.Max(height, innerHeight);
                }

                return CheckPreferredSize(new Size2D(width, height));
            }

            // Otherwise the first edge child is Top or Bottom. Those rows span the full width, and
            // Left, Right and Fill children share the band between them, so the formulas mirror
            // the Left/Right case with the axes swapped.
            if (proposedSize.Height == 0)
            {
                if (proposedSize.Width == 0)
                {
                    // Both dimensions are free. The row heights add up, and rows that are not
                    // horizontally stretched set a minimum width.
                    foreach (GraphicObject obj in innerObjects)
                    {
                        Margins margins = GetWholeMargins(obj);

                        Size2D preferredSize = obj.GetAutoSize();
                        preferredSize = margins.Inflate(preferredSize);
                        height += preferredSize.Height;

                        HorizontalAlignment halign = GetHorizontalAlignment(obj);
                        if (halign != HorizontalAlignment.Stretch)
                        {
                            width = Math.Max(width, preferredSize.Width);
                        }
                    }

                    // Left/Right and Fill children form the band between the rows. Its height is
                    // the tallest child that is not vertically stretched. Its width is the sum of
                    // widths, skipping horizontally stretched Fill children because they take the
                    // leftover width.
                    outerObjects.AddRange(middleObjects);

                    float innerHeight = 0;
                    foreach (GraphicObject obj in outerObjects)
                    {
                        VerticalAlignment valign = GetVerticalAlignment(obj);
                        if (valign != VerticalAlignment.Stretch)
                        {
                            Margins margins = GetWholeMargins(obj);
                            Size2D preferredSize = obj.GetAutoSize();
                            preferredSize = margins.Inflate(preferredSize);
                            innerHeight = Math.Max(innerHeight, preferredSize.Height);
                        }
                    }
                    height += innerHeight;

                    float innerWidth = 0;
                    foreach (GraphicObject obj in outerObjects)
                    {
                        HorizontalAlignment halign = GetHorizontalAlignment(obj);
                        DockStyle dock = GetDock(obj);
                        if (dock == DockStyle.Fill && halign == HorizontalAlignment.Stretch)
                        {
                            continue;
                        }
                        Margins margins = GetWholeMargins(obj);

                        VerticalAlignment valign = GetVerticalAlignment(obj);
                        Size2D proposedObjectSize = new Size2D(0, Math.Max(0.1f, innerHeight - margins.Vertical));
                        // Vertically stretched children are measured at the band height minus
                        // their margins, provided a band height was found.
                        Size2D preferredSize = (valign == VerticalAlignment.Stretch && innerHeight != 0)
                            ? obj.GetAutoSize(proposedObjectSize)
                            : obj.GetAutoSize();
                        preferredSize = margins.Inflate(preferredSize);
                        innerWidth += preferredSize.Width;
                    }

                    width = Math.Max(width, innerWidth);
                    // If no child gives a width, the current client width (at least 0.1) is used
                    // so that the second pass has a non-zero width.
                    if (width == 0)
                    {
                        width = Math.Max(0.1f, ClientRectangle.Width);
                    }

                    // Second pass with this width fixed and the height free, which is handled by
                    // the branch just below.
                    return GetPreferredSizeCore(new Size2D(width, 0));
                }
                else
                {
                    // Fixed width, free height. Each row is measured, stretched ones at the full
                    // width minus their margins, and the row heights are summed.
                    foreach (GraphicObject obj in innerObjects)
                    {
                        HorizontalAlignment halign = GetHorizontalAlignment(obj);
                        Margins margins = GetWholeMargins(obj);

                        Size2D proposedObjectSize = new Size2D(Math.Max(0.1f, proposedSize.Width - margins.Horizontal), 0);
                        Size2D preferredSize = (halign == HorizontalAlignment.Stretch)
                            ? obj.GetAutoSize(proposedObjectSize)
                            : obj.GetAutoSize();
                        preferredSize = margins.Inflate(preferredSize);
                        height += preferredSize.Height;
                    }

                    float outerWidth = 0;
                    float outerHeight = 0;

                    // Side children are measured at their own preferred size. Their widths are
                    // summed, and the tallest one that is not vertically stretched gives the band
                    // height so far.
                    foreach (GraphicObject obj in outerObjects)
                    {
                        Size2D preferredSize = obj.GetAutoSize();
                        Margins margins = GetWholeMargins(obj);
                        preferredSize = margins.Inflate(preferredSize);

                        outerWidth += preferredSize.Width;

                        VerticalAlignment valign = GetVerticalAlignment(obj);
                        if (valign != VerticalAlignment.Stretch)
                        {
                            outerHeight = Math.Max(outerHeight, preferredSize.Height);
                        }
                    }
                    // outerWidth is reused for the width left between the side columns, at least
                    // 0.1. Fill children that are not vertically stretched are measured against it
                    // when they stretch horizontally, and may raise the band height.
                    outerWidth = Math.Max(0.1f, proposedSize.Width - outerWidth);

                    foreach (GraphicObject obj in middleObjects)
                    {
                        VerticalAlignment valign = GetVerticalAlignment(obj);
                        if (valign != VerticalAlignment.Stretch)
                        {
                            Margins margins = GetWholeMargins(obj);
                            Size2D proposedObjectSize = new Size2D(Math.Max(0.1f, outerWidth - margins.Horizontal), 0);
                            HorizontalAlignment halign = GetHorizontalAlignment(obj);
                            Size2D preferredSize = (halign == HorizontalAlignment.Stretch)
                                ? obj.GetAutoSize(proposedObjectSize)
                                : obj.GetAutoSize();
                            preferredSize = margins.Inflate(preferredSize);
                            outerHeight = Math.Max(outerHeight, preferredSize.Height);
                        }
                    }
                    // The band height is added to the row heights, and the width stays fixed.
                    height += outerHeight;
                }
            }
            else
            {
                // Fixed height. Rows are measured at their preferred size and their heights summed
                // into outerHeight, and rows that are not horizontally stretched may raise the
                // width.
                float outerHeight = 0;
                foreach (GraphicObject obj in innerObjects)
                {
                    Size2D preferredSize = obj.GetAutoSize();
                    Margins margins = GetWholeMargins(obj);
                    preferredSize = margins.Inflate(preferredSize);
                    outerHeight += preferredSize.Height;

                    HorizontalAlignment halign = GetHorizontalAlignment(obj);
                    if (halign != HorizontalAlignment.Stretch)
                    {
                        width = Math.Max(width, preferredSize.Width);
                    }
                }
                // outerWidth here holds the height left for the band between the rows, at least
                // 0.1. Example: a fixed height of 120 with rows 20 and 40 tall leaves 60.
                float outerWidth = Math.Max(0.1f, proposedSize.Height - outerHeight);

                outerObjects.AddRange(middleObjects);

                float innerWidth = 0;
                // The band width is the sum of side and Fill widths, skipping horizontally
                // stretched Fill children. Vertically stretched children are measured at the band
                // height minus their margins.
                foreach (GraphicObject obj in outerObjects)
                {
                    HorizontalAlignment halign = GetHorizontalAlignment(obj);
                    DockStyle dock = GetDock(obj);
                    if (dock == DockStyle.Fill && halign == HorizontalAlignment.Stretch)
                    {
                        continue;
                    }

                    Margins margins = GetWholeMargins(obj);

                    VerticalAlignment valign = GetVerticalAlignment(obj);
                    Size2D proposedObjectSize = new Size2D(0, Math.Max(0.1f, outerWidth - margins.Vertical));
                    Size2D preferredSize = (valign == VerticalAlignment.Stretch && outerWidth != 0)
                        ? obj.GetAutoSize(proposedObjectSize)
                        : obj.GetAutoSize();
                    preferredSize = margins.Inflate(preferredSize);
                    innerWidth += preferredSize.Width;
                }

                // The width is the largest of the starting width, the widest non-stretched row and
                // the band width. The height keeps its fixed value.
                width = Math.Max(width, innerWidth);
            }

            return CheckPreferredSize(new Size2D(width, height));
        }
        #endregion
        #region Behavior
        /// <summary>
        /// Gets whether the specified child can be resized.
        /// </summary>
        /// <param name="obj">The child to test.</param>
        /// <param name="orientation">The orientation for the resize operation.</param>
        /// <returns>
        /// A value of <b>true</b> if <paramref name="obj" /> can be resized;
        /// <b>false</b>, otherwise.
        /// </returns>
        public override bool CanResizeChild(GraphicObject obj, Orientation orientation)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            // The base panel's refusal comes first, and the rules below can only narrow it
            // further.
            if (!base.CanResizeChild(obj, orientation))
            {
                return false;
            }

            DockStyle dock = GetDock(obj);

            // A docked child whose transform fails GeometryUtil.IsNotARotation cannot be resized
            // in either orientation. Free children skip this test.
            bool transformOk = (ILOG.Diagrammer.Util.GeometryUtil.IsNotARotation(obj.Transform));
            if (dock != DockStyle.None && !transformOk)
            {
                return false;
            }

            // A dimension can be resized by hand only when the layout does not impose it and the
            // child has no preferred size along it. For example, a Left child resizes horizontally
            // when it has no preferred width, but vertically only when it is also not vertically
            // stretched, because a stretched child's height is forced to the column.
            switch (dock)
            {
                case DockStyle.None:
                    return orientation == Orientation.Vertical
                        ? !obj.HasPreferredHeight
                        : !obj.HasPreferredWidth;
                case DockStyle.Fill:
                    return orientation == Orientation.Horizontal
                        ? (GetHorizontalAlignment(obj) != HorizontalAlignment.Stretch) && !obj.HasPreferredWidth
                        : (GetVerticalAlignment(obj) != VerticalAlignment.Stretch) && !obj.HasPreferredHeight;
                case DockStyle.Left:
                case DockStyle.Right:
                    return orientation == Orientation.Horizontal
                        ? !obj.HasPreferredWidth
                        : (GetVerticalAlignment(obj) != VerticalAlignment.Stretch) && !obj.HasPreferredHeight;
                case DockStyle.Top:
                case DockStyle.Bottom:
                    return orientation == Orientation.Horizontal
                        ? (GetHorizontalAlignment(obj) != HorizontalAlignment.Stretch) && !obj.HasPreferredWidth
                        : !obj.HasPreferredHeight;
                // Any other dock value is treated as not resizable.
                default:
                    return false;
            }
        }

        // --------------------------------------------------------------
        /// <summary>
        /// Gets whether the specified child can be moved.
        /// </summary>
        /// <param name="obj">The child to test.</param>
        /// <returns>
        /// A value of <b>true</b> if <paramref name="obj" /> can be moved;
        /// <b>false</b>, otherwise.
        /// </returns>
        public override bool CanMoveChild(GraphicObject obj)
        {
            if (!base.CanMoveChild(obj))
            {
                return false;
            }
            // Docked children are positioned by DoLayout, so only free children can be moved.
            return GetDock(obj) == DockStyle.None;
        }

        // --------------------------------------------------------------
        /// <summary>
        /// Gets whether the specified child can be rotated.
        /// </summary>
        /// <param name="obj">The child to test.</param>
        /// <returns>
        /// A value of <b>true</b> if <paramref name="obj" /> can be rotated;
        /// <b>false</b>, otherwise.
        /// </returns>
        public override bool CanRotateChild(GraphicObject obj)
        {
            if (!base.CanRotateChild(obj))
            {
                return false;
            }

            // Free children rotate whenever the base allows it. Left and Right children rotate
            // only when not vertically stretched, since stretching forces their height to the full
            // column.
            DockStyle dock = GetDock(obj);
            if (dock == DockStyle.None)
            {
                return true;
            }
            else if (dock == DockStyle.Left || dock == DockStyle.Right)
            {
                return GetVerticalAlignment(obj) != VerticalAlignment.Stretch;
            }
            else if (dock == DockStyle.Top || dock == DockStyle.Bottom)
            {
                // Rotation is refused for stretched top and bottom children because their width
                // is forced to the band width.
                return GetHorizontalAlignment(obj) != HorizontalAlignment.Stretch;
            }

            // Fill children, and any other dock value, are never rotatable here.
            return false;
        }
        #endregion
        #region Layout
        // --------------------------------------------------------------
        /// <summary>
        /// Called when the horizontal alignment has changed.
        /// </summary>
        /// <param name="obj">The child object.</param>
        /// <param name="newvalue">The new value of the property.</param>
        /// <param name="oldvalue">The old value of the property.</param>
        protected override void OnHorizontalAlignmentChanged(
            GraphicObject obj, HorizontalAlignment newvalue, HorizontalAlignment oldvalue)
        {
            // The base handler runs before the relayout decision. A free child's alignment has no
            // effect on this layout, which only resizes such children to their preferred size, so
            // only visible docked children trigger InvalidateLayout.
            base.OnHorizontalAlignmentChanged(obj, newvalue, oldvalue);

            if (obj.IsCollapsed)
            {
                return;
            }

            DockStyle dock = GetDock(obj);

            if (dock != DockStyle.None)
            {
                InvalidateLayout(true);
            }
        }

        // --------------------------------------------------------------
        /// <summary>
        /// Called when the vertical alignment has changed.
        /// </summary>
        /// <param name="obj">The child object.</param>
        /// <param name="newvalue">The new value of the property.</param>
        /// <param name="oldvalue">The old value of the property.</param>
        protected override void OnVerticalAlignmentChanged(
            GraphicObject obj, VerticalAlignment newvalue, VerticalAlignment oldvalue)
        {
            // The same pattern as the horizontal alignment handler, for the vertical axis.
            base.OnVerticalAlignmentChanged(obj, newvalue, oldvalue);

            if (obj.IsCollapsed)
            {
                return;
            }

            DockStyle dock = GetDock(obj);

            if (dock != DockStyle.None)
            {
                InvalidateLayout(true);
            }
        }

        // --------------------------------------------------------------
        /// <summary>
        /// Called when the margins have changed.
        /// </summary>
        /// <param name="obj">The child object.</param>
        /// <param name="newvalue">The new value of the property.</param>
        /// <param name="oldvalue">The old value of the property.</param>
        protected override void OnMarginsChanged(
            GraphicObject obj, Margins newvalue, Margins oldvalue)
        {
            // A docked child's margins enlarge its slot through GetWholeMargins, so only visible
            // docked children need a relayout.
            base.OnMarginsChanged(obj, newvalue, oldvalue);

            if (obj.IsCollapsed)
            {
                return;
            }

            if (GetDock(obj) != DockStyle.None)
            {
                InvalidateLayout(true);
            }
        }

        // --------------------------------------------------------------
        /// <summary>
        /// Performs the layout of the children.
        /// </summary>
        /// <param name="bbox">The display area for the children.</param>
        protected override void DoLayout(Rectangle2D bbox)
        {
            // Same grouping as GetPreferredSizeCore, but here noHorizontal starts false and turns
            // true at the first Left, Right, Top or Bottom child, meaning an edge child exists.
            List<GraphicObject> outerObjects = new List<GraphicObject>();
            List<GraphicObject> innerObjects = new List<GraphicObject>();

            bool noHorizontal = false;
            bool horizontalDocking = true;
            List<GraphicObject> middleObjects = new List<GraphicObject>();

            foreach (GraphicObject obj in Objects)
            {
                if (obj.IsCollapsed)
                {
                    continue;
                }

                DockStyle dock = GetDock(obj);
                if (dock == DockStyle.None)
                {
                    // Free children are never positioned by this layout. They are only resized to
                    // their preferred size and keep their location.
                    obj.ResizeToPreferredSize();
                    continue;
                }
                if (dock == DockStyle.Fill)
                {
                    middleObjects.Add(obj);
                    continue;
                }

                if (!noHorizontal)
                {
                    noHorizontal = true;
                    // Only the first edge child decides the placement order of the two edge
                    // groups.
                    horizontalDocking = dock == DockStyle.Left || dock == DockStyle.Right;
                }
                if (dock == DockStyle.Left || dock == DockStyle.Right)
                {
                    outerObjects.Add(obj);
                }
                else
                {
                    innerObjects.Add(obj);
                }
            }

            Rectangle2D remaining = bbox;
            if (noHorizontal)
            {
                // With side columns first, they span the full height and the Top/Bottom rows fit
                // between them. Otherwise the rows span the full width and the columns fit between
                // them. Each call returns the rectangle left over for the next.
                if (horizontalDocking)
                {
                    remaining = PlaceHorizontalObjects(outerObjects, remaining);
                    remaining = PlaceVerticalObjects(innerObjects, remaining);
                }
                else
                {
                    remaining = PlaceVerticalObjects(innerObjects, remaining);
                    remaining = PlaceHorizontalObjects(outerObjects, remaining);
                }
            }
            // Every Fill child gets the same final remaining rectangle, which is the whole bbox
            // when there is no edge child, so several Fill children overlap.
            PlaceFillObjects(middleObjects, remaining);
        }

        // --------------------------------------------------------------
        private void PlaceFillObjects(
            ICollection<GraphicObject> objects, Rectangle2D bbox)
        {
            foreach (GraphicObject obj in objects)
            {
                VerticalAlignment valign = GetVerticalAlignment(obj);
                HorizontalAlignment halign = GetHorizontalAlignment(obj);
                Margins margins = GetWholeMargins(obj);

                // When both alignments stretch, the whole area is used. PlaceObject keeps the slot
                // dimensions for Stretch, so the inflated size is not applied in that case.
                Size2D size = Size2D.Empty;
                if (valign == VerticalAlignment.Stretch
                    && halign == HorizontalAlignment.Stretch)
                {
                    size = bbox.Size;
                }
                else if (valign == VerticalAlignment.Stretch)
                {
                    // Stretched vertically only: the child is measured at the area height minus
                    // its margins (never negative), and its width comes from that measurement.
                    Size2D obasize = new Size2D(0, bbox.Height);
                    obasize.Height = Math.Max(0, obasize.Height - margins.Vertical);
                    size = obj.GetAutoSize(obasize);
                }
                else if (halign == HorizontalAlignment.Stretch)
                {
                    // Stretched horizontally only: the mirror case, measuring the child at the
                    // area width minus its margins to get its height.
                    Size2D obasize = new Size2D(bbox.Width, 0);
                    obasize.Width = Math.Max(0, obasize.Width - margins.Horizontal);
                    size = obj.GetAutoSize(obasize);
                }
                else
                {
                    size = obj.GetAutoSize();
                }
                // Margins are added back so that PlaceObject aligns the margin-inclusive box
                // inside the area.
                size = margins.Inflate(size);
                // Both orientation flags are passed so that both the vertical and the horizontal
                // alignment are applied within bbox.
                PlaceObject(obj, bbox, size, Orientation.Horizontal | Orientation.Vertical);
            }
        }

        // --------------------------------------------------------------
        private Rectangle2D PlaceHorizontalObjects(
            ICollection<GraphicObject> objects, Rectangle2D bbox)
        {
            // Tracks the free horizontal span. Each Left child is placed against the running left
            // edge and each other child against the running right edge, in list order, so earlier
            // children sit nearer the panel's sides.
            float bboxLeft = bbox.X;
            float bboxRight = bbox.Right;
            float bboxTop = bbox.Y;
            float bboxBottom = bbox.Bottom;

            foreach (GraphicObject obj in objects)
            {
                if (obj.IsCollapsed)
                {
                    continue;
                }

                Margins margins = GetWholeMargins(obj);
                DockStyle dock = GetDock(obj);
                Size2D size = Size2D.Empty;

                VerticalAlignment valign = GetVerticalAlignment(obj);
                // A child that is not stretched vertically keeps its preferred height and is
                // aligned in its slot later. A stretched child is measured at the column height
                // minus its margins (at least 0.1) to get its width, then its height is forced to
                // the full column.
                if (valign != VerticalAlignment.Stretch)
                {
                    size = obj.GetAutoSize();
                    size = margins.Inflate(size);
                }
                else
                {
                    Size2D proposedObjectSize = new Size2D(0, Math.Max(0.1f, bbox.Height - margins.Vertical));
                    size = obj.GetAutoSize(proposedObjectSize);
                    size = margins.Inflate(size);
                    size.Height = bbox.Height;
                }

                Rectangle2D objBBox;
                // Every slot spans the full height of bbox; only its width comes from the child.
                if (dock == DockStyle.Left)
                {
                    objBBox = new Rectangle2D(bboxLeft, bbox.Y, size.Width, bbox.Height);
                    bboxLeft += size.Width;
                }
                else
                {
                    objBBox = new Rectangle2D(bboxRight - size.Width, bbox.Y, size.Width, bbox.Height);
                    bboxRight -= size.Width;
                }
                // Orientation.Horizontal makes PlaceObject apply only the vertical alignment
                // inside the slot, since the slot width already equals the child's width.
                PlaceObject(obj, objBBox, size, Orientation.Horizontal);
            }
            // The leftover area lies between the two running edges, with top and bottom unchanged,
            // and its width is clamped at 0. Example: bbox X=0, width 100, with a Left child 30
            // wide and a Right child 20 wide leaves X=30, width 50. Columns 70 and 50 wide would
            // leave X=70, width 0.
            return new Rectangle2D(bboxLeft, bboxTop,
                Math.Max(0, bboxRight - bboxLeft), Math.Max(0, bboxBottom - bboxTop));
        }

        // --------------------------------------------------------------
        private Rectangle2D PlaceVerticalObjects(
            ICollection<GraphicObject> objects, Rectangle2D bbox)
        {
            // Mirror of PlaceHorizontalObjects. Top children stack down from the running top edge,
            // other children stack up from the running bottom edge, and each slot spans the full
            // bbox width.
            float bboxLeft = bbox.X;
            float bboxRight = bbox.Right;
            float bboxTop = bbox.Y;
            float bboxBottom = bbox.Bottom;

            foreach (GraphicObject obj in objects)
            {
                if (obj.IsCollapsed)
                {
                    continue;
                }

                Margins margins = GetWholeMargins(obj);
                DockStyle dock = GetDock(obj);
                Size2D size = Size2D.Empty;

                HorizontalAlignment halign = GetHorizontalAlignment(obj);
                // A child that is not horizontally stretched keeps its preferred width and is
                // aligned later. A stretched child is measured at the bbox width minus its margins
                // (at least 0.1) to get its height, then widened to the full bbox width.
                if (halign != HorizontalAlignment.Stretch)
                {
                    size = obj.GetAutoSize();
                    size = margins.Inflate(size);
                }
                else
                {
                    Size2D proposedObjectSize = new Size2D(Math.Max(0.1f, bbox.Width - margins.Horizontal), 0);
                    size = obj.GetAutoSize(proposedObjectSize);
                    size = margins.Inflate(size);
                    size.Width = bbox.Width;
                }

                Rectangle2D objBBox;
                if (dock == DockStyle.Top)
                {
                    objBBox = new Rectangle2D(bbox.X, bboxTop, bbox.Width, size.Height);
                    bboxTop += size.Height;
                }
                else
                {
                    objBBox = new Rectangle2D(bbox.X, bboxBottom - size.Height, bbox.Width, size.Height);
                    bboxBottom -= size.Height;
                }
                // Orientation.Vertical makes PlaceObject apply only the horizontal alignment
                // inside the row slot.
                PlaceObject(obj, objBBox, size, Orientation.Vertical);
            }
            // The remaining area lies between the two running edges, with left and right
            // unchanged, and its height is clamped at 0 when the rows overflow.
            return new Rectangle2D(bboxLeft, bboxTop,
                Math.Max(0, bboxRight - bboxLeft), Math.Max(0, bboxBottom - bboxTop));
        }

        // --------------------------------------------------------------
        private void PlaceObject(
            GraphicObject obj, Rectangle2D rect, Size2D size,
            Orientation orientation)
        {
            // Starts from the whole slot. Stretch alignments, and any value not listed below,
            // leave that dimension equal to the slot.
            Rectangle2D bbox = rect;

            // The Horizontal flag applies the vertical alignment. Example: a slot at Y=10 with
            // height 100 and a child 40 tall aligned Center gives Y=10+(100-40)/2=40 and height
            // 40.
            if ((orientation & Orientation.Horizontal) != 0)
            {
                VerticalAlignment valign = GetVerticalAlignment(obj);
                switch (valign)
                {
                    case VerticalAlignment.Top:
                        bbox.Height = size.Height;
                        bbox.Y = rect.Y;
                        break;
                    case VerticalAlignment.Center:
                        bbox.Height = size.Height;
                        bbox.Y = rect.Y + (rect.Height - size.Height) / 2;
                        break;
                    case VerticalAlignment.Bottom:
                        bbox.Height = size.Height;
                        bbox.Y = rect.Bottom - size.Height;
                        break;
                }
            }
            // The Vertical flag applies the horizontal alignment. Example: a slot at X=0 with
            // width 80 and a child 30 wide aligned Right gives X=50 and width 30.
            if ((orientation & Orientation.Vertical) != 0)
            {
                HorizontalAlignment halign = GetHorizontalAlignment(obj);
                switch (halign)
                {
                    case HorizontalAlignment.Left:
                        bbox.Width = size.Width;
                        bbox.X = rect.X;
                        break;
                    case HorizontalAlignment.Center:
                        bbox.Width = size.Width;
                        bbox.X = rect.X + (rect.Width - size.Width) / 2;
                        break;
                    case HorizontalAlignment.Right:
                        bbox.Width = size.Width;
                        bbox.X = rect.Right - size.Width;
                        break;
                }
            }
            // The resulting box still includes the margins the callers added, and it is passed as
            // is to SetChildBounds.
            SetChildBounds(obj, bbox);
        }
        #endregion
    }
}
