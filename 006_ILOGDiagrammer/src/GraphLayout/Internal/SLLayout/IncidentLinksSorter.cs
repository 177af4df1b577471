/*
 * Orders the links that meet one side of a node by sorting their ArrayList in place with the
 * inherited quick sort. Sort stores the list, node and side in fields that Compare and Swap read.
 * It does nothing when bundleMode is 0 or the list is null or empty. Compare turns a boolean
 * before-test into -1 or 1. Pairs whose connection points are both fixed go by tangent position on
 * the side, self-links have their own rules, and all other pairs fall to the subclass's
 * CompareLinks.
 */
using System.Collections;

using ILOG.Diagrammer.GraphLayout.Internal;
using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
    internal abstract class IncidentLinksSorter : QuickSort
    {
        /// <summary>
        /// State of the current Sort call; it is kept after the call returns until Clean clears it.
        /// </summary>
        private ArrayList _vectLinks;
        private NodeData _node;
        private SLNodeSide _side;
        protected internal ShortLinkAlgorithm _layout;

        internal IncidentLinksSorter(ShortLinkAlgorithm layout)
            : base()
        {
            _layout = layout;
        }

        internal void Clean()
        {
            _side = null;
            _vectLinks = null;
            _node = null;
        }

        public void Sort(ArrayList vectLinks, NodeData node, SLNodeSide side, int bundleMode)
        {
            if (bundleMode != 0)
            {
                int count = (vectLinks != null) ? vectLinks.Count : 0;
                if (count > 0)
                {
                    _vectLinks = vectLinks;
                    _node = node;
                    _side = side;
                    Sort(count);
                }
            }
        }

        protected internal override int Compare(int loc1, int loc2)
        {
            // Never returns 0, so in the quick sort only the pivot itself forms the equal block.
            return (Compare1(loc1, loc2)? -1 : 1);
        }

        private bool Compare1(int loc1, int loc2)
        {
            LinkData link1 = (LinkData)_vectLinks[loc1];
            LinkData link2 = (LinkData)_vectLinks[loc2];
            // o1 and o2 pick which end of each link the fixed-point and side checks below apply
            // to.
            bool o1 = link1.IsOrigin(_node, _side);
            bool o2 = link2.IsOrigin(_node, _side);

            bool link1FromPointFixed = link1.IsConnectionPointFixed(o1);
            bool link2FromPointFixed = link2.IsConnectionPointFixed(o2);

            // With both points fixed, link1 goes first when GetTangentDelta from its point to
            // link2's point is not positive.
            if (link1FromPointFixed && link2FromPointFixed)
                return _side.GetTangentDelta(link1.GetConnectionPoint(o1), link2.GetConnectionPoint(o2)) <= 0;
            else if (link1.IsSelfLink())
            {
                if (link1.IsSameSideSelfLink())
                    return true;
                else if (!link2.IsSelfLink())
                {
                    // For a self-link against an ordinary link, GetSidePosition of the direction
                    // of the self-link's other end decides: 0 puts it first and 1 after. Other
                    // values, like two self-links, fall through to CompareLinks.
                    int pos = _side.GetSidePosition(link1.GetNodeSide(!o1).GetDirection());
                    if (pos == 0)
                        return true;
                    if (pos == 1)
                        return false;
                }
            }
            else if (link2.IsSelfLink())
            {
                // Mirror of the branch above with the roles of the two links exchanged.
                if (link2.IsSameSideSelfLink())
                    return false;
                else if (!link1.IsSelfLink())
                {
                    int pos = _side.GetSidePosition(
                        link2.GetNodeSide(!o2).GetDirection());
                    if (pos == 0)
                        return false;
                    if (pos == 1)
                        return true;
                }
            }

            return CompareLinks(link1, link2, o1, o2, _side);
        }

        /// <summary>
        /// Returning true places link1 before link2.
        /// </summary>
        protected internal abstract bool CompareLinks(LinkData link1, LinkData link2, bool origin1, bool origin2, SLNodeSide nodeSide);

        protected internal override void Swap(int loc1, int loc2)
        {
            object o = _vectLinks[loc1];
            _vectLinks[loc1] = _vectLinks[loc2];
            _vectLinks[loc2] = o;
        }
    }
}
