namespace ILOG.Diagrammer.GraphLayout
{
    using System;

    /// <summary>
    /// Flags: one event may carry several actions, such as NodeAdded | StructureChanged (0x05).
    /// </summary>
    [Serializable, Flags]
    public enum GraphModelContentsChangedEventAction
    {
        StructureChanged=0x01,
        GeometryChanged=0x02,
        NodeAdded=0x04,
        NodeRemoved=0x08,
        LinkAdded=0x10,
        LinkRemoved=0x20,
        NodeGeometryChanged=0x40,
        LinkGeometryChanged=0x80,
        /// <summary>
        /// BeginUpdate, EndUpdate and Updating mark batched updates.
        /// </summary>
        BeginUpdate=0x100,
        EndUpdate=0x200,
        Updating=0x400,
        /// <summary>Both the Updating and the EndUpdate bits.</summary>
        Updating_And_EndUpdate=Updating|EndUpdate,
        /// <summary>Both the Updating and the BeginUpdate bits.</summary>
        Updating_And_BeginUpdate=Updating|BeginUpdate
    }
}
