/*
 * Produces the ordered list of candidate LinkShapeType shapes for one link, which the surrounding
 * short-link layout then chooses from. Update copies the layout's filter, bypass distance, minimal
 * final segment length and self-link table into fields. GetAllowedLinkShapes then gathers
 * candidates from one of four sources: the self-link table, the quasi self-intergraph set, a
 * position-based table from a subclass, or the overlap set. ComputeFilteredShapeTypes next keeps
 * only the shapes that match fixed sides and the node-side filter, first with a quick pass and, if
 * that keeps none, with an exhaustive per-side pass. All of this shares the scratch buffer
 * _shapeTypes with its count _counter, plus the per-call link and node fields read by
 * IsAllowedByFilter, so calls on one instance must not interleave.
 */
using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
    /// <summary>
    /// Subclasses supply the concrete candidate tables: sixteen side-pair getters, eight
    /// relative-position getters and the quasi self-intergraph set. This base class only chooses
    /// between those tables, filters them and orders them.
    /// </summary>
    internal abstract class LinkShapeProducer
    {
        internal abstract int GetMaxNumberOfBends();

        /// <summary>
        /// Marker value meaning "no side constraint" for fixedFromSide and fixedToSide. It is
        /// compared by value against the sides returned by LinkData.GetSide,
        /// NodeData.GetSideOfPoint and LinkShapeType.GetFromSide/GetToSide.
        /// </summary>
        private const int NOT_FIXED_SIDE = 5;
        /// <summary>
        /// Set only by Update and cleared by Clean. A null value makes IsAllowedByFilter accept
        /// every side, and it is one of the three conditions that let ComputeFilteredShapeTypes
        /// skip filtering altogether.
        /// </summary>
        protected internal INodeSideFilter _nodeSideFilter;
        /// <summary>
        /// Global bypass distance read from the layout. If the layout gives a negative value,
        /// Update replaces it with _minFinalSegmentLength. GetBypassDistance widens it per link
        /// before any position test uses it.
        /// </summary>
        private float _bypassDistance;
        /// <summary>
        /// Set by Update and again by every GetAllowedLinkShapes call. IsAllowedByFilter reads its
        /// graph model, so it must be non-null whenever a filter is installed.
        /// </summary>
        private ShortLinkAlgorithm _layout;
        /// <summary>
        /// _fromNode, _toNode and _link hold the graph objects of the link currently being
        /// processed. GetAllowedLinkShapes sets them and IsAllowedByFilter hands them to the
        /// node-side filter, so they are only meaningful during that call.
        /// </summary>
        private Object _fromNode;
        private Object _toNode;
        private Object _link;
        /// <summary>
        /// Copied from the layout. It is passed to SortShapeTypes and serves as the fallback bypass
        /// distance when the configured one is negative.
        /// </summary>
        private float _minFinalSegmentLength;
        /// <summary>
        /// Number of valid leading entries in _shapeTypes. It is reset by ClearFilteredShapes and
        /// advanced only by AddShapeIfAcceptedByFilter.
        /// </summary>
        private int _counter;
        /// <summary>
        /// One of the two static four-row tables, chosen by SetGlobalSelfLinkStyle. Each row is a
        /// rotation of the same four shapes, so the row index decides which shape a self-link tries
        /// first.
        /// </summary>
        private LinkShapeType[][] _selfLinkTypes;
        /// <summary>
        /// Shared scratch buffer for the overlap, quasi self-intergraph and filtered results, which
        /// are copied out with CopyShapeTypes before returning. Its capacity is 60 entries, and
        /// writing a 61st throws IndexOutOfRangeException. The exhaustive pass, which can append up
        /// to sixteen subclass arrays, must therefore fit within 60 entries in total.
        /// </summary>
        private readonly LinkShapeType[] _shapeTypes = new LinkShapeType[60];

        /// <summary>
        /// Each side-pair getter returns shapes that start on the first-named side of the origin
        /// and end on the second-named side of the destination. In ComputeAllowedLinkShapes the
        /// exhaustive pass does not re-check a fixed side for shapes coming from these getters, so
        /// a getter whose shapes used other sides would pass a fixed-side constraint unchecked.
        /// </summary>
        protected internal abstract LinkShapeType[] GetTopToTopSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                         /*@ non_null @*/ InternalRect toRect,
                                                                         bool isOverlapping,
                                                                         float bypassDistance);

        protected internal abstract LinkShapeType[] GetTopToBottomSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                            /*@ non_null @*/ InternalRect toRect,
                                                                            bool isOverlapping,
                                                                            float bypassDistance);

        protected internal abstract LinkShapeType[] GetTopToLeftSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                          /*@ non_null @*/ InternalRect toRect,
                                                                          bool isOverlapping,
                                                                          float bypassDistance);

        protected internal abstract LinkShapeType[] GetTopToRightSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                           /*@ non_null @*/ InternalRect toRect,
                                                                           bool isOverlapping,
                                                                           float bypassDistance);

        protected internal abstract LinkShapeType[] GetBottomToTopSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                            /*@ non_null @*/ InternalRect toRect,
                                                                            bool isOverlapping,
                                                                            float bypassDistance);

        protected internal abstract LinkShapeType[] GetBottomToBottomSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                               /*@ non_null @*/ InternalRect toRect,
                                                                               bool isOverlapping,
                                                                               float bypassDistance);

        protected internal abstract LinkShapeType[] GetBottomToLeftSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                             /*@ non_null @*/ InternalRect toRect,
                                                                             bool isOverlapping,
                                                                             float bypassDistance);

        protected internal abstract LinkShapeType[] GetBottomToRightSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                              /*@ non_null @*/ InternalRect toRect,
                                                                              bool isOverlapping,
                                                                              float bypassDistance);

        protected internal abstract LinkShapeType[] GetLeftToTopSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                          /*@ non_null @*/ InternalRect toRect,
                                                                          bool isOverlapping,
                                                                          float bypassDistance);

        protected internal abstract LinkShapeType[] GetLeftToBottomSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                             /*@ non_null @*/ InternalRect toRect,
                                                                             bool isOverlapping,
                                                                             float bypassDistance);

        protected internal abstract LinkShapeType[] GetLeftToLeftSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                           /*@ non_null @*/ InternalRect toRect,
                                                                           bool isOverlapping,
                                                                           float bypassDistance);

        protected internal abstract LinkShapeType[] GetLeftToRightSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                            /*@ non_null @*/ InternalRect toRect,
                                                                            bool isOverlapping,
                                                                            float bypassDistance);

        protected internal abstract LinkShapeType[] GetRightToTopSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                           /*@ non_null @*/ InternalRect toRect,
                                                                           bool isOverlapping,
                                                                           float bypassDistance);

        protected internal abstract LinkShapeType[] GetRightToBottomSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                              /*@ non_null @*/ InternalRect toRect,
                                                                              bool isOverlapping,
                                                                              float bypassDistance);

        protected internal abstract LinkShapeType[] GetRightToLeftSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                            /*@ non_null @*/ InternalRect toRect,
                                                                            bool isOverlapping,
                                                                            float bypassDistance);

        protected internal abstract LinkShapeType[] GetRightToRightSideTypes(/*@ non_null @*/ InternalRect fromRect,
                                                                             /*@ non_null @*/ InternalRect toRect,
                                                                             bool isOverlapping,
                                                                             float bypassDistance);
     
        /// <summary>
        /// Complete candidate set for links between a subgraph box and a node inside it.
        /// GetQuasiSelfInterGraphLinkShapeTypes and ComputeAllowedLinkShapes both start from this
        /// set, and it is returned unchanged whenever space checks reject everything.
        /// </summary>
        protected internal abstract LinkShapeType[] GetAllQuasiSelfInterGraphLinkShapeTypes();
                                                                    
        /// <summary>
        /// The eight position getters are chosen by GetShapeTypesFromRelativePositionOfNodes from
        /// where toRect lies relative to fromRect, beyond bypassDistance, in both directions. Their
        /// array may reach the caller unchanged when no filtering applies.
        /// </summary>
        protected internal abstract LinkShapeType[] GetFromBottomLeftToTopRightPositionTypes(/*@ non_null @*/ LinkData linkData,
                                                                                             /*@ non_null @*/ InternalRect fromRect,
                                                                                             /*@ non_null @*/ InternalRect toRect,
                                                                                             float bypassDistance);

        protected internal abstract LinkShapeType[] GetFromTopLeftToBottomRightPositionTypes(/*@ non_null @*/ LinkData linkData,
                                                                                             /*@ non_null @*/ InternalRect fromRect,
                                                                                             /*@ non_null @*/ InternalRect toRect,
                                                                                             float bypassDistance);

        protected internal abstract LinkShapeType[] GetFromLeftToRightPositionTypes(/*@ non_null @*/ LinkData linkData,
                                                                                    /*@ non_null @*/ InternalRect fromRect,
                                                                                    /*@ non_null @*/ InternalRect toRect,
                                                                                    float bypassDistance);

        protected internal abstract LinkShapeType[] GetFromBottomRightToTopLeftPositionTypes(/*@ non_null @*/ LinkData linkData,
                                                                                             /*@ non_null @*/ InternalRect fromRect,
                                                                                             /*@ non_null @*/ InternalRect toRect,
                                                                                             float bypassDistance);

        protected internal abstract LinkShapeType[] GetFromTopRightToBottomLeftPositionTypes(/*@ non_null @*/ LinkData linkData,
                                                                                             /*@ non_null @*/ InternalRect fromRect,
                                                                                             /*@ non_null @*/ InternalRect toRect,
                                                                                             float bypassDistance);

        protected internal abstract LinkShapeType[] GetFromRightToLeftPositionTypes(/*@ non_null @*/ LinkData linkData,
                                                                                    /*@ non_null @*/ InternalRect fromRect,
                                                                                    /*@ non_null @*/ InternalRect toRect,
                                                                                    float bypassDistance);

        protected internal abstract LinkShapeType[] GetFromBottomToTopPositionTypes(/*@ non_null @*/ LinkData linkData,
                                                                                    /*@ non_null @*/ InternalRect fromRect,
                                                                                    /*@ non_null @*/ InternalRect toRect,
                                                                                    float bypassDistance);

        protected internal abstract LinkShapeType[] GetFromTopToBottomPositionTypes(/*@ non_null @*/ LinkData linkData,
                                                                                    /*@ non_null @*/ InternalRect fromRect,
                                                                                    /*@ non_null @*/ InternalRect toRect,
                                                                                    float bypassDistance);

        /// <summary>
        /// All settings come from Update. An unsupported self-link style in the layout therefore
        /// makes construction throw ArgumentException.
        /// </summary>
        internal LinkShapeProducer(ShortLinkAlgorithm layout)
        {
            Update(layout);
        }

    /**
      * Return the shapes for self-links.
      */

        private LinkShapeType[] GetSelfLinkShapeTypes(/*@ non_null @*/ LinkData linkData)
        {
            // The node's self-link index selects the row, so successive self-links of the same
            // node start with different shapes. For example, with the two-bend table, index 0
            // gives TT first and index 1 gives BB first. IncrementSelfLinkIndex receives the last
            // valid row index, which is 3 for both tables. The returned row is the shared static
            // array itself.
            NodeData nodeData = linkData.GetFromNode();
            int selfLinkIndex = nodeData.GetSelfLinkIndex();
            LinkShapeType[] shapeTypes = _selfLinkTypes[selfLinkIndex];
            nodeData.IncrementSelfLinkIndex(_selfLinkTypes.Length-1);
            return shapeTypes;
        }

        private LinkShapeType[] GetOverlapPositionTypes(InternalRect fromRect,
                                                        InternalRect toRect,
                                                        float bypassDistance)
        {
            // Exactly coincident rectangles give no direction to prefer, so all eight overlap
            // shapes are returned. This is the shared static array, not a copy.
            if (fromRect.X == toRect.X && fromRect.Width == toRect.Width &&
                fromRect.Y == toRect.Y && fromRect.Height == toRect.Height)
            {
                return OVERLAPPING_NODES_TYPES;
            }
        
            // Each flag compares one edge of toRect with the same edge of fromRect.
            // fromWidthIsLess is true when toRect's left edge is further left. fromHeightIsLess is
            // true when its top is smaller. The next two flags compare the right edges and the
            // bottom edges in the same way.
            bool fromWidthIsLess = toRect.X < fromRect.X;
            bool fromHeightIsLess = toRect.Y < fromRect.Y;
            bool fromXPlusWidthIsLess = (toRect.X + toRect.Width) < (fromRect.X + fromRect.Width);
            bool fromYPlusHeightIsLess = (toRect.Y + toRect.Height) < (fromRect.Y + fromRect.Height);

            int counter = 0;

            // Each edge test adds at most one shape, and the order of the tests fixes the order of
            // preference. Example: fromRect (0,0,100,100) and toRect (50,50,100,100) give all four
            // flags false. The else branch adds TR_OVERLAP because toRect's top is not smaller.
            // The left-edge else branch adds LB_OVERLAP because toRect's bottom is not smaller.
            // The result is [TR_OVERLAP, LB_OVERLAP].
            if (fromXPlusWidthIsLess)
            {
                if (fromHeightIsLess)
                {
                    _shapeTypes[counter++] = LinkShapeType.IlvThreeBendRT_OVERLAP.instance;
                }
                if (!fromYPlusHeightIsLess)
                {
                    _shapeTypes[counter++] = LinkShapeType.IlvThreeBendRB_OVERLAP.instance;
                }
            }
            else
            {
                if (!fromHeightIsLess)
                {
                    _shapeTypes[counter++] = LinkShapeType.IlvThreeBendTR_OVERLAP.instance;
                }
                if (fromYPlusHeightIsLess)
                {
                    _shapeTypes[counter++] = LinkShapeType.IlvThreeBendBR_OVERLAP.instance;
                }
            }
    
            if (fromWidthIsLess)
            {
                if (fromYPlusHeightIsLess)
                {
                    _shapeTypes[counter++] = LinkShapeType.IlvThreeBendBL_OVERLAP.instance;
                }
                if (!fromHeightIsLess)
                {
                    _shapeTypes[counter++] = LinkShapeType.IlvThreeBendTL_OVERLAP.instance;
                }
            }
            else
            {
                if (!fromYPlusHeightIsLess)
                {
                    _shapeTypes[counter++] = LinkShapeType.IlvThreeBendLB_OVERLAP.instance;
                }
                if (fromHeightIsLess)
                {
                    _shapeTypes[counter++] = LinkShapeType.IlvThreeBendLT_OVERLAP.instance;
                }
            }

            // No test matches in some containment cases. For example, when toRect is strictly
            // inside fromRect vertically and its right edge lies left of fromRect's right edge,
            // the first pair adds nothing. The full overlap set is then used instead of an empty
            // array.
            if (counter<1)
            {
                return OVERLAPPING_NODES_TYPES;
            }

            // The result is a fresh array, so reusing _shapeTypes later does not change what the
            // caller holds.
            return CopyShapeTypes(_shapeTypes, counter);
        }

        private LinkShapeType[] GetQuasiSelfInterGraphLinkShapeTypes(/*@ non_null @*/ LinkData linkData,
                                                                     /*@ non_null @*/ InternalRect fromRect,
                                                                     /*@ non_null @*/ InternalRect toRect,
                                                                     float bypassDistance)
        {
            InternalRect subgraphBox, nodeBox;
            // The rectangles are renamed by role: one end of the link is the subgraph box and the
            // other is the node inside it. A link flagged as neither is a caller error and ends in
            // the exception below.
            if (linkData.IsQuasiSelfInterGraphLinkOrigin())
            {
                subgraphBox = fromRect;
                nodeBox = toRect;
            }
            else if (linkData.IsQuasiSelfInterGraphLinkDestination())
            {
                subgraphBox = toRect;
                nodeBox = fromRect;
            }
            else
            {
                throw new System.Exception("Internal error: expected quasi self-intergraph link");
            }
            
            // If the subgraph box coincides with the node box, or is no larger than it in both
            // width and height, there is no inner margin to test. All quasi self-intergraph shapes
            // stay candidates.
            if ((subgraphBox.X == nodeBox.X && subgraphBox.Width == nodeBox.Width &&
                subgraphBox.Y == nodeBox.Y && subgraphBox.Height == nodeBox.Height) ||
                (subgraphBox.Width <= nodeBox.Width && subgraphBox.Height <= nodeBox.Height))
            {
                return GetAllQuasiSelfInterGraphLinkShapeTypes();
            }
            
            // A side has room when the gap between the node and the subgraph border on that side
            // is at least bypassDistance. Example: subgraph (0,0,200,200), node (10,50,50,50),
            // bypass 20. The left gap is 10, so left is false. The right edge 60 is at most 180,
            // the top 50 is at least 20, and the bottom 100 is at most 180, so right, top and
            // bottom are true. Shapes touching the left side are then dropped.
            bool enoughSpaceOnLeft = nodeBox.X >= subgraphBox.X + bypassDistance;
            bool enoughSpaceOnRight = (nodeBox.X + nodeBox.Width) <= (subgraphBox.X + subgraphBox.Width) - bypassDistance;
            bool enoughSpaceOnTop = nodeBox.Y >= subgraphBox.Y + bypassDistance;
            bool enoughSpaceOnBottom = (nodeBox.Y + nodeBox.Height) <= (subgraphBox.Y + subgraphBox.Height) - bypassDistance;

            int counter = 0;
            LinkShapeType[] allShapeTypes = GetAllQuasiSelfInterGraphLinkShapeTypes();
            int nofTypes = allShapeTypes.Length;
            // Candidates keep the order of GetAllQuasiSelfInterGraphLinkShapeTypes, so the
            // subclass's preference order survives the space filter.
            for (int i = 0; i < nofTypes; i++)
            {
                LinkShapeType shapeType = allShapeTypes[i];
                if (IsEnoughSpace(linkData, shapeType, subgraphBox, nodeBox, bypassDistance, 
                                  enoughSpaceOnLeft, enoughSpaceOnRight, enoughSpaceOnTop, enoughSpaceOnBottom))
                {
                    _shapeTypes[counter++] = shapeType;
                }
            }
            
            // If space checks reject every shape, the unfiltered set is used so the link always
            // has some candidate.
            if (counter<1)
            {
                return GetAllQuasiSelfInterGraphLinkShapeTypes();
            }

            return CopyShapeTypes(_shapeTypes, counter);
        }

        protected internal virtual bool IsEnoughSpace(LinkData linkData, LinkShapeType shapeType, InternalRect subgraphBox, InternalRect nodeBox, float bypassDistance,
                                                      bool enoughSpaceOnLeft, bool enoughSpaceOnRight, bool enoughSpaceOnTop, bool enoughSpaceOnBottom)
        {
            // A shape qualifies only if both its start side and its end side have room. The sides
            // are asked with linkData because a shape's sides are given relative to that link.
            // Overriders may add further tests, for example on the boxes themselves.
            return(IsEnoughSpace(shapeType.GetFromSide(linkData), enoughSpaceOnLeft, enoughSpaceOnRight, enoughSpaceOnTop, enoughSpaceOnBottom) &&
                   IsEnoughSpace(shapeType.GetToSide(linkData), enoughSpaceOnLeft, enoughSpaceOnRight, enoughSpaceOnTop, enoughSpaceOnBottom));
        }

        private bool IsEnoughSpace(int nodeSide, bool enoughSpaceOnLeft, bool enoughSpaceOnRight, bool enoughSpaceOnTop, bool enoughSpaceOnBottom)
        {
            // Only the four NodeSide values are handled; any other side value from a shape throws.
            switch (nodeSide)
            {
                case NodeSide.LEFT: if (!enoughSpaceOnLeft) return false; break;
                case NodeSide.RIGHT: if (!enoughSpaceOnRight) return false; break;
                case NodeSide.TOP: if (!enoughSpaceOnTop) return false; break;
                case NodeSide.BOTTOM: if (!enoughSpaceOnBottom) return false; break;
                default: throw new System.Exception("unsupported node side: " + nodeSide);
            }
            return true;
        }

        internal void Update(ShortLinkAlgorithm layout)
        {
            // Update can be called again on an existing producer to pick up changed layout
            // parameters. It overwrites the filter, distances and self-link table, but not the
            // per-link fields.
            _layout = layout;
          
        /*
         * Layout parameters
         */
            ShortLinkLayout shortLinkLayout = layout.GetShortLinkLayout();

            _nodeSideFilter = shortLinkLayout.NodeSideFilter;

            _minFinalSegmentLength = shortLinkLayout.MinFinalSegmentLength;
            _bypassDistance = shortLinkLayout.BypassDistance;
            // Example: BypassDistance -1 with MinFinalSegmentLength 10 gives _bypassDistance 10. A
            // non-negative value, including 0, is kept as is.
            if (_bypassDistance < 0)
            {
                _bypassDistance = _minFinalSegmentLength;
            }
    
            // The style is cast to int and then compared with the SelfLinkStyle values. Any style
            // other than the two accepted here makes Update throw ArgumentException.
            SetGlobalSelfLinkStyle((int)shortLinkLayout.SelfLinkStyle);
        }

        protected internal virtual float GetBypassDistance(LinkData linkData, float globalBypassDistance)
        {
            // Thicker links need more clearance. Example: a global distance of 10 and a link width
            // of 2 give 12, which is then used for every position, space and overlap test of that
            // link.
            return globalBypassDistance + linkData.GetLinkWidth();
        }

        private void SetGlobalSelfLinkStyle(int selfLinkStyle)
        {
            // Each accepted style maps to one static four-row table. _selfLinkTypes is only
            // reassigned, never modified, so the static tables stay shared.
            if (selfLinkStyle == (int)SelfLinkStyle.FOUR_LEFT_HEADED_BENDS)
            {
                _selfLinkTypes = TWO_BENDS_SELF_LINK_TYPES;
            }
            else if (selfLinkStyle == (int)SelfLinkStyle.FOUR_RIGHT_HEADED_BENDS)
            {
                _selfLinkTypes = THREE_BENDS_SELF_LINK_TYPES;
            }
            else
            {
                throw new System.ArgumentException("unsupported self-link style: " + selfLinkStyle);
            }
        }
    
    
        internal void Clean()
        {
            // Drops the references to layout objects. _nodeSideFilter stays null until the next
            // Update, so GetAllowedLinkShapes after Clean alone runs without node-side filtering,
            // though it sets _layout and the link fields again.
            _layout = null;
            _link = null;
            _fromNode = null;
            _toNode = null;
            _nodeSideFilter = null;
        }

        /**
         * Return all the allowed LINK shapes between the nodes of linkData
         */

        internal LinkShapeType[] GetAllowedLinkShapes(ShortLinkAlgorithm layout,
                                                      LinkData linkData)
        {
            // The null check comes before any field is touched, so a rejected call leaves the
            // previous per-link state in place.
            if (linkData == null)
            {
                throw new System.ArgumentException("link data cannot be null");
            }

            // These fields are read by IsAllowedByFilter during filtering. They must be set before
            // ComputeFilteredShapeTypes runs.
            _link = linkData.nodeOrLink;
            _layout = layout;
      
            // A missing bounding box is replaced by an empty rectangle at the origin. Later code
            // can then rely on it being non-null.
            if (linkData.boundingBox == null)
            {
                linkData.boundingBox = new InternalRect(0, 0, 0, 0);
            }

    /*
     * Init from and to node
     */

            NodeData fromNodeData = linkData.GetFromNode();
            NodeData toNodeData = linkData.GetToNode();
      
            _fromNode = fromNodeData.nodeOrLink;
            _toNode = toNodeData.nodeOrLink;
      
            // The layout's temporary rectangles receive copies of the nodes' connection rectangles
            // through Reshape. The Add calls below therefore change only these temporaries and not
            // the node data.
            InternalRect fromConnectionRect = layout.GetTempRect1();
            InternalRect toConnectionRect = layout.GetTempRect2();
		  
            InternalRect world = fromNodeData.GetLinkConnectionRect();
            fromConnectionRect.Reshape(world.X, world.Y, world.Width, world.Height);
            world = toNodeData.GetLinkConnectionRect();
            toConnectionRect.Reshape(world.X, world.Y, world.Width, world.Height);

            // A fixed connection point is passed to Add on the copied rectangle. This makes the
            // rectangle used for position tests and for GetSideOfPoint take that point into
            // account.
            bool fromIsFixed = linkData.IsFromPointFixed();
            bool toIsFixed = linkData.IsToPointFixed();
            InternalPoint fixedFromPoint = linkData.GetConnectionPoint(true);
            InternalPoint fixedToPoint = linkData.GetConnectionPoint(false);

            if (fromIsFixed)
            {
                fromConnectionRect.Add(fixedFromPoint);
            }

            if (toIsFixed)
            {
                toConnectionRect.Add(fixedToPoint);
            }

            // A self-link is detected by reference equality of the two node objects. Self-links
            // always count as overlapping nodes, which later skips sorting and, in the exhaustive
            // pass, tries the four-bend overlap shapes first.
            bool selfLink = (_fromNode == _toNode);
            bool isOverlappingNodes = selfLink;
            
            // NOT_FIXED_SIDE indicates that the side is not fixed;
            // if only the point is fixed, the side of the connection point is used
            int fixedFromSide;
            // Priority: an explicitly fixed side, then the side on which a fixed point lies, then
            // no constraint. Example: a link with only its from point fixed, lying on the
            // connection rectangle's left edge, gets the side GetSideOfPoint reports for that
            // point.
            if (linkData.IsFromSideFixed())
            {
                fixedFromSide = linkData.GetSide(true);
            }
            else
            {
                if (fromIsFixed)
                {
                    fixedFromSide = NodeData.GetSideOfPoint(fromConnectionRect, fixedFromPoint);
                }
                else
                {
                    fixedFromSide = NOT_FIXED_SIDE;
                }
            }
            
            int fixedToSide;
            if (linkData.IsToSideFixed())
            {
                fixedToSide = linkData.GetSide(false);
            }
            else
            {
                if (toIsFixed)
                {
                    fixedToSide = NodeData.GetSideOfPoint(toConnectionRect, fixedToPoint);
                }
                else
                {
                    fixedToSide = NOT_FIXED_SIDE;
                }
            }


            LinkShapeType[] shapeTypes = null;
            // The per-link distance is computed once and shared by candidate selection and the
            // exhaustive filtering pass, so both use the same clearance.
            float bypassDistance = GetBypassDistance(linkData, _bypassDistance);
            
            // Self-links use the rotating self-link table. All other links depend on where the two
            // rectangles lie relative to each other.
            if (selfLink)
            {
                shapeTypes = GetSelfLinkShapeTypes(linkData);
            }
            else
            {
                shapeTypes = GetShapeTypesFromRelativePositionOfNodes(linkData, fromConnectionRect, toConnectionRect, bypassDistance);
            }
            
            // This must come after GetShapeTypesFromRelativePositionOfNodes, because that call may
            // have just flagged the link as overlapping. It also picks up a flag already set on
            // the link, since nothing here resets it to false.
            if (linkData.IsOverlapping())
            {
                isOverlappingNodes = true;
            }

            // The candidates are passed in by reference. The result may be that same array when
            // nothing was rejected, or a new compacted array.
            LinkShapeType[] filteredShapeTypes = ComputeFilteredShapeTypes(linkData, shapeTypes, fromConnectionRect, toConnectionRect,
                                                                           fixedFromSide, fixedToSide, isOverlappingNodes, bypassDistance);

            // Overlapping links keep their order. For the others, copyBeforeSort is true exactly
            // when filtering handed back the producer's own array, so an in-place sort would
            // change that array. Fresh copies from CopyShapeTypes are passed with false.
            if (!isOverlappingNodes)
            {
                filteredShapeTypes = SortShapeTypes(filteredShapeTypes, linkData, _minFinalSegmentLength, filteredShapeTypes == shapeTypes);
            }

            return filteredShapeTypes;
        }

        // if the origin and the destination nodes are overlapping,
        // LinkShapeType.IlvFourBendRLtop, LinkShapeType.IlvFourBendRLbottom,
        // LinkShapeType.IlvFourBendBTleft,LinkShapeType.IlvFourBendBTright,
        // LinkShapeType.IlvFourBendLRtop, LinkShapeType.IlvFourBendLRbottom,
        // LinkShapeType.IlvFourBendTBleft, LinkShapeType.IlvFourBendTBright
        // could be good in some "dense graph" cases where there is no a lot of horizontal and vertical space,
        // but they cause a strangely weird layout where the origin and destination nodes are next to each others,
        // which usually does not happen naturally when the origin and destination nodes are respectively in the
        // bottom left of the box and the top right of the box (and so do the other symetrical cases),
        // so they are only tried when the node side filtering rejects the usual shapes.

        private static readonly LinkShapeType[] ADDITIONAL_OVERLAPPING_NODES_TYPES = {
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance, 
                LinkShapeType.IlvFourBendBTleft.instance, LinkShapeType.IlvFourBendBTright.instance, 
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance, 
                LinkShapeType.IlvFourBendTBleft.instance, LinkShapeType.IlvFourBendTBright.instance };

        /**
         * The possible shape types for self-links depend on the self-link style. They are stored in
         * the selfLinkTypes attribute. When a self-link is asked layout, one row is taken from the array and
         * the next self-link of the same node will thus get the next row in the array.
         */
        private static readonly LinkShapeType[][] TWO_BENDS_SELF_LINK_TYPES = {
                new LinkShapeType[] { LinkShapeType.IlvTwoBendTT.instance, 
                                      LinkShapeType.IlvTwoBendBB.instance, 
                                      LinkShapeType.IlvTwoBendLL.instance, 
                                      LinkShapeType.IlvTwoBendRR.instance},
                new LinkShapeType[] { LinkShapeType.IlvTwoBendBB.instance, 
                    LinkShapeType.IlvTwoBendLL.instance, 
                    LinkShapeType.IlvTwoBendRR.instance, 
                    LinkShapeType.IlvTwoBendTT.instance},
                new LinkShapeType[] { LinkShapeType.IlvTwoBendLL.instance, 
                    LinkShapeType.IlvTwoBendRR.instance, 
                    LinkShapeType.IlvTwoBendTT.instance, 
                    LinkShapeType.IlvTwoBendBB.instance},
                new LinkShapeType[] { LinkShapeType.IlvTwoBendRR.instance, 
                    LinkShapeType.IlvTwoBendTT.instance, 
                    LinkShapeType.IlvTwoBendBB.instance, 
                    LinkShapeType.IlvTwoBendLL.instance} };
        /// <summary>
        /// Three-bend counterpart of the table above. Each row rotates the sequence TR, RB, BL, LT
        /// by one position, so four successive self-links on one node each start from a different
        /// corner.
        /// </summary>
        private static readonly LinkShapeType[][] THREE_BENDS_SELF_LINK_TYPES = {
                new LinkShapeType[] { LinkShapeType.IlvThreeBendTR.instance, 
                                      LinkShapeType.IlvThreeBendRB.instance, 
                                      LinkShapeType.IlvThreeBendBL.instance, 
                                      LinkShapeType.IlvThreeBendLT.instance},
                new LinkShapeType[] { LinkShapeType.IlvThreeBendRB.instance, 
                    LinkShapeType.IlvThreeBendBL.instance, 
                    LinkShapeType.IlvThreeBendLT.instance, 
                    LinkShapeType.IlvThreeBendTR.instance},
                new LinkShapeType[] { LinkShapeType.IlvThreeBendBL.instance, 
                    LinkShapeType.IlvThreeBendLT.instance, 
                    LinkShapeType.IlvThreeBendTR.instance, 
                    LinkShapeType.IlvThreeBendRB.instance},
                new LinkShapeType[] { LinkShapeType.IlvThreeBendLT.instance, 
                    LinkShapeType.IlvThreeBendTR.instance, 
                    LinkShapeType.IlvThreeBendRB.instance, 
                    LinkShapeType.IlvThreeBendBL.instance} };
        /// <summary>
        /// The full set of overlap shapes, grouped in pairs that use the same two sides in opposite
        /// order. It is returned by reference when rectangles coincide or when no overlap test
        /// selects a shape.
        /// </summary>
        private static readonly LinkShapeType[] OVERLAPPING_NODES_TYPES = {
                LinkShapeType.IlvThreeBendRT_OVERLAP.instance,
                LinkShapeType.IlvThreeBendTR_OVERLAP.instance,

                LinkShapeType.IlvThreeBendBL_OVERLAP.instance,
                LinkShapeType.IlvThreeBendLB_OVERLAP.instance,

                LinkShapeType.IlvThreeBendLT_OVERLAP.instance,
                LinkShapeType.IlvThreeBendTL_OVERLAP.instance,

                LinkShapeType.IlvThreeBendBR_OVERLAP.instance,
                LinkShapeType.IlvThreeBendRB_OVERLAP.instance
            };

        /**
         * Compute the shape types of the link from the relative position of its nodes:
         * when the distance between the 2 nodes (in x or y) is > bypassDistance,
         * it is possible to bypass the node.
	     *
         * Tell us if the toNodeData shape is top, bottom, left or right from the fromNodeData shape
         */

        private LinkShapeType[] GetShapeTypesFromRelativePositionOfNodes(/*@ non_null @*/ LinkData linkData,
                                                                         /*@ non_null @*/ InternalRect fromRect,
                                                                         /*@ non_null @*/ InternalRect toRect,
                                                                         float bypassDistance)
        {
            // The branches are tested in a fixed order: quasi self-intergraph first, then
            // horizontal separation, then vertical separation, and overlap last. A link separated
            // in both directions therefore takes a diagonal getter from the horizontal branches.
            // Separation must strictly exceed bypassDistance, so a gap exactly equal to it falls
            // through to the next test.
            LinkShapeType[] shapeTypes = null;

            // Quasi self-intergraph links are checked first because their two boxes nest and would
            // otherwise fall into the overlap case.
            if (linkData.IsQuasiSelfInterGraphLinkOrigin() || linkData.IsQuasiSelfInterGraphLinkDestination())
            {
                shapeTypes = GetQuasiSelfInterGraphLinkShapeTypes(linkData, fromRect, toRect, bypassDistance);
            }
            else if (toRect.X > fromRect.X + fromRect.Width + bypassDistance)
            {
                // Example: fromRect (0,0,50,50), toRect (100,-100,50,50), bypass 20. The test 100
                // > 0+50+20 passes, and -100+50+20 = -30 < 0 passes too, so the diagonal getter
                // for a destination at smaller X-larger and Y-smaller position is used.
                if (toRect.Y + toRect.Height + bypassDistance < fromRect.Y)
                {
                    shapeTypes = GetFromBottomLeftToTopRightPositionTypes(linkData, fromRect, toRect, bypassDistance);
                }
                else
                {
                    if (toRect.Y > fromRect.Y + fromRect.Height + bypassDistance)
                    {
                        shapeTypes = GetFromTopLeftToBottomRightPositionTypes(linkData, fromRect, toRect, bypassDistance);
                    }
                    else
                    {
                        shapeTypes = GetFromLeftToRightPositionTypes(linkData, fromRect, toRect, bypassDistance);
                    }
                }
            }
            else if (toRect.X + toRect.Width + bypassDistance < fromRect.X)
            {
                // The destination lies wholly to the left with the gap exceeding bypassDistance.
                // The same three-way vertical split as above picks the upward diagonal, the
                // downward diagonal or the straight leftward table.
                if (toRect.Y + toRect.Height + bypassDistance < fromRect.Y)
                {
                    shapeTypes = GetFromBottomRightToTopLeftPositionTypes(linkData, fromRect, toRect, bypassDistance);
                }
                else
                {
                    if (toRect.Y > fromRect.Y + fromRect.Height + bypassDistance)
                    {
                        shapeTypes = GetFromTopRightToBottomLeftPositionTypes(linkData, fromRect, toRect, bypassDistance);
                    }
                    else
                    {
                        shapeTypes = GetFromRightToLeftPositionTypes(linkData, fromRect, toRect, bypassDistance);
                    }
                }
            }
            else if (toRect.Y + toRect.Height + bypassDistance < fromRect.Y)
            {
                // Reached only when the rectangles are too close horizontally to bypass but are
                // separated vertically, with toRect at smaller Y.
                shapeTypes = GetFromBottomToTopPositionTypes(linkData, fromRect, toRect, bypassDistance);
            }
            else if (toRect.Y > fromRect.Y + fromRect.Height + bypassDistance)
            {
                shapeTypes = GetFromTopToBottomPositionTypes(linkData, fromRect, toRect, bypassDistance);
            }
            else
            {
                // Neither axis has a gap larger than bypassDistance, so the boxes are treated as
                // overlapping. The flag set here is what GetAllowedLinkShapes reads right
                // afterwards to skip sorting and to try overlap-specific shapes in the exhaustive
                // pass.
                shapeTypes = GetOverlapPositionTypes(fromRect, toRect, bypassDistance);

                // Flag the link as overlapping
                linkData.SetOverlapping(true);
            }
            return shapeTypes;
        }

        /// <summary>
        /// Sort the possible shape types.
        /// You can customize this method if you want to have control over how shape types are sorted.
        /// The default implementation returns the shape types unchanged.
        /// </summary>
        /// <param name="shapeTypes">The shape types</param>
        /// <param name="linkData">[in] The link to be laid out</param>
        /// <param name="minFinalSegmentLength">[in] The minimal final segment length</param>
        /// <param name="copyBeforeSort">if the sort must be done on a copy of types</param> 
        /// <returns>The sorted types. </returns>
        protected internal virtual LinkShapeType[] SortShapeTypes(LinkShapeType[] shapeTypes, LinkData linkData, float minFinalSegmentLength, bool copyBeforeSort)
        {
            // The default keeps the filtered order. Overrides receive the array by reference and,
            // when copyBeforeSort is true, should sort a copy rather than the passed array.
            return shapeTypes;
        }
    
        /**
         * Returns the allowed link shapes from the specified set of shapes passing the node side constraints filtering.
         */
        private LinkShapeType[] ComputeFilteredShapeTypes(LinkData linkData, LinkShapeType[] shapeTypes, InternalRect fromRect, InternalRect toRect,
                                                          int fixedFromSide, int fixedToSide, bool isOverlappingNodes, float bypassDistance)
        {
            // With no fixed side and no filter, every candidate is acceptable. The same array is
            // returned, so the caller's identity check yields copyBeforeSort true.
            if (fixedFromSide == NOT_FIXED_SIDE && fixedToSide == NOT_FIXED_SIDE && _nodeSideFilter == null)
            {
                return shapeTypes;
            }

            // quick filtering algorithm
            // it usually works because the types put at the beginning of the shape types array are the one that we'd prefer
            // (so if we did not bother implementing this pass, we'd still be able to pick constrained link shapes at least)
            // this first filter might fail at picking the best choices, and will anyway not generate all constrained shapes
            // but it will generate all constrained shapes for self-links and overlapping nodes,
            // so we usually don't need the long filtering algorithm for them
            ClearFilteredShapes();
            // Quick pass: each candidate is checked against the fixed sides and, for free sides,
            // against the filter. Accepted shapes are appended to _shapeTypes in their original
            // order.
            AddShapeIfAcceptedByFilter(shapeTypes, linkData, fixedFromSide, fixedToSide, true, true);

            // If every candidate passed, the original array is returned rather than a copy,
            // keeping its identity for the later copyBeforeSort check. An empty input gives a
            // counter of 0 and goes on to the exhaustive pass.
            if (_counter == shapeTypes.Length && _counter > 0)
            {
                return shapeTypes;
            }
            
            // A non-null result here is a fresh compacted copy of the accepted subset. A null
            // result means the quick pass kept nothing.
            LinkShapeType[] filteredShapeTypes = GetCompactedFilteredShapes();
            if (filteredShapeTypes == null)
            {
                // long computation of the filtered set of shape types:
                // use a much longer algorithm to always generate all the possible shapes that comply with the node side filter
                filteredShapeTypes = ComputeAllowedLinkShapes(linkData, fromRect, toRect, fixedFromSide, fixedToSide,
                                                              isOverlappingNodes, bypassDistance);
                if (filteredShapeTypes == null)
                {
                    // Reached when even the exhaustive per-side search found no acceptable shape.
                    // The message names the filter and the link's graph object.
                    throw new System.Exception("The filter " + _nodeSideFilter + " has rejected all the combinations of node side for link = " + linkData.nodeOrLink);
                }
            }
            return filteredShapeTypes;
        }
    
        /**
         * The computation of the shape types is a bit different if we have constraint on the node sides:
         * - if the side is constrained, we don't want to try more than one solution (because there is just one possible solution)
         * - if there is a filter, we do not usually/always know in advance if the filter will reject or accept the possible shapes,
         *   so we might need to try many different combinations of node sides
         */
        private LinkShapeType[] ComputeAllowedLinkShapes(LinkData linkData, InternalRect fromRect, InternalRect toRect,
                                                         int fixedFromSide, int fixedToSide,
                                                         bool isOverlappingNodes, float bypassDistance)
        {
            // Resetting the counter discards any leftovers from the quick pass, so the count
            // starts from zero for this search.
            ClearFilteredShapes();

            // Overlapping links first try the four-bend shapes kept out of the normal overlap set.
            // These still honour the fixed sides through the six-argument overload. Only if none
            // passes does the per-side search below run.
            if (isOverlappingNodes)
            {
                AddShapeIfAcceptedByFilter(ADDITIONAL_OVERLAPPING_NODES_TYPES, linkData, fixedFromSide, fixedToSide, true, true);
            }
            else if (linkData.IsQuasiSelfInterGraphLinkOrigin() || linkData.IsQuasiSelfInterGraphLinkDestination())
            {
                // Quasi self-intergraph links first try their complete set with the fixed sides
                // applied, not just the subset that passed the space checks.
                AddShapeIfAcceptedByFilter(GetAllQuasiSelfInterGraphLinkShapeTypes(), linkData, fixedFromSide, fixedToSide, true, true);
            }

            /**
             * no shape accepted?
             * perfom the full computation of allowed link shapes (no optimization possible since there is a filter involved
             * or probably the side fixed)
             **/
            if (_counter == 0)
            {
                // With both sides fixed, only the one matching side-pair table is used, and its
                // shapes are added with no further checks, not even the filter. Any side value
                // outside the four NodeSide values throws ArgumentException.
                if (fixedFromSide != NOT_FIXED_SIDE && fixedToSide != NOT_FIXED_SIDE)
                {
                    // both sides are fixed, self-link or not: for each fixed side, compute the only possible shape types
                    // (cf other if conditions below)
                    switch (fixedFromSide)
                    {
                        case NodeSide.TOP:
                            switch (fixedToSide)
                            {
                                case NodeSide.TOP:
                                    AddShapeIfAcceptedByFilter(GetTopToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                case NodeSide.BOTTOM:
                                    AddShapeIfAcceptedByFilter(GetTopToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                case NodeSide.LEFT:
                                    AddShapeIfAcceptedByFilter(GetTopToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                case NodeSide.RIGHT:
                                    AddShapeIfAcceptedByFilter(GetTopToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                default:
                                    throw new System.ArgumentException("unexpected destination side: " + fixedToSide);
                            }
                            break;
                        case NodeSide.BOTTOM:
                            switch (fixedToSide)
                            {
                                case NodeSide.TOP:
                                    AddShapeIfAcceptedByFilter(GetBottomToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                case NodeSide.BOTTOM:
                                    AddShapeIfAcceptedByFilter(GetBottomToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                case NodeSide.LEFT:
                                    AddShapeIfAcceptedByFilter(GetBottomToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                case NodeSide.RIGHT:
                                    AddShapeIfAcceptedByFilter(GetBottomToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                default:
                                    throw new System.ArgumentException("unexpected destination side: " + fixedToSide);
                            }
                            break;
                        case NodeSide.LEFT:
                            switch (fixedToSide)
                            {
                                case NodeSide.TOP:
                                    AddShapeIfAcceptedByFilter(GetLeftToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                case NodeSide.BOTTOM:
                                    AddShapeIfAcceptedByFilter(GetLeftToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                case NodeSide.LEFT:
                                    AddShapeIfAcceptedByFilter(GetLeftToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                case NodeSide.RIGHT:
                                    AddShapeIfAcceptedByFilter(GetLeftToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                default:
                                    throw new System.ArgumentException("unexpected destination side: " + fixedToSide);
                            }
                            break;
                        case NodeSide.RIGHT:
                            switch (fixedToSide)
                            {
                                case NodeSide.TOP:
                                    AddShapeIfAcceptedByFilter(GetRightToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                case NodeSide.BOTTOM:
                                    AddShapeIfAcceptedByFilter(GetRightToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                case NodeSide.LEFT:
                                    AddShapeIfAcceptedByFilter(GetRightToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                case NodeSide.RIGHT:
                                    AddShapeIfAcceptedByFilter(GetRightToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, false);
                                    break;
                                default:
                                    throw new System.ArgumentException("unexpected destination side: " + fixedToSide);
                            }
                            break;
                        default:
                            throw new System.ArgumentException("unexpected origin side: " + fixedFromSide);
                    }
                }
                else if (fixedFromSide != NOT_FIXED_SIDE)
                {
                    // only origin side is fixed
                    switch (fixedFromSide)
                    {
                        // Only the origin side is fixed: the four tables starting from that side
                        // are tried. Their origin is taken as correct, and only their destination
                        // side goes through the filter. The fall-through branch further down tries
                        // all sixteen tables, filtering both ends.
                        case NodeSide.TOP:
                            AddShapeIfAcceptedByFilter(GetTopToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            AddShapeIfAcceptedByFilter(GetTopToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            AddShapeIfAcceptedByFilter(GetTopToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            AddShapeIfAcceptedByFilter(GetTopToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            break;
                        case NodeSide.BOTTOM:
                            AddShapeIfAcceptedByFilter(GetBottomToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            AddShapeIfAcceptedByFilter(GetBottomToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            AddShapeIfAcceptedByFilter(GetBottomToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            AddShapeIfAcceptedByFilter(GetBottomToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            break;
                        case NodeSide.LEFT:
                            AddShapeIfAcceptedByFilter(GetLeftToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            AddShapeIfAcceptedByFilter(GetLeftToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            AddShapeIfAcceptedByFilter(GetLeftToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            AddShapeIfAcceptedByFilter(GetLeftToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            break;
                        case NodeSide.RIGHT:
                            AddShapeIfAcceptedByFilter(GetRightToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            AddShapeIfAcceptedByFilter(GetRightToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            AddShapeIfAcceptedByFilter(GetRightToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            AddShapeIfAcceptedByFilter(GetRightToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, false, true);
                            break;
                        default:
                            throw new System.ArgumentException("unsupported fixed origin side: " + fixedFromSide);
                    }
                }
                else if (fixedToSide != NOT_FIXED_SIDE)
                {
                    // only destination side is fixed
                    switch (fixedToSide)
                    {
                        // Only the destination side is fixed: the four tables ending on that side
                        // are tried. Only their origin side goes through the filter.
                        case NodeSide.TOP:
                            AddShapeIfAcceptedByFilter(GetTopToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            AddShapeIfAcceptedByFilter(GetBottomToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            AddShapeIfAcceptedByFilter(GetLeftToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            AddShapeIfAcceptedByFilter(GetRightToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            break;
                        case NodeSide.BOTTOM:
                            AddShapeIfAcceptedByFilter(GetTopToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            AddShapeIfAcceptedByFilter(GetBottomToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            AddShapeIfAcceptedByFilter(GetLeftToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            AddShapeIfAcceptedByFilter(GetRightToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            break;
                        case NodeSide.LEFT:
                            AddShapeIfAcceptedByFilter(GetTopToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            AddShapeIfAcceptedByFilter(GetBottomToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            AddShapeIfAcceptedByFilter(GetLeftToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            AddShapeIfAcceptedByFilter(GetRightToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            break;
                        case NodeSide.RIGHT:
                            AddShapeIfAcceptedByFilter(GetTopToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            AddShapeIfAcceptedByFilter(GetBottomToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            AddShapeIfAcceptedByFilter(GetLeftToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            AddShapeIfAcceptedByFilter(GetRightToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, false);
                            break;
                        default:
                            throw new System.ArgumentException("unsupported fixed destination side: " + fixedToSide);
                    }
                }
                else
                {
                    // no side is fixed: compute all combinations
                    AddShapeIfAcceptedByFilter(GetTopToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetTopToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetTopToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetTopToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetBottomToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetBottomToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetBottomToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetBottomToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetLeftToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetLeftToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetLeftToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetLeftToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetRightToTopSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetRightToBottomSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetRightToLeftSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                    AddShapeIfAcceptedByFilter(GetRightToRightSideTypes(fromRect, toRect, isOverlappingNodes, bypassDistance), linkData, true, true);
                }
            }
            // This returns null when no pass accepted anything, which ComputeFilteredShapeTypes
            // turns into an exception.
            return GetCompactedFilteredShapes();
        }



        private void ClearFilteredShapes()
        {
            // Only the count is reset. Stale entries beyond _counter stay in the buffer but are
            // never read, because every reader stops at _counter.
            _counter = 0;
        }

        private LinkShapeType[] GetCompactedFilteredShapes()
        {
            // Null, rather than an empty array, signals "nothing accepted" to both callers.
            if (_counter < 1)
            {
              return null;
            }
            return CopyShapeTypes(_shapeTypes, _counter);
        }

        protected internal LinkShapeType[] CopyShapeTypes(LinkShapeType[] oldShapeTypes, int counter) 
        {
            // The new array has exactly counter entries. A counter of 0 gives an empty array, and
            // Array.Copy throws ArgumentException when counter exceeds the source length.
            LinkShapeType[] compactedType = new LinkShapeType[counter];
            System.Array.Copy(oldShapeTypes, 0, compactedType, 0, counter);
            return compactedType;
        }

        private void AddShapeIfAcceptedByFilter(LinkShapeType[] shapes, LinkData linkData, bool checkOrigin, bool checkDestination)
        {
            // Passing NOT_FIXED_SIDE for both ends means every checked side is judged by the
            // node-side filter instead of by equality with a fixed side.
            AddShapeIfAcceptedByFilter(shapes, linkData, NOT_FIXED_SIDE, NOT_FIXED_SIDE, checkOrigin, checkDestination);
        }

        private void AddShapeIfAcceptedByFilter(LinkShapeType[] shapes, LinkData linkData, int fixedFromSide, int fixedToSide, bool checkOrigin, bool checkDestination)
        {
            // Shapes are appended in input order with no duplicate check. A shape returned by two
            // tables in the exhaustive pass therefore appears twice.
            int nofShapes = shapes.Length;
            for (int i=0; i<nofShapes; i++) 
            {
                LinkShapeType shape = shapes[i];

                // For an end that is not checked, the shape is taken as acceptable for that end.
                // With both checks off, every shape is appended.
                bool accepted = true;
                int side;
                
                // check if allowed node side for origin
                if (checkOrigin)
                {
                    side = shape.GetFromSide(linkData);
                    // A free side is judged by the filter. A fixed side only has to equal the
                    // fixed value, and the filter is not consulted for it.
                    if (fixedFromSide == NOT_FIXED_SIDE) // not fixed, default behavior: compute filter
                    {
                        if (!IsAllowedByFilter(side, true))
                        {
                            accepted = false;
                        }
                    }
                    else // just check if it's the same side
                    {
                        if (side != fixedFromSide)
                        {
                            accepted = false;
                        }
                    }
                }

                // check if allowed node side for destination
                if (accepted)
                {
                    // The destination is examined only after the origin passed, which also spares
                    // a filter call for shapes already rejected.
                    if (checkDestination)
                    {
                        side = shape.GetToSide(linkData);
                        if (fixedToSide == NOT_FIXED_SIDE) // not fixed, default behavior: compute filter
                        {
                            if (!IsAllowedByFilter(side, false))
                            {
                                accepted = false;
                            }
                        }
                        else // just check if it's the same side
                        {
                            if (side != fixedToSide)
                            {
                                accepted = false;
                            }
                        }
                    }
                    
                    if (accepted)
                    {
                        // Appending advances _counter. The 60-entry capacity of _shapeTypes bounds
                        // how many shapes one pass can collect.
                        _shapeTypes[_counter++] = shape;
                    }
                }
            }
        }

        private bool IsAllowedByFilter(int side, bool origin)
        {
            // Without a filter, every side is allowed.
            if (_nodeSideFilter == null)
            {
                // no filter
                return true;
            }

            Object link = _link;
            IGraphModel graphModel = _layout.GetGraphModel();
            Object node = origin ? _fromNode : _toNode;
            // When the layout works on a SubgraphData view, the link and node are mapped to their
            // original objects, and the node's original graph model is used. This happens only
            // when both originals exist; otherwise the filter receives the layout's own objects
            // and model. The int side is cast to NodeSide for the filter call.
            if (graphModel is SubgraphData)
            {
                SubgraphData subgraphData = (SubgraphData)graphModel;
                Object linkOrig = subgraphData.GetOriginal(link);
                Object nodeOrig = subgraphData.GetOriginal(node);
                if (linkOrig != null && nodeOrig != null)
                {
                    graphModel = subgraphData.GetOriginalGraphModel(node);
                    link = linkOrig;
                    node = nodeOrig;
                }
            }

            // call external method
            return _nodeSideFilter.Accept(graphModel, link, origin, node, (NodeSide)side);
        }
    }
}
