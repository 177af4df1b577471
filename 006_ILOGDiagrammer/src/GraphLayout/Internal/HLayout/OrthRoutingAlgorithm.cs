/*
 * Routes the links of an HGraph orthogonally in two phases: a per-level algorithm is applied
 * across the levels by HLevelAlgApplicator, and then every segment that has an orthogonal bend
 * value is turned into a bend by adding two dummy nodes to its owner link. Progress is reported
 * through the graph's percentage controller, and the per-level algorithm is cleaned and dropped
 * before the dummy nodes are created.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    internal sealed class OrthRoutingAlgorithm : HGraphAlgorithm
    {

        private OrthRoutingLevelAlgorithm _levelAlg;

        internal OrthRoutingAlgorithm(HGraph graph)
        {
            Init(graph);
            _levelAlg = new OrthRoutingLevelAlgorithm(graph);
        }

        internal override void Clean()
        {
            base.Clean();
            // Run already releases the level algorithm, so this may find it null.
            if (_levelAlg != null)
                _levelAlg.Clean();
            _levelAlg = null;
        }

        public override void Run()
        {
            HGraph g = GetGraph();
            // The progress step is opened with one fewer steps than there are levels, and it is
            // opened even when there are no edges.
            GetPercController().StartStep(g._percForOrthRouting, g.GetNumberOfLevels() - 1);

            // Without segments the method returns early: no level pass, no dummy nodes and no
            // LayoutStepPerformed call.
            if (g.GetNumberOfSegments() == 0) /* no edges */
                return;

            new HLevelAlgApplicator(g, _levelAlg, false).Run();
            _levelAlg.Clean();
            _levelAlg = null;
            CreateOrthogonalLinkShapes();
        }

        private void CreateOrthogonalLinkShapes()
        {
            HGraph graph = GetGraph();

            HSegmentIterator seqIt = graph.GetSegments();
            HSegment seg, lastSeg = graph.GetLastSegment();
            HLink edge;
            HNode newNode;
            float bend, from, to;

            int edgeFlow = graph.GetEdgeFlow();
            int levelFlow = graph.GetLevelFlow();

            while (seqIt.HasNext())
            {
                seg = seqIt.Next();
                bend = seg.GetOrthogonalBend();
                // float.MaxValue means the segment has no bend, so it gets no dummy nodes.
                if (bend != float.MaxValue)
                {
                    from = seg.GetFromPoint()[levelFlow];
                    to = seg.GetToPoint()[levelFlow];
                    edge = seg.GetOwnerLink();

                    // Both nodes sit at the bend coordinate on the edge-flow axis and at the
                    // segment's two ends on the level-flow axis; for example, from 10, to 50 and
                    // bend 30 gives (30, 50) and then (30, 10), with the two level values swapped
                    // when the segment is reversed.
                    newNode = edge.AddDummyNode(seg);
                    newNode.SetCoord(edgeFlow, bend);
                    if (seg.IsReversed())
                    {
                        newNode.SetCoord(levelFlow, from);
                    }
                    else
                    {
                        newNode.SetCoord(levelFlow, to);
                    }

                    newNode = edge.AddDummyNode(seg);
                    newNode.SetCoord(edgeFlow, bend);
                    if (seg.IsReversed())
                    {
                        newNode.SetCoord(levelFlow, to);
                    }
                    else
                    {
                        newNode.SetCoord(levelFlow, from);
                    }
                }
                // The loop stops at the segment that was last before it began, so nothing the
                // iterator yields after that segment is processed.
                if (seg == lastSeg)
                    break;
            }

            //done
            LayoutStepPerformed();
        }
    }
}
