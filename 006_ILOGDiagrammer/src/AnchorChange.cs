namespace ILOG.Diagrammer
{
    /// <summary>Specifies a type of modification on an anchor point.
    /// </summary>    
    public enum AnchorChange
    {
        /// <summary>An anchor point position has been changed graphically, 
        /// not relatively to one of its origins.</summary>
        Graphic = 1,
        /// <summary>An anchor point position has been changed relatively 
        /// (x, y) to one of its origins.</summary>
        Anchor = 2
    }
}
