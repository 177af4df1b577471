using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout {
    /// <summary>
    /// Arrange incident links on all sides except east and west.
    /// </summary>
    internal sealed class OrthogonalIncidentLinksRefiner : IncidentLinksRefiner {

        // Constructors (1) 
        internal OrthogonalIncidentLinksRefiner(ShortLinkAlgorithm layout)
            : base(layout) {
        }

        // Package Methods (1) 

        /// <summary>
        /// Main method of the refiner.
        /// </summary>
        /// <param name="vectLinks">The set of links for the current side in node data.</param>
        /// <param name="nodeData">Node data which own link data.</param>
        /// <param name="nodeSide">The node side to refine.</param>
        /// <param name="linkOffset">Current link offset.</param>
        /// <param name="minFinalSegmentLength">The final segments lengths.</param>
        /// <param name="reversedOrder">Order in which links are arranged in vectLinks.</param>
        /// <param name="withFixedConnectionPoints">True if connection points are fixed.</param>
        internal override void Refine(ArrayList vectLinks, NodeData nodeData, SLNodeSide nodeSide, float linkOffset, float minFinalSegmentLength, bool reversedOrder, bool withFixedConnectionPoints) {
            // A null list counts as empty. With fewer than two links there is no pair to space.
            int n = (vectLinks != null) ? vectLinks.Count : 0;
            //Check if the number of links is greater than or equal to 2
            if (n < 2) {
                return;
            }

            int i; // index in vector
            // Pairs are (i, i+1) going forward and (i, i-1) going back, so this bound keeps both
            // in range. For n = 4 the pairs are (0,1), (1,2), (2,3), then (3,2), (2,1), (1,0).
            int secondLinkIndex = n - 1;
            LinkData linkData1, linkData2;

            // Set, on the left, the max y value => vectLinks must be sorted
            bool allOk;
            // When links are placed from scratch, the first failing pair ends the pass. With fixed
            // connection points every pair is still tried.
            bool fromScratch = !withFixedConnectionPoints;
            for (i = 0; i < secondLinkIndex; i++) {
                linkData1 = (LinkData) LayoutUtil.ElementAt(vectLinks, i, n, reversedOrder);
                linkData2 = (LinkData) LayoutUtil.ElementAt(vectLinks, i + 1, n, reversedOrder);
                // A fixed second link is never moved, so its pair is skipped.
                if (linkData2.IsFixed()) {
                    continue;
                }
                allOk = RefineLinksOrthogonal(linkData1, linkData2,
                    linkData1.IsOrigin(nodeData, nodeSide),
                    linkData2.IsOrigin(nodeData, nodeSide), nodeSide,
                    true, linkOffset, fromScratch);
                if (!allOk && fromScratch) {
                    break;
                }
            }

            // Set, on the right, the max y value => vectLinks must be sorted
            for (i = secondLinkIndex; i > 0; i--) {
                // Backward pass over the same pairs with the direction flag false. It breaks under
                // the same rule as the forward pass.
                linkData1 = (LinkData) LayoutUtil.ElementAt(vectLinks, i, n, reversedOrder);
                linkData2 = (LinkData) LayoutUtil.ElementAt(vectLinks, i - 1, n, reversedOrder);
                if (linkData2.IsFixed()) {
                    continue;
                }
                allOk = RefineLinksOrthogonal(linkData1, linkData2,
                    linkData1.IsOrigin(nodeData, nodeSide),
                    linkData2.IsOrigin(nodeData, nodeSide), nodeSide,
                    false, linkOffset, fromScratch);
                if (!allOk && fromScratch) {
                    break;
                }
            }
        }
    }
}
