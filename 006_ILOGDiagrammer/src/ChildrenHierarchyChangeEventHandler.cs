/*
 * Signature for handlers of child hierarchy changes, receiving the sender and
 * ChildrenHierarchyChangeEventArgs.
 */
namespace ILOG.Diagrammer
{
    public delegate void ChildrenHierarchyChangeEventHandler(object sender, ChildrenHierarchyChangeEventArgs e);
}
