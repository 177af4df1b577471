/*
 * Bit masks saying what changed on a graphic object; the named changes are unions of these masks.
 * There is no Flags attribute, but values are combined and tested bitwise.
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum GraphicChange
    {
        /// <summary>
        /// Single-bit masks; test a change with (change &amp; mask) != 0 rather than equality,
        /// since the named changes carry several bits.
        /// </summary>
        AppearanceMask=0x01,
        StyledBoundsMask=0x02,
        BoundsMask=0x04,
        GeometryBoundsMask=0x08,
        GeometryMask=0x10,
        TransformMask=0x20,
        VisibilityMask=0x40,
        ZOrderMask=0x80,
        HierarchyMask=0x100,
        PropertyMask=0x200,
        BeginUpdateMask=0x400,
        EndUpdateMask=0x800,
        UpdateMask=0x1000,

        None         = 0,
        Appearance   = AppearanceMask,
        StyledBounds = AppearanceMask | StyledBoundsMask,
        Bounds       = AppearanceMask | StyledBoundsMask | BoundsMask,
        /// <summary>
        /// GeometryBounds is 0x1F, all five low masks; ChangeSize, ChangeBounds and Location are
        /// aliases of it.
        /// </summary>
        GeometryBounds = AppearanceMask | StyledBoundsMask | BoundsMask | GeometryBoundsMask | GeometryMask,
        Geometry       = AppearanceMask | GeometryMask,
        /// <summary>
        /// Transform is 0x27: the bounds bits plus TransformMask, without the geometry bits.
        /// </summary>
        Transform      = AppearanceMask | StyledBoundsMask | BoundsMask | TransformMask,

        Property       = PropertyMask,
        /// <summary>
        /// BeginUpdate is 0x41F and EndUpdate 0x81F: GeometryBounds plus the update phase bit.
        /// </summary>
        BeginUpdate    = AppearanceMask | StyledBoundsMask | BoundsMask | GeometryBoundsMask | GeometryMask | BeginUpdateMask,
        EndUpdate      = AppearanceMask | StyledBoundsMask | BoundsMask | GeometryBoundsMask | GeometryMask | EndUpdateMask,
        // Enabled/active state changed.
        ActivityMask   = 0x2000,
        // Only the object's own appearance (not its children) changed.
        SelfAppearance = 0x4000,
        // The layout of a panel's children must be computed again.
        LayoutMask     = 0x8000,
        /// <summary>
        /// 0x0F, which is GeometryBounds without GeometryMask.
        /// </summary>
        AppearanceSizeBoundsMask = AppearanceMask | StyledBoundsMask | BoundsMask | GeometryBoundsMask,
        ChangeVisuals  = Appearance,
        ChangeSize     = GeometryBounds,
        ChangeBounds   = GeometryBounds,
        IsVisible      = VisibilityMask,
        Location       = GeometryBounds,
        Shape          = Geometry,
        Styles         = StyledBounds,
        Visual         = Appearance,
        Zorder         = ZOrderMask,
        /// <summary>
        /// LayoutBounds is 0x8007, StyleRealign 0x8001 and StyledBoundsRealign 0x8003.
        /// </summary>
        LayoutBounds   = Bounds | LayoutMask,
        StyleRealign   = Appearance | LayoutMask,
        StyledBoundsRealign = StyledBounds | LayoutMask
    }
}
