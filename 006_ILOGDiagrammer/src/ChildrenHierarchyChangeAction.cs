/*
 * Tells whether children were added (0) or removed (1) in a hierarchy change.
 */
namespace ILOG.Diagrammer
{
    using System;

    [Serializable]
    public enum ChildrenHierarchyChangeAction
    {
        Add,
        Remove
    }
}
