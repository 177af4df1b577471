/*
 * Internal direction, with BadPosition (5) beyond the four sides and Center.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal
{
    using System;

    [Serializable]
    internal enum Direction
    {
        Left,
        Right,
        Top,
        Bottom,
        Center,
        BadPosition
    }
}
