/*
 * Supplies the candidate orthogonal link shapes for the ShortLinkAlgorithm layout passed to the
 * constructor. It answers one query per pair of node sides and one per relative position of the
 * two nodes. Side-pair queries return fixed static arrays, some switched by whether the nodes
 * overlap or whether the gap between them exceeds twice the bypass distance. Position queries
 * first pick a table through GetPositionArray, which depends on the inherited side filter and the
 * link's fixed connection points, then index it with one or two spacing tests through
 * GetSelectedShapeTypes. IsEnoughSpace recomputes one side's space flag for one-bend shapes before
 * handing all flags to the base check.
 */
using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
    /// <summary>
    ///  This class is in charge of computing orthogonal control points about
    ///  orthogonal link types.
	/// </summary>
    internal sealed class OrthogonalLinkShapeProducer:LinkShapeProducer
    {
        /// <summary>
        /// Bend limit this producer reports through GetMaxNumberOfBends.
        /// </summary>
        internal const int MAX_NUMBER_OF_BENDS=4;

        /// <summary>
        /// The layout goes straight to the base class; this class adds no instance fields, so its
        /// answers come only from static tables, the arguments and inherited members.
        /// </summary>
        internal OrthogonalLinkShapeProducer(ShortLinkAlgorithm layout) : base(layout)
        {
        }

        internal override int GetMaxNumberOfBends()
        {
            return MAX_NUMBER_OF_BENDS;
        }

        /// <summary>
        /// The shape tables are static and returned by reference, so every call and every instance
        /// shares the same array; changing an entry in a returned array would change it for all
        /// later queries.
        /// </summary>
        private static readonly LinkShapeType[]
            TOP_TOP_SIDE_ARRAY =
                        {
                            LinkShapeType.IlvTwoBendTT.instance,
                            LinkShapeType.IlvFourBendTTleft.instance,
                            LinkShapeType.IlvFourBendTTright.instance
                        };
			
        /// <summary>
        /// Same-side pairs ignore both rectangles, the overlap flag and the bypass distance, and
        /// return the same three entries on every call.
        /// </summary>
        protected internal override LinkShapeType[] GetTopToTopSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            return TOP_TOP_SIDE_ARRAY;
        }
			
        /// <summary>
        /// Offered for top-to-bottom links only when the vertical gap is wide enough; it differs
        /// from the next table only by the leading IlvTwoBendTB entry.
        /// </summary>
        private static readonly LinkShapeType[]
            TOP_BOTTOM_SIDE_2and4BENDS_ARRAY =
                        {
                            LinkShapeType.IlvTwoBendTB.instance,
                            LinkShapeType.IlvFourBendTBright.instance,
                            LinkShapeType.IlvFourBendTBleft.instance
                        };
		
        private static readonly LinkShapeType[]
            TOP_BOTTOM_SIDE_4BENDS_ARRAY =
                        {
                            LinkShapeType.IlvFourBendTBright.instance,
                            LinkShapeType.IlvFourBendTBleft.instance
                        };

        protected internal override LinkShapeType[] GetTopToBottomSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            // The gap is measured from the bottom edge of the to node to the top edge of the from
            // node. With to.Y=0, Height=30, from.Y=60 and bypass 10 the gap is 30 > 20, so
            // IlvTwoBendTB is kept; with from.Y=45 the gap is 15 and only the two four-bend
            // entries remain. A gap of exactly twice the bypass distance also takes the shorter
            // table.
            if (fromRect.Y - toRect.Y - toRect.Height > 2 * bypassDistance)
                return TOP_BOTTOM_SIDE_2and4BENDS_ARRAY;
            return TOP_BOTTOM_SIDE_4BENDS_ARRAY;
        }
			
        private static readonly LinkShapeType[]
            TOP_LEFT_SIDE_ARRAY =
                        {
                            LinkShapeType.IlvOneBendTL.instance,
                            LinkShapeType.IlvThreeBendTL.instance
                        };
		
		
        /// <summary>
        /// Used instead of the previous table when the rectangles overlap: the one-bend entry is
        /// dropped and only the overlap variant of the three-bend type is offered.
        /// </summary>
        private static readonly LinkShapeType[]
            TOP_LEFT_SIDE_OVERLAP_ARRAY =
                        {
                            LinkShapeType.IlvThreeBendTL_OVERLAP.instance
                        };

        protected internal override LinkShapeType[] GetTopToLeftSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            // Only the overlap flag decides the result here; the rectangles and the bypass
            // distance are not read.
            if (!isOverlapping)
                return TOP_LEFT_SIDE_ARRAY;
            return TOP_LEFT_SIDE_OVERLAP_ARRAY;
        }
			
        private static readonly LinkShapeType[]
            TOP_RIGHT_SIDE_ARRAY =
                        {
                            LinkShapeType.IlvOneBendTR.instance,
                            LinkShapeType.IlvThreeBendTR.instance
                        };
		
		
        private static readonly LinkShapeType[]
            TOP_RIGHT_SIDE_OVERLAP_ARRAY =
                        {
                            LinkShapeType.IlvThreeBendTR_OVERLAP.instance
                        };

        protected internal override LinkShapeType[] GetTopToRightSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            // Same overlap switch as the top-to-left case, with the right-side tables.
            if (!isOverlapping)
                return TOP_RIGHT_SIDE_ARRAY;
            return TOP_RIGHT_SIDE_OVERLAP_ARRAY;
        }

        private static readonly LinkShapeType[]
            BOTTOM_TOP_SIDE_2and4BENDS_ARRAY =
                        {
                            LinkShapeType.IlvTwoBendBT.instance,
                            LinkShapeType.IlvFourBendBTright.instance,
                            LinkShapeType.IlvFourBendBTleft.instance
                        };

        private static readonly LinkShapeType[]
            BOTTOM_TOP_SIDE_4BENDS_ARRAY =
                        {
                            LinkShapeType.IlvFourBendBTright.instance,
                            LinkShapeType.IlvFourBendBTleft.instance
                        };

        protected internal override LinkShapeType[] GetBottomToTopSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            // Mirror of the top-to-bottom test: the gap runs from the bottom edge of the from node
            // to the top edge of the to node. With from.Y=0, Height=30, to.Y=55 and bypass 10 the
            // gap is 25 > 20, so IlvTwoBendBT is included.
            if (toRect.Y - fromRect.Y - fromRect.Height > 2 * bypassDistance)
                return BOTTOM_TOP_SIDE_2and4BENDS_ARRAY;
            return BOTTOM_TOP_SIDE_4BENDS_ARRAY;
        }
			
        private static readonly LinkShapeType[]
            BOTTOM_BOTTOM_SIDE_ARRAY =
                        {
                            LinkShapeType.IlvTwoBendBB.instance,
                            LinkShapeType.IlvFourBendBBleft.instance,
                            LinkShapeType.IlvFourBendBBright.instance
                        };
			
        /// <summary>
        /// Like the top-to-top case, all arguments are ignored and the three-entry table is
        /// returned unconditionally.
        /// </summary>
        protected internal override LinkShapeType[] GetBottomToBottomSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            return BOTTOM_BOTTOM_SIDE_ARRAY;
        }

        private static readonly LinkShapeType[]
            BOTTOM_LEFT_SIDE_ARRAY =
                        {
                            LinkShapeType.IlvOneBendBL.instance,
                            LinkShapeType.IlvThreeBendBL.instance
                        };
		
        private static readonly LinkShapeType[]
            BOTTOM_LEFT_SIDE_OVERLAP_ARRAY =
                        {
                            LinkShapeType.IlvThreeBendBL_OVERLAP.instance
                        };
			
        protected internal override LinkShapeType[] GetBottomToLeftSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            // Overlap alone selects between the two-entry table and the single overlap variant.
            if (!isOverlapping)
                return BOTTOM_LEFT_SIDE_ARRAY;
            return BOTTOM_LEFT_SIDE_OVERLAP_ARRAY;
        }
		
        private static readonly LinkShapeType[]
            BOTTOM_RIGHT_SIDE_ARRAY =
                        {
                            LinkShapeType.IlvOneBendBR.instance,
                            LinkShapeType.IlvThreeBendBR.instance
                        };

        private static readonly LinkShapeType[]
            BOTTOM_RIGHT_SIDE_OVERLAP_ARRAY =
                        {
                            LinkShapeType.IlvThreeBendBR_OVERLAP.instance
                        };
        protected internal override LinkShapeType[] GetBottomToRightSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            // Same overlap switch, using the bottom-right tables.
            if (!isOverlapping)
                return BOTTOM_RIGHT_SIDE_ARRAY;
            return BOTTOM_RIGHT_SIDE_OVERLAP_ARRAY;
        }
			
        private static readonly LinkShapeType[]
            LEFT_TOP_SIDE_ARRAY =
                        {
                            LinkShapeType.IlvOneBendLT.instance,
                            LinkShapeType.IlvThreeBendLT.instance
                        };
		
        private static readonly LinkShapeType[]
            LEFT_TOP_SIDE_OVERLAP_ARRAY =
                        {
                            LinkShapeType.IlvThreeBendLT_OVERLAP.instance
                        };

			
        protected internal override LinkShapeType[] GetLeftToTopSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            // Same overlap switch, using the left-top tables.
            if (!isOverlapping)
                return LEFT_TOP_SIDE_ARRAY;
            return LEFT_TOP_SIDE_OVERLAP_ARRAY;
        }
			
        private static readonly LinkShapeType[]
            LEFT_BOTTOM_SIDE_ARRAY =
                        {
                            LinkShapeType.IlvOneBendLB.instance,
                            LinkShapeType.IlvThreeBendLB.instance
                        };

        private static readonly LinkShapeType[]
            LEFT_BOTTOM_SIDE_OVERLAP_ARRAY =
                        {
                            LinkShapeType.IlvThreeBendLB_OVERLAP.instance
                        };

        protected internal override LinkShapeType[] GetLeftToBottomSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            // Same overlap switch, using the left-bottom tables.
            if (!isOverlapping)
                return LEFT_BOTTOM_SIDE_ARRAY;
            return LEFT_BOTTOM_SIDE_OVERLAP_ARRAY;
        }
			
        private static readonly LinkShapeType[]
            LEFT_LEFT_SIDE_ARRAY =
                        {
                            LinkShapeType.IlvTwoBendLL.instance,
                            LinkShapeType.IlvFourBendLLleft.instance,
                            LinkShapeType.IlvFourBendLLright.instance
                        };
			
        protected internal override LinkShapeType[] GetLeftToLeftSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            // Same-side pair: every argument is ignored.
            return LEFT_LEFT_SIDE_ARRAY;
        }

        /// <summary>
        /// Horizontal opposite-side pairs carry three four-bend variants instead of two, so the
        /// wide-gap table has four entries and the narrow-gap table three.
        /// </summary>
        private static readonly LinkShapeType[]
            LEFT_RIGHT_SIDE_2and4BENDS_ARRAY =
                        {
                            LinkShapeType.IlvTwoBendLR.instance,
                            LinkShapeType.IlvFourBendLRmiddle.instance,
                            LinkShapeType.IlvFourBendLRtop.instance,
                            LinkShapeType.IlvFourBendLRbottom.instance
                        };
		
        private static readonly LinkShapeType[]
            LEFT_RIGHT_SIDE_4BENDS_ARRAY =
                        {
                            LinkShapeType.IlvFourBendLRmiddle.instance,
                            LinkShapeType.IlvFourBendLRtop.instance,
                            LinkShapeType.IlvFourBendLRbottom.instance
                        };

        protected internal override LinkShapeType[] GetLeftToRightSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            // The horizontal gap from the to node's right edge to the from node's left edge must
            // exceed twice the bypass distance before the two-bend shape is included. With
            // to.X=0, Width=40, from.X=70 and bypass 10, the gap is 30 > 20.
            if (fromRect.X - toRect.X - toRect.Width > 2 * bypassDistance)
                return LEFT_RIGHT_SIDE_2and4BENDS_ARRAY;
            // Otherwise only the three four-bend variants are offered.
            return LEFT_RIGHT_SIDE_4BENDS_ARRAY;
        }
			
        private static readonly LinkShapeType[]
            RIGHT_TOP_SIDE_ARRAY =
                        {
                            LinkShapeType.IlvOneBendRT.instance,
                            LinkShapeType.IlvThreeBendRT.instance
                        };

        private static readonly LinkShapeType[]
            RIGHT_TOP_SIDE_OVERLAP_ARRAY =
                        {
                            LinkShapeType.IlvThreeBendRT_OVERLAP.instance
                        };

        protected internal override LinkShapeType[] GetRightToTopSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            // Same overlap switch, using the right-top tables.
            if (!isOverlapping)
                return RIGHT_TOP_SIDE_ARRAY;
            return RIGHT_TOP_SIDE_OVERLAP_ARRAY;
        }
			
        private static readonly LinkShapeType[]
            RIGHT_BOTTOM_SIDE_ARRAY =
                        {
                            LinkShapeType.IlvOneBendRB.instance,
                            LinkShapeType.IlvThreeBendRB.instance
                        };
		
        private static readonly LinkShapeType[]
            RIGHT_BOTTOM_SIDE_OVERLAP_ARRAY =
                        {
                            LinkShapeType.IlvThreeBendRB_OVERLAP.instance
                        };

        protected internal override LinkShapeType[] GetRightToBottomSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            // Same overlap switch, using the right-bottom tables.
            if (!isOverlapping)
                return RIGHT_BOTTOM_SIDE_ARRAY;
            return RIGHT_BOTTOM_SIDE_OVERLAP_ARRAY;
        }
			
        private static readonly LinkShapeType[]
            RIGHT_LEFT_SIDE_2and4BENDS_ARRAY =
                        {
                            LinkShapeType.IlvTwoBendRL.instance,
                            LinkShapeType.IlvFourBendRLmiddle.instance,
                            LinkShapeType.IlvFourBendRLtop.instance,
                            LinkShapeType.IlvFourBendRLbottom.instance
                        };

        private static readonly LinkShapeType[]
            RIGHT_LEFT_SIDE_4BENDS_ARRAY =
                        {
                            LinkShapeType.IlvFourBendRLmiddle.instance,
                            LinkShapeType.IlvFourBendRLtop.instance,
                            LinkShapeType.IlvFourBendRLbottom.instance
                        };

        protected internal override LinkShapeType[] GetRightToLeftSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            // This mirrors the left-to-right case: the gap is the to node's left edge
            // minus the from node's right edge. The two-bend set is offered only when that
            // difference exceeds twice the bypass distance.
            if (toRect.X - fromRect.X - fromRect.Width > 2 * bypassDistance)
                return RIGHT_LEFT_SIDE_2and4BENDS_ARRAY;
            // Otherwise IlvTwoBendRL is dropped and the three four-bend variants remain.
            return RIGHT_LEFT_SIDE_4BENDS_ARRAY;
        }
			
        private static readonly LinkShapeType[]
            RIGHT_RIGHT_SIDE_ARRAY =
                        {
                            LinkShapeType.IlvTwoBendRR.instance,
                            LinkShapeType.IlvFourBendRRleft.instance,
                            LinkShapeType.IlvFourBendRRright.instance
                        };

        protected internal override LinkShapeType[] GetRightToRightSideTypes(
            InternalRect fromRect,
            InternalRect toRect,
            bool isOverlapping,
            float bypassDistance)
        {
            // Same-side pair: every argument is ignored.
            return RIGHT_RIGHT_SIDE_ARRAY;
        }

        /// <summary>
        /// Holds the eight one-bend, eight two-bend and eight three-bend types, 24 in all; no
        /// four-bend type and none of the overlap variants appear here.
        /// </summary>
        private static readonly LinkShapeType[]
            ALL_QUASI_SELF_INTERGRAPH_LINK_TYPES =
                        {
                            LinkShapeType.IlvOneBendTL.instance,
                            LinkShapeType.IlvOneBendTR.instance,
                            LinkShapeType.IlvOneBendBL.instance,
                            LinkShapeType.IlvOneBendBR.instance,
                            LinkShapeType.IlvOneBendLB.instance,
                            LinkShapeType.IlvOneBendLT.instance,
                            LinkShapeType.IlvOneBendRB.instance,
                            LinkShapeType.IlvOneBendRT.instance,
                            LinkShapeType.IlvTwoBendLL.instance,
                            LinkShapeType.IlvTwoBendRR.instance,
                            LinkShapeType.IlvTwoBendTT.instance,
                            LinkShapeType.IlvTwoBendBB.instance,
                            LinkShapeType.IlvTwoBendBT.instance,
                            LinkShapeType.IlvTwoBendTB.instance,
                            LinkShapeType.IlvTwoBendRL.instance,
                            LinkShapeType.IlvTwoBendLR.instance,
                            LinkShapeType.IlvThreeBendLT.instance,
                            LinkShapeType.IlvThreeBendLB.instance,
                            LinkShapeType.IlvThreeBendRB.instance,
                            LinkShapeType.IlvThreeBendRT.instance,
                            LinkShapeType.IlvThreeBendTL.instance,
                            LinkShapeType.IlvThreeBendTR.instance,
                            LinkShapeType.IlvThreeBendBR.instance,
                            LinkShapeType.IlvThreeBendBL.instance
                        };

        protected internal override LinkShapeType[] GetAllQuasiSelfInterGraphLinkShapeTypes()
        {
            // Returned without consulting any rectangle or link data.
            return ALL_QUASI_SELF_INTERGRAPH_LINK_TYPES;
        }

        /// <summary>
        /// The horizontal test passes when the to node's left edge lies more than twice the bypass
        /// distance right of the from node's right edge; the vertical test passes when the to
        /// node's bottom edge lies more than twice the bypass distance above the from node's top
        /// edge. With from X=0, W=50, Y=100, to X=80, Y=0, H=40 and bypass 10: 60 &gt; 50 and 80
        /// &gt; 40, so both pass and row 3 of the chosen table is returned.
        /// </summary>
        protected internal override LinkShapeType[] GetFromBottomLeftToTopRightPositionTypes(
            LinkData linkData,
            InternalRect fromRect,
            InternalRect toRect,
            float bypassDistance)
        {
            return GetSelectedShapeTypes(
                toRect.X - 2 * bypassDistance > fromRect.X + fromRect.Width,
                fromRect.Y - 2 * bypassDistance > toRect.Y + toRect.Height,
                GetPositionArray(
                linkData,
                OrthoWith4BendsPositionArrays.FROM_BL_TO_TR_POSITION_ARRAY,
                OrthoWithout4BendsPositionArrays.FROM_BL_TO_TR_POSITION_ARRAY));
        }

        /// <summary>
        /// Same horizontal test as the bottom-left case, but the vertical test now requires the to
        /// node's top edge to lie more than twice the bypass distance below the from node's bottom
        /// edge.
        /// </summary>
        protected internal override LinkShapeType[] GetFromTopLeftToBottomRightPositionTypes(
            LinkData linkData,
            InternalRect fromRect,
            InternalRect toRect,
            float bypassDistance)
        {
            return GetSelectedShapeTypes(
                toRect.X - 2 * bypassDistance > fromRect.X + fromRect.Width,
                toRect.Y - 2 * bypassDistance > fromRect.Y + fromRect.Height,
                GetPositionArray(
                linkData,
                OrthoWith4BendsPositionArrays.FROM_TL_TO_BR_POSITION_ARRAY,
                OrthoWithout4BendsPositionArrays.FROM_TL_TO_BR_POSITION_ARRAY));
        }

        /// <summary>
        /// Only the horizontal spacing is tested, so the single-test overload returns row 0 when
        /// the gap is wide and row 1 otherwise.
        /// </summary>
        protected internal override LinkShapeType[] GetFromLeftToRightPositionTypes(
            LinkData linkData,
            InternalRect fromRect,
            InternalRect toRect,
            float bypassDistance)
        {
            return GetSelectedShapeTypes(
                toRect.X - 2 * bypassDistance > fromRect.X + fromRect.Width,
                GetPositionArray(
                linkData,
                OrthoWith4BendsPositionArrays.FROM_L_TO_R_POSITION_ARRAY,
                OrthoWithout4BendsPositionArrays.FROM_L_TO_R_POSITION_ARRAY));
        }

        /// <summary>
        /// Both tests look toward the upper left: the to node's right edge must lie more than twice
        /// the bypass distance left of the from node's left edge, and its bottom edge that far
        /// above the from node's top edge.
        /// </summary>
        protected internal override LinkShapeType[] GetFromBottomRightToTopLeftPositionTypes(
            LinkData linkData,
            InternalRect fromRect,
            InternalRect toRect,
            float bypassDistance)
        {
            return GetSelectedShapeTypes(
                fromRect.X - 2 * bypassDistance > toRect.X + toRect.Width,
                fromRect.Y - 2 * bypassDistance > toRect.Y + toRect.Height,
                GetPositionArray(
                linkData,
                OrthoWith4BendsPositionArrays.FROM_BR_TO_TL_POSITION_ARRAY,
                OrthoWithout4BendsPositionArrays.FROM_BR_TO_TL_POSITION_ARRAY));
        }

        /// <summary>
        /// Horizontal test as in the bottom-right to top-left case; the vertical test requires the
        /// to node's top edge to lie more than twice the bypass distance below the from node's
        /// bottom edge.
        /// </summary>
        protected internal override LinkShapeType[] GetFromTopRightToBottomLeftPositionTypes(
            LinkData linkData,
            InternalRect fromRect,
            InternalRect toRect,
            float bypassDistance)
        {
            return GetSelectedShapeTypes(
                fromRect.X - 2 * bypassDistance > toRect.X + toRect.Width,
                toRect.Y - 2 * bypassDistance > fromRect.Y + fromRect.Height,
                GetPositionArray(
                linkData,
                OrthoWith4BendsPositionArrays.FROM_TR_TO_BL_POSITION_ARRAY,
                OrthoWithout4BendsPositionArrays.FROM_TR_TO_BL_POSITION_ARRAY));
        }

        /// <summary>
        /// Written with the bypass on the to side, but equal to fromRect.X - toRect.X -
        /// toRect.Width &gt; 2 * bypassDistance. With to X=0, W=40, from X=90 and bypass 20: 80
        /// &lt; 90, so row 0 is chosen.
        /// </summary>
        protected internal override LinkShapeType[] GetFromRightToLeftPositionTypes(
            LinkData linkData,
            InternalRect fromRect,
            InternalRect toRect,
            float bypassDistance)
        {
            return GetSelectedShapeTypes(
                toRect.X + toRect.Width + 2 * bypassDistance < fromRect.X,
                GetPositionArray(
                linkData,
                OrthoWith4BendsPositionArrays.FROM_R_TO_L_POSITION_ARRAY,
                OrthoWithout4BendsPositionArrays.FROM_R_TO_L_POSITION_ARRAY));
        }

        /// <summary>
        /// Vertical counterpart of the right-to-left test: true when the to node's bottom edge lies
        /// more than twice the bypass distance above the from node's top edge.
        /// </summary>
        protected internal override LinkShapeType[] GetFromBottomToTopPositionTypes(
            LinkData linkData,
            InternalRect fromRect,
            InternalRect toRect,
            float bypassDistance)
        {
            return GetSelectedShapeTypes(
                toRect.Y + toRect.Height + 2 * bypassDistance < fromRect.Y,
                GetPositionArray(
                linkData,
                OrthoWith4BendsPositionArrays.FROM_B_TO_T_POSITION_ARRAY,
                OrthoWithout4BendsPositionArrays.FROM_B_TO_T_POSITION_ARRAY));
        }

        protected internal override LinkShapeType[] GetFromTopToBottomPositionTypes(
            LinkData linkData,
            InternalRect fromRect,
            InternalRect toRect,
            float bypassDistance)
        {
            // True when the to node's top edge lies more than twice the bypass distance below the
            // from node's bottom edge; row 0 on success, row 1 otherwise.
            return GetSelectedShapeTypes(
                toRect.Y - 2 * bypassDistance > fromRect.Y + fromRect.Height,
                GetPositionArray(
                linkData,
                OrthoWith4BendsPositionArrays.FROM_T_TO_B_POSITION_ARRAY,
                OrthoWithout4BendsPositionArrays.FROM_T_TO_B_POSITION_ARRAY));
        }
			
        /// <summary>
        /// Chooses between two parallel tables of shape arrays that the position methods then
        /// index, so both tables must share the same row layout.
        /// </summary>
        private LinkShapeType[][] GetPositionArray(
            LinkData linkData,
            LinkShapeType[][] arrayWith4Bend,
            LinkShapeType[][] arrayWithout4Bend)
        {
            // The without-4-bend table is used only when the inherited _nodeSideFilter is null and
            // the link has no fixed connection point; either a side filter or a fixed connection
            // point alone switches to the with-4-bend table.
            if (_nodeSideFilter == null &&
                !linkData.HasFixedConnectionPoint())
                return arrayWithout4Bend;
            return arrayWith4Bend;
        }

        /// <summary>
        /// Single-test overload: row 0 when the spacing test passes, row 1 when it fails, so every
        /// table passed here needs at least two rows.
        /// </summary>
        private LinkShapeType[] GetSelectedShapeTypes(
            bool condition,
            LinkShapeType[][] shapeTypesArray)
        {
            if ( condition )
                return shapeTypesArray[0];
            else
                return shapeTypesArray[1];
        }
			
        /// <summary>
        /// Two-test overload, indexing a four-row table by the pair of results: neither test gives
        /// row 0, horizontal only gives 1, vertical only gives 2, both give 3. A target far enough
        /// to the right but not far enough vertically therefore takes row 1.
        /// </summary>
        private LinkShapeType[] GetSelectedShapeTypes(
            bool horizontalCondition,
            bool verticalCondition,
            LinkShapeType[][] shapeTypesArray)
        {
            if (horizontalCondition)
            {
                if (verticalCondition)
                    return shapeTypesArray[3];
                else
                    return shapeTypesArray[1];
            }
            else
            {
                if (verticalCondition)
                    return shapeTypesArray[2];
                else
                    return shapeTypesArray[0];
            }
        }

        /// <summary>
        /// For orthogonal one-bend shapes, one of the four incoming space flags is replaced by a
        /// test against the centre of the subgraph box before the base check runs; for every other
        /// shape the flags reach the base check unchanged.
        /// </summary>
        protected internal override bool IsEnoughSpace(
            LinkData linkData,
            LinkShapeType shapeType,
            InternalRect subgraphBox,
            InternalRect nodeBox,
            float bypassDistance,
            bool enoughSpaceOnLeft,
            bool enoughSpaceOnRight,
            bool enoughSpaceOnTop,
            bool enoughSpaceOnBottom)
        {
            if (shapeType.IsOrthogonal() && shapeType.GetNumberOfBends() == 1)
            {
                // The side tested is the shape's to side when IsQuasiSelfInterGraphLinkOrigin is
                // true, and its from side otherwise.
                int nodeSide = 
                    linkData.IsQuasiSelfInterGraphLinkOrigin() ?
                    shapeType.GetToSide(linkData) :
                    shapeType.GetFromSide(linkData);
                // The flag for the matching side is overwritten, not combined with its incoming
                // value, so a caller's false can become true here and the reverse.
                switch (nodeSide)
                {
                    case 0:
                        // Side 0 sets the left flag: the node's left edge must be at least the
                        // bypass distance right of the subgraph's horizontal centre. With subgraph
                        // X=0, Width=200 and bypass 10 the bound is 110, so a node at X=120 passes
                        // and one at X=100 does not.
                        enoughSpaceOnLeft = nodeBox.X >= subgraphBox.X + subgraphBox.Width * 0.5F + bypassDistance;
                        break;
                    case 1:
                        // Side 1 sets the right flag: the node's right edge must be at least the
                        // bypass distance left of the centre. With the same subgraph the bound is
                        // 90, so a node spanning 40 to 90 passes, since the comparison is
                        // inclusive.
                        enoughSpaceOnRight = nodeBox.X + nodeBox.Width <= subgraphBox.X + subgraphBox.Width * 0.5F - bypassDistance;
                        break;
                    case 2:
                        // Side 2 repeats the left test vertically for the top flag, measuring from
                        // the subgraph's vertical centre.
                        enoughSpaceOnTop = nodeBox.Y >= subgraphBox.Y + subgraphBox.Height * 0.5F + bypassDistance;
                        break;
                    case 3:
                        // Side 3 mirrors the right test vertically for the bottom flag: the node's
                        // bottom edge must sit at least the bypass distance above the vertical
                        // centre.
                        enoughSpaceOnBottom = nodeBox.Y + nodeBox.Height <= subgraphBox.Y + subgraphBox.Height * 0.5F - bypassDistance;
                        break;
                    default:       
                        // Any side value outside 0 to 3 stops the check with an exception rather
                        // than a false result.
                        throw new System.Exception("unsupported node side: " + nodeSide);          
                }   
            }
            // All four flags reach the base check, including the one that may have been replaced
            // above.
            return base.IsEnoughSpace(
                linkData,
                shapeType,
                subgraphBox,
                nodeBox,
                bypassDistance,
                enoughSpaceOnLeft,
                enoughSpaceOnRight,
                enoughSpaceOnTop,
                enoughSpaceOnBottom);
        }
    }
}
