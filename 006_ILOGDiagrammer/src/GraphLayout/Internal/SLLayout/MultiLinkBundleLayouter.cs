/*
 * Shapes each individual link of a multi-link bundle. The public Layout returns when the master
 * link has no individual links; otherwise it calls the private overload. With bundle mode 0, each
 * link is only prepared and final-shaped. Any other mode first reads the master link's end points,
 * bends and widths, then moves each link sideways to a running offset before final shaping.
 */
using System.Drawing.Drawing2D;
using System.Collections;
using ILOG.Diagrammer.GraphLayout;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
  sealed class MultiLinkBundleLayouter
  {
    internal MultiLinkBundleLayouter()
    {
    }

    internal void Clean()
    {

    }

    /// <summary>
    /// Computes the final shape of multiple links.
    /// </summary>
    /// <param name="layout">the short links layout</param>
    /// <param name="graphModel">the graph</param>
    /// <param name="masterLink">the reference link</param>
    /// <param name="bundleMode">indicates where links are grouped</param>
    /// <param name="linkOffset">the offset between links</param>
    /// <param name="minFinalSegmentLength">the min length of final segment</param>
    internal void Layout(ShortLinkAlgorithm layout, IGraphModel graphModel,
      MultiLinkData masterLink, int bundleMode,
      float linkOffset, float minFinalSegmentLength, bool redraw)
    {
      // A null or empty list means there is nothing to lay out, so the private overload can assume
      // at least one link.
      ArrayList links = masterLink.GetIndividualLinks();
      if (links == null)
        return;

      int nLinks = links.Count;
      if (nLinks == 0)
        return;

      Layout(layout, graphModel, masterLink, bundleMode, linkOffset, redraw);

    }

    private void Layout(ShortLinkAlgorithm layout, IGraphModel graphModel,
        MultiLinkData masterLink, int bundleMode,
        float linkOffset, bool redraw)
    {
      ArrayList links = masterLink.GetIndividualLinks();
      int nLinks = links.Count;

      LinkData indLink;

      LinkShape mainShape;
      float mainWidth = 0.0f, sWidth = 0.0f, dWidth = 0.0f, sOffset = 0.0f, dOffset = 0.0f;
      float currentWidth, lastHalfWidth = 0.0f, sCurrentOffset = 0.0f, dCurrentOffset = 0.0f;
      InternalPoint from = null, to = null;
      InternalPoint[] bends = null;
      int nBends = 0;
      bool isGoingLeft = false;
      float mainOffset = 0.0f;

      // Mode 2 turns off glyph-span use in both the preparation and the offset steps.
      bool bTerminalOffset = bundleMode != 2;
      bool bUseGlyphSpan = bTerminalOffset;

      // The master geometry is read only when offsets will be applied; in mode 0 these values stay
      // at their defaults and are never used.
      if (bundleMode != 0)
      {
        from = masterLink.GetConnectionPoint(true);
        to = masterLink.GetConnectionPoint(false);

        mainShape = masterLink.GetLinkShape();
        bends = mainShape.GetIntermediatePoints();
        nBends = mainShape.GetNumberOfPoints() - 2;

        mainWidth = masterLink.GetLinkWidth();
        sWidth = masterLink.GetLinkWidth(masterLink.GetOriginLinkOffset());
        dWidth = masterLink.GetLinkWidth(masterLink.GetDestinationLinkOffset());
        sOffset = masterLink.GetOriginLinkOffset();
        dOffset = masterLink.GetDestinationLinkOffset();

        isGoingLeft = masterLink.IsGoingLeft(true);
      }

      for (int l = 0; l < nLinks; l++)
      {
        indLink = (LinkData)links[l];


        indLink.PrepareForBundleLayout(masterLink, bUseGlyphSpan);

        if (bundleMode != 0)
        {
          currentWidth = indLink.GetLinkWidth() * 0.5f;

          if (l == 0)
          {
            // Places the first link flush with one edge of the master's width. For example, master
            // width 10 and link width 2 give 5 - 1 = 4.
            mainOffset = mainWidth * 0.5f - currentWidth;
            sCurrentOffset = sWidth * 0.5f - currentWidth;
            dCurrentOffset = dWidth * 0.5f - currentWidth;
          }

          else
          {
            // Each later link steps inward by the gap plus the half widths of itself and the
            // previous link. With gap 1 and width 2, the offsets run 4, then 1, then -2.
            mainOffset -= (linkOffset + currentWidth + lastHalfWidth);

            // The end offsets step the same way, using the master's origin and destination offsets
            // as gaps instead of linkOffset.
            sCurrentOffset -= (sOffset + currentWidth + lastHalfWidth);
            dCurrentOffset -= (dOffset + currentWidth + lastHalfWidth);
          }

          lastHalfWidth = currentWidth;

          // The flag compares from nodes, so links that run opposite to the master link are marked
          // for this call.
          indLink.ApplyOffset(from, to, bends, nBends,
            mainOffset, sCurrentOffset, dCurrentOffset,
            isGoingLeft, masterLink.GetFromNode() != indLink.GetFromNode(),
            bUseGlyphSpan
            );
        }

        // Every link is final-shaped, whether or not an offset was applied.
        layout.FinalShapeLink(graphModel, indLink, false, redraw);
      }
    }
  }
}
