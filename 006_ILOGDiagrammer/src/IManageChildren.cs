/*
 * Manages children in batches (add, insert at an index, remove arrays), exposes physical and
 * logical children and the logical child transform, and gets or sets each child's z-order.
 */
namespace ILOG.Diagrammer
{
    using ILOG.Diagrammer.Graphic;
    using System.Collections;

    public interface IManageChildren
    {
        void AddChildren(GraphicObject[] children);
        System.Collections.ICollection Children { get; }

        void InsertChildren(int index, GraphicObject[] children);
        System.Collections.ICollection LogicalChildren { get; }

        Transform LogicalChildTransform { get; }
        void RemoveChildren(GraphicObject[] children);
        int GetChildZOrder(GraphicObject child);
        void SetChildZOrder(GraphicObject child, int zorder);
        /// <summary>
        /// Reports whether the child-editing members apply.
        /// </summary>
        bool SupportsChildManagement { get; }
    }
}
