/*
 * A point type that adds nothing to InternalPoint; each constructor only passes coordinates to the
 * base.
 */
using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.GraphLayout.Internal
{
    /// <summary>
    /// FixedPoint class
    /// </summary>
    internal sealed class FixedPoint: InternalPoint
    {
        /// <summary>
        /// Starts at the origin (0, 0).
        /// </summary>
        internal FixedPoint() : base(0, 0)
        {
            
        }

        internal FixedPoint(float x, float y): base(x, y)
        {

        }

        /// <summary>
        /// Takes p's current X and Y values; p must not be null.
        /// </summary>
        internal FixedPoint(InternalPoint p): base(p.X, p.Y)
        {

        }
    }
}
