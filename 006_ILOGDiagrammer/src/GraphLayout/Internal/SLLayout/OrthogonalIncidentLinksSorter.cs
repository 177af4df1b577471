/*
 * Gives IncidentLinksSorter its link comparison by passing the layout, both links and their two
 * origin flags to the node side's orthogonal comparison.
 */
using ILOG.Diagrammer.GraphLayout.Internal;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout {

internal sealed class OrthogonalIncidentLinksSorter : IncidentLinksSorter {
	internal OrthogonalIncidentLinksSorter(ShortLinkAlgorithm layout):base(layout) {
	}
	//Two links are drawn orthogonally
	protected internal override bool CompareLinks(LinkData link1, LinkData link2, 
												  bool origin1, bool origin2, SLNodeSide nodeSide) {
		return nodeSide.CompareOrthogonalLinks(_layout,link1,link2,origin1,origin2);
	}
}
}
