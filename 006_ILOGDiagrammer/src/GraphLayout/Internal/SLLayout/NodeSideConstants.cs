namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
    /// <summary>The node sides as the integers the short link layout works with (the values of <see cref="ILOG.Diagrammer.GraphLayout.NodeSide"/>).</summary>
    internal struct NodeSide
    {
        private readonly int _value;

        private NodeSide(int value) { _value = value; }

        /// <summary>An integer side as the public enum, as the node side filter takes it.</summary>
        public static explicit operator NodeSide(int side) { return new NodeSide(side); }

        public static implicit operator ILOG.Diagrammer.GraphLayout.NodeSide(NodeSide side) { return (ILOG.Diagrammer.GraphLayout.NodeSide)side._value; }

        internal const int LEFT = (int)ILOG.Diagrammer.GraphLayout.NodeSide.Left;
        internal const int RIGHT = (int)ILOG.Diagrammer.GraphLayout.NodeSide.Right;
        internal const int TOP = (int)ILOG.Diagrammer.GraphLayout.NodeSide.Top;
        internal const int BOTTOM = (int)ILOG.Diagrammer.GraphLayout.NodeSide.Bottom;
        /// <summary>No side position.</summary>
        internal const int SIDE_POSITION_UNDEF = -1;
    }
}
