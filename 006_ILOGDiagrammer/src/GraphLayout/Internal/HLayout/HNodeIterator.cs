/*
 * Forward iterator over HNode items, positioned from a node by Init.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    internal interface HNodeIterator
    {
        bool HasNext();
        void Init(HNode node);
        HNode Next();
    }
}
