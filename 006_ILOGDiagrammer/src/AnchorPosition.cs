using System;

namespace ILOG.Diagrammer
{
    /// <summary>Specifies the position of an anchor point in relation to a shape.
    /// </summary>
    [Serializable]
    public enum AnchorPosition
    {
        /// <summary>The anchor point is located at the top left corner of the shape.</summary>
        TopLeft = (int)AnchorPositionMasks.TopMask + (int)AnchorPositionMasks.LeftMask,
        /// <summary>The anchor point is located at the top center of the shape.</summary>
        Top = (int)AnchorPositionMasks.TopMask + (int)AnchorPositionMasks.HorizontalCenterMask,
        /// <summary>The anchor point is located at the top right corner of the shape.</summary>
        TopRight = (int)AnchorPositionMasks.TopMask + (int)AnchorPositionMasks.RightMask,
        /// <summary>The anchor point is located at the center left of the shape.</summary>
        Left = (int)AnchorPositionMasks.VerticalCenterMask + (int)AnchorPositionMasks.LeftMask,
        /// <summary>The anchor point is located at the center of the shape.</summary>
        Center = (int)AnchorPositionMasks.VerticalCenterMask + (int)AnchorPositionMasks.HorizontalCenterMask,
        /// <summary>The anchor point is located at the center right of the shape.</summary>
        Right = (int)AnchorPositionMasks.VerticalCenterMask + (int)AnchorPositionMasks.RightMask,
        /// <summary>The anchor point is located at the bottom left corner of the shape.</summary>
        BottomLeft = (int)AnchorPositionMasks.BottomMask + (int)AnchorPositionMasks.LeftMask,
        /// <summary>The anchor point is located at the bottom center of the shape.</summary>
        Bottom = (int)AnchorPositionMasks.BottomMask + (int)AnchorPositionMasks.HorizontalCenterMask,
        /// <summary>The anchor point is located at the bottom right corner of the shape.</summary>
        BottomRight = (int)AnchorPositionMasks.BottomMask + (int)AnchorPositionMasks.RightMask,
        /// <summary>The anchor point is automatically placed. This means that for segment shape:
        /// if the anchor point is the only one of the two segment origins to be at this position, 
        /// the shape is placed by automatic layout to make this anchor point "cover" the other one; 
        /// if it is not the only one of the two segment origins to be at this position, 
        /// no coverage is done.
        /// </summary> 
        Automatic = (int)AnchorPositionMasks.Automatic,
        HorizontalCenter = (int)AnchorPositionMasks.HorizontalCenterMask,
        VerticalCenter = (int)AnchorPositionMasks.VerticalCenterMask
    }
}
