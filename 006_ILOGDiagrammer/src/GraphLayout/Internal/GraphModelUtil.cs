/*
 * Static helpers that layouts use to read and change an IGraphModel. Link geometry moves between
 * the model's Point2D arrays and InternalPoint arrays. ReshapeLink picks the modes the model
 * applies to a link's end points from whether each end is fixed, given or absent and from the
 * layout's LinkClipping flag. Other helpers answer graph queries by walking GetLinksFrom and
 * GetLinksTo and comparing nodes by reference, compute the bounding box of all nodes and links,
 * and translate the whole graph. BeforeLayout and AfterLayout surround a layout run, detaching the
 * layout's model event handlers before it and attaching them again after it.
 */
using System;
using System.Collections;
using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.GraphLayout.Internal
{
internal class GraphModelUtil
{
    public static InternalPoint GetPointAt(IGraphModel model, object link, int index)
    {
		// Indexes straight into the model's point array, so an index outside it throws.
		return new InternalPoint(model.GetLinkPoints(link)[index]);
    }

    public static void ReshapeLink(IGraphModel model,
                                   GraphLayout layout,
                                   object link,
                                   int linkStyle,
                                   InternalPoint fromPoint,
                                   InternalPoint[] points,
                                   int startIndex,
                                   int length,
                                   InternalPoint toPoint)
    {
		bool linkClipping = layout.LinkClipping;

		// An absent end point is sent as Point2D.Empty, together with a mode that lets the model
		// place that end itself.
		Point2D fromPointParam = fromPoint != null ? new Point2D(fromPoint.X, fromPoint.Y) : Point2D.Empty;
        Point2D toPointParam = toPoint != null ? new Point2D(toPoint.X, toPoint.Y) : Point2D.Empty;

        // When points is null, length must be 0, as DeleteIntermediatePointsOnLinks passes it, so
        // the loop never reads the array; entries before startIndex keep their default value.
        Point2D[] pointsParam = new Point2D[startIndex + length];
        InternalPoint point = null;
        // The loop starts at startIndex and copies length points, at the same index, into an
        // array long enough to hold them.
        for (int i = startIndex; i < startIndex + length; i++)
        {
            point = points[i];
            pointsParam[i] = new Point2D(point.X, point.Y);
        }

        ReshapeLinkMode fromMode;
        // FixedPoint is tested before the null check because a fixed point is also non-null: a
        // fixed end always gets Fix, a given end gets AutoDoNotChange with clipping and Change
        // without it, and an absent end gets Auto or AdjustLinkBounds.
        if (fromPoint is FixedPoint)
        {
            fromMode = ReshapeLinkMode.Fix;
        }
        else if (fromPoint != null)
        {
            fromMode = linkClipping ? ReshapeLinkMode.AutoDoNotChange : ReshapeLinkMode.Change;
        }
        else
        {
            fromMode = linkClipping ? ReshapeLinkMode.Auto : ReshapeLinkMode.AdjustLinkBounds;
        }
        ReshapeLinkMode toMode;
        if (toPoint is FixedPoint)
        {
            toMode = ReshapeLinkMode.Fix;
        }
        else if (toPoint != null)
        {
            toMode = linkClipping ? ReshapeLinkMode.AutoDoNotChange : ReshapeLinkMode.Change;
        }
        else
        {
            toMode = linkClipping ? ReshapeLinkMode.Auto : ReshapeLinkMode.AdjustLinkBounds;
        }

        ReshapeLinkStyle reshapeStyle;
        // Styles 2, 5 and 6 reshape orthogonally, 3 as a polyline and 4 directly; 1 and any other
        // value fall back to Straight.
        switch (linkStyle)
        {
            case 2:
            case 5:
            case 6:
                reshapeStyle = ReshapeLinkStyle.Orthogonal;
                break;
            case 3:
                reshapeStyle = ReshapeLinkStyle.Polyline;
                break;
            case 4:
                reshapeStyle = ReshapeLinkStyle.Direct;
                break;
            case 1:
            default:
                reshapeStyle = ReshapeLinkStyle.Straight;
                break;
        }

        // The model receives the whole array together with startIndex and length, so it reads only
        // the slice the loop filled.
        model.ReshapeLink(link, reshapeStyle, fromPointParam, fromMode,
                          pointsParam, startIndex, length, toPointParam, toMode);
    }

    public static void DeleteIntermediatePointsOnLinks(IGraphModel graphModel, GraphLayout layout)
    {
        // When the layout supports fixed links and PreserveFixedLinks is on, fixed links are
        // skipped; every other link is reshaped as straight with no points and no given ends,
        // which leaves only its end points.
        if (layout.SupportsPreserveFixedLinks())
        {
            bool preserveFixedLinks = layout.PreserveFixedLinks;
            foreach (object link in graphModel.Links)
            {
                if (!preserveFixedLinks || ! layout.GetFixed(link))
                {
                    ReshapeLink(graphModel, layout, link, 1, null, null, 0, 0, null);
                }
            }
        }
        else
        {
            foreach (object link in graphModel.Links)
            {
                ReshapeLink(graphModel, layout, link, 1, null, null, 0, 0, null);
            }
        }
    }

    public static InternalPoint[] GetLinkPoints(IGraphModel model, object link)
    {
        // Wraps the model's Point2D array in InternalPoint objects, the form ReshapeLink takes
        // back.
        Point2D[] points = model.GetLinkPoints(link);
		return InternalPoint.GetInternalPoints(points);
    }

    public static ICollection GetNodesAndLinks(IGraphModel model)
    {
        // Returns a new list with all nodes first and then all links; changing the list does not
        // change the model.
        ArrayList result = new ArrayList();
        result.AddRange(model.Nodes);
        result.AddRange(model.Links);
        return result;
    }

    public static ICollection GetLinks(IGraphModel model, object node)
    {
		// Outgoing links come first, then incoming ones, with no duplicate removal.
		ArrayList result = new ArrayList();
		result.AddRange(model.GetLinksFrom(node));
		result.AddRange(model.GetLinksTo(node));
		return result;
    }

    /// <summary>
    /// A node joined to the same neighbor by several links lists it once per link, while self-loops
    /// are left out because the opposite end is the node itself.
    /// </summary>
    public static ICollection GetNeighbors(IGraphModel model, object node)
    {
		ArrayList result = new ArrayList();
        object neighbor = null;
		foreach (object link in model.GetLinksFrom(node))
		{
            neighbor = GetOpposite(model, link, node);
            if (neighbor != null && neighbor != node)
            {
                result.Add(neighbor);
            }
		}
		foreach (object link in model.GetLinksTo(node))
		{
			neighbor = GetOpposite(model, link, node);
			if (neighbor != null && neighbor != node)
			{
                result.Add(neighbor);
			}
		}
		return result;
    }

    public static int GetNodeDegree(IGraphModel model, object node)
    {
		// Unlike GetNeighbors, the set counts each distinct neighbor once; links A→B and B→A give
		// A a degree of 1.
		HashSet neighbors = new HashSet();
		object neighbor = null;
		foreach (object link in model.GetLinksFrom(node))
		{
			neighbor = GetOpposite(model, link, node);
			if (neighbor != node) neighbors.Add(neighbor);
		}
		foreach (object link in model.GetLinksTo(node))
		{
			neighbor = GetOpposite(model, link, node);
			if (neighbor != node) neighbors.Add(neighbor);
		}
		return neighbors.Count;
    }

    public static object GetOpposite(IGraphModel model, object link, object node)
    {
		// The comparison is by reference; a self-loop returns the node itself, and a node at
		// neither end throws.
		if (node == model.GetFrom(link)) return model.GetTo(link);
		if (node == model.GetTo(link)) return model.GetFrom(link);
		throw new ArgumentException("node is not the origin node, nor the destination node");
    }

    public static bool IsLinkBetween(IGraphModel model, object node1, object node2)
    {
		// A link in either direction counts, so the result does not depend on the order of the two
		// nodes.
		ICollection linksFrom = model.GetLinksFrom(node1);
		foreach (object link in linksFrom)
		{
			if (model.GetTo(link) == node2) return true;
		}
		linksFrom = model.GetLinksFrom(node2);
		foreach (object link in linksFrom)
		{
			if (model.GetTo(link) == node1) return true;
		}
		return false;
    }

    public static InternalRect BoundingBox(IGraphModel model)
    {
		Rectangle2D bounds = BoundingBoxAsRectangle2D(model);
		return new InternalRect(bounds.X, bounds.Y, bounds.Width, bounds.Height);
    }

    public static Rectangle2D BoundingBoxAsRectangle2D(IGraphModel model)
    {
       // An empty model yields a zero rectangle; otherwise the first node or link sets the box,
       // and each later box is merged in through AddRect.
       Rectangle2D boundingRect = new Rectangle2D(0, 0, 0, 0);
        bool first = true;

        ICollection nodes = model.Nodes;
        foreach (object node in nodes)
        {
            if (first)
                boundingRect = model.BoundingBox(node);
            else
                TranslateUtil.AddRect(ref boundingRect, model.BoundingBox(node));
            first = false;
        }
        ICollection links = model.Links;
        foreach (object link in links)
        {
            if (first)
                boundingRect = model.BoundingBox(link);
            else
                TranslateUtil.AddRect(ref boundingRect, model.BoundingBox(link));
            first = false;
        }
        return boundingRect;
    }

    public static InternalRect BoundingBox(IGraphModel model, object nodeOrLink)
    {
        Rectangle2D bounds = model.BoundingBox(nodeOrLink);
        return new InternalRect(bounds.X, bounds.Y, bounds.Width, bounds.Height);
    }

    public static void Move(IGraphModel model, float x, float y)
    {
        // Shifts everything so that the bounding box's top-left corner lands at (x, y); for bounds
        // starting at (10, 20), Move(model, 0, 0) gives dx = −10 and dy = −20.
        Rectangle2D bounds = BoundingBoxAsRectangle2D(model);
        float dx = x - bounds.X;
        float dy = y - bounds.Y;
        if (dx == 0 && dy == 0) return;
        ICollection nodes = model.Nodes;
        // A model with no nodes returns here, so its links are not moved either.
        if (nodes.Count == 0) return;
        foreach (object node in nodes)
        {
            Rectangle2D nodeBounds = model.BoundingBox(node);
            model.MoveNode(node, nodeBounds.X + dx, nodeBounds.Y + dy);
        }
        ICollection links = model.Links;
        foreach (object link in links)
        {
            Point2D[] points = model.GetLinkPoints(link);
            if (points != null)
            {
                int last = points.Length - 1;
                // Only links with three or more points are rewritten; links with just two points
                // are left for the model to handle.
                if (last > 1)
                {
                    for (int i = 0; i <= last; i++)
                    {
                        points[i].X += dx;
                        points[i].Y += dy;
                    }
                    // The shifted end points go in as the from and to points, and the slice from
                    // index 1 with length last − 1 covers the intermediate points; every mode is
                    // Ignore.
                    model.ReshapeLink(link, ReshapeLinkStyle.Ignore, points[0], ReshapeLinkMode.Ignore, points, 1, last - 1, points[last], ReshapeLinkMode.Ignore);
                }
            }
        }
    }

    public static void ApplyLayout(IGraphModel model,
                                   GraphLayout layout,
                                   bool redraw)
    {
        layout.Layout();
    }

    public static void BeforeLayout(IGraphModel model,
                                    GraphLayout layout,
                                    bool redraw)
    {
        // The layout stops listening to the model before the model's own BeforeLayout runs, so
        // changes made during layout do not reach the layout's handlers.
        layout.RemoveFromModelEventHandlers(model);
        model.BeforeLayout(layout);
    }

    public static void AfterLayout(IGraphModel model,
                                   GraphLayout layout,
                                   bool redraw)
    {
        model.AfterLayout(layout);
        // The handlers are attached again only after the model's AfterLayout, keeping the same
        // order in reverse.
        layout.AddToModelEventHandlers(model);
    }

    public static int PerformLayout(IGraphModel model, ILayoutProvider layoutProvider,
                                    bool force, bool redraw, bool traverse)
    {
        return PerformLayout(model, layoutProvider, null, force, redraw, traverse);
    }


    public static int PerformLayout(IGraphModel model, ILayoutProvider layoutProvider,
                                    GraphLayout recursiveLayout,
                                    bool force, bool redraw, bool traverse)
    {
        return (0);
    }

    public static void SetContentsAdjusting(IGraphModel model,
                                            bool adjusting,
                                            bool withParents)
    {
    }
}
}
