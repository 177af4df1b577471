using System.ComponentModel;

namespace ILOG.Diagrammer
{
    /// <summary>
    /// The grid of a view. While it is active, interactions snap to it (a selection rotates in
    /// grid steps, for example).
    /// </summary>
    [TypeConverter(typeof(ILOG.Diagrammer.Design.GridConverter))]
    public class Grid
    {
        /// <summary>Whether the grid is in force.</summary>
        [DefaultValue(false)]
        public bool Active { get; set; }
    }
}
