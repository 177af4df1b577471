using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout {
	/// <summary>
	/// This class represents an algorithm that can sort the vertices adjacent to the nodes 
	/// in an HGraph in order to minimize the crossings of the segments when they are drawn.
	/// </summary>
	internal sealed class SortAdjacenciesAlgorithm : ILOG.Diagrammer.GraphLayout.Internal.HLayout.HLevelSweepAlgorithm {
		private ILOG.Diagrammer.GraphLayout.Internal.HLayout.HSegmentSort _segmentSortAlg;
		private int _levelFlowDirection;
		private bool _hasOrthogonalLinks;

		internal SortAdjacenciesAlgorithm(HGraph graph) {
			Init(graph);
			_segmentSortAlg = new ILOG.Diagrammer.GraphLayout.Internal.HLayout.HSegmentSort();
			_levelFlowDirection = graph.GetLevelFlow(); 
			_hasOrthogonalLinks = graph.HasOrthogonalLinks();
		}

		internal override void Clean() {
			base.Clean();
			_segmentSortAlg = null;
		}

		public override void Run() {
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HGraph graph = GetGraph();
			// Sizes progress for two sweeps over the level pairs even though three sweeps run.
			int nbSteps = 2 * (graph.GetNumberOfLevels() - 1);
			GetPercController().StartStep(graph._percForSortAdjacencies, nbSteps);
			// The final forward sweep repeats the first so the to-segment order reflects the
			// from-segment order fixed by the backward pass.
			SweepForward();
			SweepBackward();
			SweepForward();
		}

		/// <summary>
		/// Computes the sort value of the segments that have a 'from' node that belongs to 
		/// the given level.
		/// </summary>
		private void CalcFromSegmentSortValue(HLevel level) {

			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HNodeIterator nodesIt = level.GetNodes();
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HNode node;
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HNode prevNode = null;

			while (nodesIt.HasNext()) {
				node = nodesIt.Next();

				// Special handling for the upper bypass nodes.
				if (_hasOrthogonalLinks && node.IsUpperBypassNode()) {
					CalcFromSegmentBypassSortValue(node);
					prevNode = node;
					continue;
				}

				// If the previous node is the corresponding auxilliary node, 
				// then we must invert the ordering of the segments
				// because the auxilliary node is on the other side of the node.
				bool invertOrder = false;

				// Only the node directly before an aux node in level order counts as its owner;
				// any other node between them disables the inversion.
				if (prevNode != null && prevNode.GetEastPortAuxNode() == node) {
					invertOrder = true;
				}

				ILOG.Diagrammer.GraphLayout.Internal.HLayout.HSegmentIterator segIt = node.GetSegmentsFrom();
				int maxIndex = 0;
				int numSegments = 0;
				while (segIt.HasNext()) {
					int curIndex = segIt.Next().GetFromPortNumber();
					if (curIndex > maxIndex) {
						maxIndex = curIndex;
					}
					numSegments++;
				}
				float nodeCoord = node.GetCoord(_levelFlowDirection);
				float nodeSize = node.GetSize(_levelFlowDirection);
				// The slot width leaves room for unported segments in the low slots and ported
				// ones above them; e.g. size 12, 2 segments, max port 2 gives dy = 12 / 6 = 2, so
				// port 0 sorts at coord + 6 and port 2 at coord + 10.
				float dy = nodeSize / (numSegments + maxIndex + 2);
				segIt = node.GetSegmentsFrom();
				float nextPos = 0;
				while (segIt.HasNext()) {
					ILOG.Diagrammer.GraphLayout.Internal.HLayout.HSegment seg = segIt.Next();
					int k = seg.GetFromPortNumber();
					if (k >= 0) {
						if (invertOrder) {
							// Mirrors the port order so the highest port number gets the lowest
							// value, because the ports face the opposite side.
							seg.SetSortValue(nodeCoord + (numSegments + 1 + maxIndex - k) * dy);
						} else {
							seg.SetSortValue(nodeCoord + (numSegments + 1 + k) * dy);
						}
					} else {
						// Segments without a port (negative number) take successive slots from the
						// node start, always below every ported segment.
						seg.SetSortValue(nodeCoord + nextPos * dy);
						nextPos++;
					}
				}
				// Remember last node
				prevNode = node;
			}
		}

		/// <summary>
		/// Computes the sort value of the segments that have a 'to' node that belongs to 
		/// the given level.
		/// </summary>
		private void CalcToSegmentSortValue(HLevel level) {

			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HNodeIterator nodesIt = level.GetNodes();
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HNode node;
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HNode prevNode = null;

			while (nodesIt.HasNext()) {				
				node = nodesIt.Next();

				// Special handling for the lower bypass nodes.
				if (_hasOrthogonalLinks && node.IsLowerBypassNode()) {
					CalcToSegmentBypassSortValue(node);
					prevNode = node;
					continue;
				}
				
				// If the previous node is the corresponding east port auxilliary node,
				// then we must invert the ordering of the segments
				// because the auxilliary node is on the other side of the node.
				bool invertOrder;

				// On the 'to' side the inversion is reversed: an aux node is mirrored unless it
				// directly follows its owner node.
				if (node.IsEastWestPortAuxNode()) {
					if (prevNode != null && prevNode.GetEastPortAuxNode() == node) {
						invertOrder = false;
					} else {
						invertOrder = true;
					}
				} else {
					invertOrder = false;
				}
				ILOG.Diagrammer.GraphLayout.Internal.HLayout.HSegmentIterator segIt = node.GetSegmentsTo();
				int maxIndex = 0;
				int numSegments = 0;
				while (segIt.HasNext()) {
					int curIndex = segIt.Next().GetToPortNumber();
					if (curIndex > maxIndex) {
						maxIndex = curIndex;
					}
					numSegments++;
				}
				float nodeCoord = node.GetCoord(_levelFlowDirection);
				float nodeSize = node.GetSize(_levelFlowDirection);
				float dy = nodeSize / (numSegments + maxIndex + 2);
				segIt = node.GetSegmentsTo();
				float nextPos = 0;
				while (segIt.HasNext()) {
					ILOG.Diagrammer.GraphLayout.Internal.HLayout.HSegment seg = segIt.Next();
					int k = seg.GetToPortNumber();
					if (k >= 0) {
						if (invertOrder) {
							seg.SetSortValue(nodeCoord + (numSegments + 1 + maxIndex - k) * dy);
						} else {
							seg.SetSortValue(nodeCoord + (numSegments + 1 + k) * dy);
						}
					} else {
						seg.SetSortValue(nodeCoord + nextPos * dy);
						nextPos++;
					}
				}
				// Remember last node
				prevNode = node;
			}
		}

		/// <summary>
		/// Corrects the sort value of segments from a multiple east-wet port aux node towards a single port node.
		/// The sort value has already been computed as an "to-segment" sort value. 
		/// It must not order its segments like an "to-segment" but like a "from-segment". 
		/// </summary>
		private void CorrectSortValueAtMultiAuxPortNodes(HLevel level) {
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HNodeIterator nodesIt = level.GetNodes();
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HNode node, from;
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HNode prevNode = null;

			while (nodesIt.HasNext()) {
				node = nodesIt.Next();				
				if (node.IsEastWestPortAuxNode()) {
					// If the previous node is the corresponding east port auxilliary node,
					// then we must invert the ordering of the segments.
					bool invertOrder;
					if (prevNode == null || prevNode.GetEastPortAuxNode() != node) {
						invertOrder = true;
					} else {
						invertOrder = false;
					}
					ILOG.Diagrammer.GraphLayout.Internal.HLayout.HSegmentIterator segIt = node.GetSegmentsTo();
					int maxIndex = 0;
					while (segIt.HasNext()) {
						int curIndex = segIt.Next().GetToPortNumber();
						if (curIndex > maxIndex) {
							maxIndex = curIndex;
						}
					}
					segIt = node.GetSegmentsTo();
					while (segIt.HasNext()) {
						ILOG.Diagrammer.GraphLayout.Internal.HLayout.HSegment seg = segIt.Next();
						from = seg.GetFrom();
						int fromPort = seg.GetFromPortNumber();
						int toPort = seg.GetToPortNumber();
						// Only segments ported at both ends and coming from another aux node are
						// corrected; all others keep their to-segment value.
						if (fromPort >= 0 && toPort >= 0 && from.IsEastWestPortAuxNode()) {
							float nodeCoord = from.GetCoord(_levelFlowDirection);
							float nodeSize = from.GetSize(_levelFlowDirection);
							int nbSegs = from.GetSegmentsFromCount();
							// Slots are computed on the 'from' aux node with its from-segment
							// count, so the value matches what CalcFromSegmentSortValue would give
							// on that node, while the port number and maximum come from this side.
							float dy = nodeSize / (nbSegs + maxIndex + 2);
							if (invertOrder) {
								seg.SetSortValue(nodeCoord + (nbSegs + 1 + maxIndex - toPort) * dy);
							} else {
								seg.SetSortValue(nodeCoord + (nbSegs + 1 + toPort) * dy);
							}
						}
					}
				}
				prevNode = node;
			}
		}


		/// <summary>
		/// Computes the sort value of the segments that have an upper bypass node.
		/// </summary>
		private void CalcFromSegmentBypassSortValue(ILOG.Diagrammer.GraphLayout.Internal.HLayout.HNode node) {
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HLevel spanningLevel = node.GetLevel();
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HSegment seg1 = node.GetFirstSegmentFrom();
			// A bypass node is assumed to carry exactly two from-segments; the second is found as
			// the opposite of the first.
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HSegment seg2 = node.GetOpposite(seg1);
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HLevel level = seg1.GetTo().GetLevel();
			float width = spanningLevel.GetSize(_levelFlowDirection);
			float spanningLevelPos = spanningLevel.GetCoord(_levelFlowDirection);
			float levelWidth = level.GetSize(_levelFlowDirection);
			float levelCoord = level.GetCoord(_levelFlowDirection);

			float resCoord1 = spanningLevelPos;
			float resCoord2 = spanningLevelPos + width;

			// Translate coordinates to the basis of the spanned level.
			float pos1 = seg1.GetTo().GetCoord(_levelFlowDirection);
			float pos2 = seg2.GetTo().GetCoord(_levelFlowDirection);
			pos1 -= levelCoord;
			pos2 -= levelCoord;
			
			// Compute the node position within the sweep level on a scale between 0 and 1.
			float nodeLocation;
			// A zero-sized spanning level would divide by zero, so the node is placed at 0.
			if (width != 0) {
				nodeLocation = (node.GetCoord(_levelFlowDirection) - spanningLevelPos) / width;
			} else {
				nodeLocation = 0;
			}
			
			if (pos1 < pos2) {
				// Putting one segment past the far end of the level and the other before its start
				// pushes the pair to opposite sides; subtracting the end position keeps nearer
				// ends closer to the bypass node.
				seg1.SetSortValue(resCoord2 + 1 + levelWidth + nodeLocation - pos2);
				seg2.SetSortValue(resCoord1 - 1 - nodeLocation - pos1);
			} else if (pos1 > pos2) {
				seg1.SetSortValue(resCoord1 - 1 - nodeLocation - pos2);
				seg2.SetSortValue(resCoord2 + 1 + levelWidth + nodeLocation - pos1);
			} else {
				// segments have the same to node, once will point to its source
				// the other will be pushed away
				seg1.SetSortValue(node.GetCoord(_levelFlowDirection));
				seg2.SetSortValue(node.GetCoord(_levelFlowDirection));
			}
		}

		/// <summary>
		/// Computes the sort value of the segments that have an lower bypass node.
		/// </summary>
		private void CalcToSegmentBypassSortValue(ILOG.Diagrammer.GraphLayout.Internal.HLayout.HNode node) {
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HLevel spanningLevel = node.GetLevel();
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HSegment seg1 = node.GetFirstSegmentTo();
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HSegment seg2 = node.GetOpposite(seg1);
			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HLevel level = seg1.GetFrom().GetLevel();
			float width = spanningLevel.GetSize(_levelFlowDirection);
			float spanningLevelPos = spanningLevel.GetCoord(_levelFlowDirection);
			float levelWidth = level.GetSize(_levelFlowDirection);
			float levelCoord = level.GetCoord(_levelFlowDirection);

			float resCoord1 = spanningLevelPos;
			float resCoord2 = spanningLevelPos + width;

			// Translate coordinates to the basis of the spanned level.
			float pos1 = seg1.GetFrom().GetCoord(_levelFlowDirection);
			float pos2 = seg2.GetFrom().GetCoord(_levelFlowDirection);
			pos1 -= levelCoord;
			pos2 -= levelCoord;

			// Compute the node position within the sweep level on a scale between 0 and 1.
			float nodeLocation;
			if (width != 0) {
				nodeLocation = (node.GetCoord(_levelFlowDirection) - spanningLevelPos) / width;
			} else {
				nodeLocation = 0;
			}

			if (pos1 < pos2) {
				// Same placement rule as the upper bypass case, measured at the segments' 'from'
				// nodes.
				seg1.SetSortValue(resCoord2 + 1 + levelWidth + nodeLocation - pos2);
				seg2.SetSortValue(resCoord1 - 1 - nodeLocation - pos1);
			} else if (pos1 > pos2) {
				seg1.SetSortValue(resCoord1 - 1 - nodeLocation - pos2);
				seg2.SetSortValue(resCoord2 + 1 + levelWidth + nodeLocation - pos1);
			} else {
				// segments have the same from node, once will point to its sink
				// the other will be pushed away
                seg1.SetSortValue(node.GetCoord(_levelFlowDirection));
				seg2.SetSortValue(node.GetCoord(_levelFlowDirection));
			}
		}


		/*
		 * Implementation of HLevelSweepAlgorithm.
		 */

		/// <summary>
		/// Sorts criticals traits and branches according to the forward injection of the given level.
		/// </summary>
		protected internal override void TreatForwardLevel(ILOG.Diagrammer.GraphLayout.Internal.HLayout.HLevel prevLevel, ILOG.Diagrammer.GraphLayout.Internal.HLayout.HLevel level) {
			// The sort values of this level come from the positions on the previous level; they
			// are set just before the sort.
			CalcFromSegmentSortValue(prevLevel);
			// Must precede sorting the to-segments, since the sort reads the corrected values.
			CorrectSortValueAtMultiAuxPortNodes(level); // must be done before sort

			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HNodeIterator it = level.GetNodes();
			while (it.HasNext()) {
				it.Next().SortToSegments(_segmentSortAlg);
			}
		}

		/// <summary>
		/// Sorts waist branches according to the backward injection of the given level.
		/// </summary>
		protected internal override void TreatBackwardLevel(ILOG.Diagrammer.GraphLayout.Internal.HLayout.HLevel prevLevel, ILOG.Diagrammer.GraphLayout.Internal.HLayout.HLevel level) {
			// Values for the previous level's to-segments drive the sort of this level's
			// from-segments.
			CalcToSegmentSortValue(prevLevel);

			ILOG.Diagrammer.GraphLayout.Internal.HLayout.HNodeIterator it = level.GetNodes();
			while (it.HasNext()) {
				it.Next().SortFromSegments(_segmentSortAlg);
			}
		}
	}
}
