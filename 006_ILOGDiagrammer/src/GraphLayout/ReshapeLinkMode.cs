namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    /// <summary>
    /// Marked Flags, but Clip (0x03) equals Move | Fix, so treat the values as distinct modes and
    /// compare them for equality.
    /// </summary>
    [Serializable, Flags]
    public enum ReshapeLinkMode
    {
        Ignore=0,
        Move=0x01,
        Fix=0x02,
        Clip=0x03,
        MoveAndClip=0x04,
        /// <summary>A given end point is used as it is.</summary>
        Change=Move,
        /// <summary>A given end point is used and then clipped on the node.</summary>
        AutoDoNotChange=MoveAndClip,
        /// <summary>A missing end point is computed by clipping on the node.</summary>
        Auto=Clip,
        /// <summary>A missing end point leaves the end where it is.</summary>
        AdjustLinkBounds=Ignore
    }
}
