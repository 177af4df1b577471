using System;

namespace ILOG.Diagrammer
{
	/// <summary>Specifies the ways a shape connection can be accepted by an anchor point.
    /// </summary>
    [Serializable]
    public enum AnchorConnectionType
    {
        /// <summary>
        /// The anchor point only accepts to have target terminal points of shape connections attached (the connections are only incoming).
        /// <see cref="IDiagramLink.TargetTerminalPoint">TargetTerminalPoint</see>
        /// </summary>
        Input = 1,
        /// <summary>
        /// The anchor point only accepts to have source terminal points of shape connections attached (the connections are only outgoing).
        /// <see cref="IDiagramLink.SourceTerminalPoint">SourceTerminalPoint</see>
        /// </summary>
        Output = 2,
        /// <summary>
        /// The anchor point accepts shape connections, either having target or source terminal point attached.
        /// </summary>
        InputOutput = 3
    }
}
