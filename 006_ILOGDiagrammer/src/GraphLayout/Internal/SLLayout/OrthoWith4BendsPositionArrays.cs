
/*
 * Holds eight fixed lookup tables, each a jagged array of LinkShapeType objects read from the
 * `instance` member of nested LinkShapeType types. The four diagonal-named tables (FROM_BL_TO_TR,
 * FROM_BR_TO_TL, FROM_TL_TO_BR, FROM_TR_TO_BL) have four rows each, and the four straight-named
 * tables (FROM_L_TO_R, FROM_R_TO_L, FROM_B_TO_T, FROM_T_TO_B) have two rows each. Each row is an
 * ordered list grouped as OneBend, TwoBend, ThreeBend, then FourBend entries, and rows of one
 * table differ in which extra FourBend entries they hold and in their order. Nothing here reads
 * the tables: a caller picks a table and a row index and walks that row by position. The static
 * initializer builds every array once, and the same shape objects are shared by many rows and
 * tables.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
    /// <summary>
    /// Carries only static tables plus an empty constructor, so an instance holds no state of its
    /// own and members are reached through the type name. Each field is readonly, which stops the
    /// outer array reference from being replaced after type initialization. C# readonly does not
    /// freeze contents, though: the slots of the outer and inner arrays stay writable. The arrays
    /// are shared rather than copied per caller, so any write through a field would be seen by
    /// every later reader of that table.
    /// </summary>
    internal sealed class OrthoWith4BendsPositionArrays
    {
        
        /// <summary>
        /// Takes no arguments and sets nothing. The tables are static, so the type's static
        /// initializer fills them on first use of the type, whether or not this constructor is ever
        /// called. Each element holds the reference that its `instance` member held at that moment;
        /// the tables do not read those members again later.
        /// </summary>
        public OrthoWith4BendsPositionArrays()
        {
        }

        /// <summary>
        /// Four rows indexed 0 to 3, of lengths 24, 25, 25 and 26, so a loop must use each row's
        /// own Length; index 4 or above throws IndexOutOfRangeException. Every row starts with
        /// OneBendRB then OneBendTL, holds the same six TwoBend and eight ThreeBend entries in
        /// differing orders, and ends with the same eight FourBend entries. Row 1 adds
        /// IlvFourBendLRmiddle and moves IlvTwoBendRL to the front of its TwoBend group. Row 2 adds
        /// IlvFourBendBTmiddle and moves IlvTwoBendTB forward. Row 3 adds both middle entries and
        /// leads with RL then TB.
        /// </summary>
        internal static readonly LinkShapeType[][] FROM_BL_TO_TR_POSITION_ARRAY = new LinkShapeType[][] {
            new LinkShapeType[] {LinkShapeType.IlvOneBendRB.instance, LinkShapeType.IlvOneBendTL.instance,
                LinkShapeType.IlvTwoBendTT.instance, LinkShapeType.IlvTwoBendBB.instance,
                LinkShapeType.IlvTwoBendRR.instance, LinkShapeType.IlvTwoBendLL.instance,
                LinkShapeType.IlvTwoBendRL.instance, LinkShapeType.IlvTwoBendTB.instance,
                LinkShapeType.IlvThreeBendLT.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvThreeBendBR.instance, LinkShapeType.IlvThreeBendTR.instance,
                LinkShapeType.IlvThreeBendRT.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvThreeBendRB.instance, LinkShapeType.IlvThreeBendTL.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvOneBendRB.instance, LinkShapeType.IlvOneBendTL.instance,
                LinkShapeType.IlvTwoBendRL.instance, LinkShapeType.IlvTwoBendTT.instance,
                LinkShapeType.IlvTwoBendBB.instance, LinkShapeType.IlvTwoBendRR.instance,
                LinkShapeType.IlvTwoBendLL.instance, LinkShapeType.IlvTwoBendTB.instance,
                LinkShapeType.IlvThreeBendRT.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvThreeBendLT.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvThreeBendBR.instance, LinkShapeType.IlvThreeBendTR.instance,
                LinkShapeType.IlvThreeBendTL.instance, LinkShapeType.IlvThreeBendRB.instance,
                LinkShapeType.IlvFourBendLRmiddle.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvOneBendRB.instance, LinkShapeType.IlvOneBendTL.instance,
                LinkShapeType.IlvTwoBendTB.instance, LinkShapeType.IlvTwoBendTT.instance,
                LinkShapeType.IlvTwoBendBB.instance, LinkShapeType.IlvTwoBendRR.instance,
                LinkShapeType.IlvTwoBendLL.instance, LinkShapeType.IlvTwoBendRL.instance,
                LinkShapeType.IlvThreeBendTR.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvThreeBendBR.instance, LinkShapeType.IlvThreeBendLT.instance,
                LinkShapeType.IlvThreeBendTL.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvThreeBendRT.instance, LinkShapeType.IlvThreeBendRB.instance,
                LinkShapeType.IlvFourBendBTmiddle.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvOneBendRB.instance, LinkShapeType.IlvOneBendTL.instance,
                LinkShapeType.IlvTwoBendRL.instance, LinkShapeType.IlvTwoBendTB.instance,
                LinkShapeType.IlvTwoBendTT.instance, LinkShapeType.IlvTwoBendBB.instance,
                LinkShapeType.IlvTwoBendRR.instance, LinkShapeType.IlvTwoBendLL.instance,
                LinkShapeType.IlvThreeBendTL.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvThreeBendRT.instance, LinkShapeType.IlvThreeBendRB.instance,
                LinkShapeType.IlvThreeBendBR.instance, LinkShapeType.IlvThreeBendTR.instance,
                LinkShapeType.IlvThreeBendLT.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvFourBendLRmiddle.instance,
                LinkShapeType.IlvFourBendBTmiddle.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance}};

        
        /// <summary>
        /// Same 24/25/25/26 row shape as FROM_BL_TO_TR_POSITION_ARRAY, with OneBendTR and OneBendLB
        /// leading each row and LR taking the place of RL among the TwoBend entries. The pairing of
        /// row and middle entry differs from that table. Here row 1 adds IlvFourBendBTmiddle with
        /// LR moved first, and row 2 adds IlvFourBendRLmiddle with TB moved first. Row 3 carries
        /// RLmiddle then BTmiddle and leads with LR, TB. The same row index therefore does not give
        /// the same extra FourBend entry across the diagonal tables, and swapping rows changes
        /// which extras a given index yields.
        /// </summary>
        internal static readonly LinkShapeType[][] FROM_BR_TO_TL_POSITION_ARRAY = new LinkShapeType[][] {
            new LinkShapeType[] {LinkShapeType.IlvOneBendTR.instance, LinkShapeType.IlvOneBendLB.instance,
                LinkShapeType.IlvTwoBendTT.instance, LinkShapeType.IlvTwoBendBB.instance,
                LinkShapeType.IlvTwoBendRR.instance, LinkShapeType.IlvTwoBendLL.instance,
                LinkShapeType.IlvTwoBendLR.instance, LinkShapeType.IlvTwoBendTB.instance,
                LinkShapeType.IlvThreeBendTL.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvThreeBendRT.instance, LinkShapeType.IlvThreeBendRB.instance,
                LinkShapeType.IlvThreeBendBR.instance, LinkShapeType.IlvThreeBendTR.instance,
                LinkShapeType.IlvThreeBendLT.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvOneBendTR.instance, LinkShapeType.IlvOneBendLB.instance,
                LinkShapeType.IlvTwoBendLR.instance, LinkShapeType.IlvTwoBendTT.instance,
                LinkShapeType.IlvTwoBendBB.instance, LinkShapeType.IlvTwoBendRR.instance,
                LinkShapeType.IlvTwoBendLL.instance, LinkShapeType.IlvTwoBendTB.instance,
                LinkShapeType.IlvThreeBendBR.instance, LinkShapeType.IlvThreeBendTL.instance,
                LinkShapeType.IlvThreeBendBL.instance, LinkShapeType.IlvThreeBendRT.instance,
                LinkShapeType.IlvThreeBendRB.instance, LinkShapeType.IlvThreeBendTR.instance,
                LinkShapeType.IlvThreeBendLT.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvFourBendBTmiddle.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvOneBendTR.instance, LinkShapeType.IlvOneBendLB.instance,
                LinkShapeType.IlvTwoBendTB.instance, LinkShapeType.IlvTwoBendTT.instance,
                LinkShapeType.IlvTwoBendBB.instance, LinkShapeType.IlvTwoBendRR.instance,
                LinkShapeType.IlvTwoBendLL.instance, LinkShapeType.IlvTwoBendLR.instance,
                LinkShapeType.IlvThreeBendLT.instance, LinkShapeType.IlvThreeBendTL.instance,
                LinkShapeType.IlvThreeBendBL.instance, LinkShapeType.IlvThreeBendRT.instance,
                LinkShapeType.IlvThreeBendRB.instance, LinkShapeType.IlvThreeBendBR.instance,
                LinkShapeType.IlvThreeBendTR.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvFourBendRLmiddle.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvOneBendTR.instance, LinkShapeType.IlvOneBendLB.instance,
                LinkShapeType.IlvTwoBendLR.instance, LinkShapeType.IlvTwoBendTB.instance,
                LinkShapeType.IlvTwoBendTT.instance, LinkShapeType.IlvTwoBendBB.instance,
                LinkShapeType.IlvTwoBendRR.instance, LinkShapeType.IlvTwoBendLL.instance,
                LinkShapeType.IlvThreeBendBR.instance, LinkShapeType.IlvThreeBendTR.instance,
                LinkShapeType.IlvThreeBendLT.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvThreeBendTL.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvThreeBendRT.instance, LinkShapeType.IlvThreeBendRB.instance,
                LinkShapeType.IlvFourBendRLmiddle.instance,
                LinkShapeType.IlvFourBendBTmiddle.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance}};
        
        /// <summary>
        /// Rows start with OneBendBL then OneBendRT, and the TwoBend group holds BT rather than TB,
        /// with RL and BT as the entries moved forward. Row 0 (24 entries) has no middle entry and
        /// keeps RL and BT at the end of its TwoBend group, after TT, BB, RR and LL. Row 1 (25)
        /// adds IlvFourBendTBmiddle and leads with RL, and row 2 (25) adds IlvFourBendLRmiddle and
        /// leads with BT. Row 3 (26) adds LRmiddle then TBmiddle and leads with RL, BT. Every row
        /// holds the same eight ThreeBend entries, only reordered.
        /// </summary>
        internal static readonly LinkShapeType[][] FROM_TL_TO_BR_POSITION_ARRAY = new LinkShapeType[][] {
            new LinkShapeType[] {LinkShapeType.IlvOneBendBL.instance, LinkShapeType.IlvOneBendRT.instance,
                LinkShapeType.IlvTwoBendTT.instance, LinkShapeType.IlvTwoBendBB.instance,
                LinkShapeType.IlvTwoBendRR.instance, LinkShapeType.IlvTwoBendLL.instance,
                LinkShapeType.IlvTwoBendRL.instance, LinkShapeType.IlvTwoBendBT.instance,
                LinkShapeType.IlvThreeBendLT.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvThreeBendTR.instance, LinkShapeType.IlvThreeBendBR.instance,
                LinkShapeType.IlvThreeBendRB.instance, LinkShapeType.IlvThreeBendRT.instance,
                LinkShapeType.IlvThreeBendTL.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvOneBendBL.instance, LinkShapeType.IlvOneBendRT.instance,
                LinkShapeType.IlvTwoBendRL.instance, LinkShapeType.IlvTwoBendTT.instance,
                LinkShapeType.IlvTwoBendBB.instance, LinkShapeType.IlvTwoBendRR.instance,
                LinkShapeType.IlvTwoBendLL.instance, LinkShapeType.IlvTwoBendBT.instance,
                LinkShapeType.IlvThreeBendRB.instance, LinkShapeType.IlvThreeBendLT.instance,
                LinkShapeType.IlvThreeBendLB.instance, LinkShapeType.IlvThreeBendTR.instance,
                LinkShapeType.IlvThreeBendBR.instance, LinkShapeType.IlvThreeBendRT.instance,
                LinkShapeType.IlvThreeBendTL.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvFourBendTBmiddle.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvOneBendBL.instance, LinkShapeType.IlvOneBendRT.instance,
                LinkShapeType.IlvTwoBendBT.instance, LinkShapeType.IlvTwoBendTT.instance,
                LinkShapeType.IlvTwoBendBB.instance, LinkShapeType.IlvTwoBendRR.instance,
                LinkShapeType.IlvTwoBendLL.instance, LinkShapeType.IlvTwoBendRL.instance,
                LinkShapeType.IlvThreeBendTL.instance, LinkShapeType.IlvThreeBendLT.instance,
                LinkShapeType.IlvThreeBendLB.instance, LinkShapeType.IlvThreeBendTR.instance,
                LinkShapeType.IlvThreeBendBR.instance, LinkShapeType.IlvThreeBendRB.instance,
                LinkShapeType.IlvThreeBendRT.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvFourBendLRmiddle.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvOneBendBL.instance, LinkShapeType.IlvOneBendRT.instance,
                LinkShapeType.IlvTwoBendRL.instance, LinkShapeType.IlvTwoBendBT.instance,
                LinkShapeType.IlvTwoBendTT.instance, LinkShapeType.IlvTwoBendBB.instance,
                LinkShapeType.IlvTwoBendRR.instance, LinkShapeType.IlvTwoBendLL.instance,
                LinkShapeType.IlvThreeBendRB.instance, LinkShapeType.IlvThreeBendRT.instance,
                LinkShapeType.IlvThreeBendTL.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvThreeBendLT.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvThreeBendTR.instance, LinkShapeType.IlvThreeBendBR.instance,
                LinkShapeType.IlvFourBendLRmiddle.instance,
                LinkShapeType.IlvFourBendTBmiddle.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance}};
        
        /// <summary>
        /// Rows start with OneBendLT then OneBendBR, and the moved TwoBend entries are LR and BT.
        /// Row 1 adds IlvFourBendTBmiddle with LR leading, row 2 adds IlvFourBendRLmiddle with BT
        /// leading, and row 3 adds RLmiddle then TBmiddle with LR, BT leading, giving lengths 24,
        /// 25, 25 and 26. In all four diagonal tables, the last eight entries of every row are the
        /// same FourBend objects in the same order: BTright, BTleft, TBright, TBleft, RLtop,
        /// RLbottom, LRtop, LRbottom. Those references therefore appear in sixteen rows, and any
        /// state held on one of them is shared by all those rows.
        /// </summary>
        internal static readonly LinkShapeType[][] FROM_TR_TO_BL_POSITION_ARRAY = new LinkShapeType[][] {
            new LinkShapeType[] {LinkShapeType.IlvOneBendLT.instance, LinkShapeType.IlvOneBendBR.instance,
                LinkShapeType.IlvTwoBendTT.instance, LinkShapeType.IlvTwoBendBB.instance,
                LinkShapeType.IlvTwoBendRR.instance, LinkShapeType.IlvTwoBendLL.instance,
                LinkShapeType.IlvTwoBendLR.instance, LinkShapeType.IlvTwoBendBT.instance,
                LinkShapeType.IlvThreeBendTL.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvThreeBendRB.instance, LinkShapeType.IlvThreeBendRT.instance,
                LinkShapeType.IlvThreeBendTR.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvThreeBendBR.instance, LinkShapeType.IlvThreeBendLT.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvOneBendLT.instance, LinkShapeType.IlvOneBendBR.instance,
                LinkShapeType.IlvTwoBendLR.instance, LinkShapeType.IlvTwoBendTT.instance,
                LinkShapeType.IlvTwoBendBB.instance, LinkShapeType.IlvTwoBendRR.instance,
                LinkShapeType.IlvTwoBendLL.instance, LinkShapeType.IlvTwoBendBT.instance,
                LinkShapeType.IlvThreeBendTR.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvThreeBendTL.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvThreeBendRB.instance, LinkShapeType.IlvThreeBendRT.instance,
                LinkShapeType.IlvThreeBendLT.instance, LinkShapeType.IlvThreeBendBR.instance,
                LinkShapeType.IlvFourBendTBmiddle.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvOneBendLT.instance, LinkShapeType.IlvOneBendBR.instance,
                LinkShapeType.IlvTwoBendBT.instance, LinkShapeType.IlvTwoBendTT.instance,
                LinkShapeType.IlvTwoBendBB.instance, LinkShapeType.IlvTwoBendRR.instance,
                LinkShapeType.IlvTwoBendLL.instance, LinkShapeType.IlvTwoBendLR.instance,
                LinkShapeType.IlvThreeBendRT.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvThreeBendRB.instance, LinkShapeType.IlvThreeBendTL.instance,
                LinkShapeType.IlvThreeBendLT.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvThreeBendTR.instance, LinkShapeType.IlvThreeBendBR.instance,
                LinkShapeType.IlvFourBendRLmiddle.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvOneBendLT.instance, LinkShapeType.IlvOneBendBR.instance,
                LinkShapeType.IlvTwoBendLR.instance, LinkShapeType.IlvTwoBendBT.instance,
                LinkShapeType.IlvTwoBendTT.instance, LinkShapeType.IlvTwoBendBB.instance,
                LinkShapeType.IlvTwoBendRR.instance, LinkShapeType.IlvTwoBendLL.instance,
                LinkShapeType.IlvThreeBendLT.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvThreeBendTR.instance, LinkShapeType.IlvThreeBendBR.instance,
                LinkShapeType.IlvThreeBendRB.instance, LinkShapeType.IlvThreeBendRT.instance,
                LinkShapeType.IlvThreeBendTL.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvFourBendRLmiddle.instance,
                LinkShapeType.IlvFourBendTBmiddle.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance}};

        
        /// <summary>
        /// Two rows only, of 19 and 17 entries, and no OneBend entries; index 2 or above throws
        /// IndexOutOfRangeException. Both rows hold TwoBendRL, TT and BB, then four ThreeBend
        /// _OVERLAP entries followed by four plain ThreeBend entries, in the same order in both
        /// rows. Row 0 lists RL first and includes IlvFourBendTBmiddle and IlvFourBendBTmiddle. Row
        /// 1 moves RL after TT and BB and drops the two middle entries, leaving six FourBend
        /// entries. Neither row contains IlvFourBendRLtop or IlvFourBendRLbottom, which every
        /// diagonal row carries.
        /// </summary>
        internal static readonly LinkShapeType[][] FROM_L_TO_R_POSITION_ARRAY = new LinkShapeType[][] {
            new LinkShapeType[] {LinkShapeType.IlvTwoBendRL.instance, LinkShapeType.IlvTwoBendTT.instance,
                LinkShapeType.IlvTwoBendBB.instance,

                LinkShapeType.IlvThreeBendTR_OVERLAP.instance,
                LinkShapeType.IlvThreeBendBR_OVERLAP.instance,
                LinkShapeType.IlvThreeBendLB_OVERLAP.instance,
                LinkShapeType.IlvThreeBendLT_OVERLAP.instance,
                LinkShapeType.IlvThreeBendRB.instance, LinkShapeType.IlvThreeBendRT.instance,
                LinkShapeType.IlvThreeBendTL.instance, LinkShapeType.IlvThreeBendBL.instance,

                LinkShapeType.IlvFourBendTBmiddle.instance, LinkShapeType.IlvFourBendBTmiddle.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvTwoBendTT.instance, LinkShapeType.IlvTwoBendBB.instance,
                LinkShapeType.IlvTwoBendRL.instance,

                LinkShapeType.IlvThreeBendTR_OVERLAP.instance,
                LinkShapeType.IlvThreeBendBR_OVERLAP.instance,
                LinkShapeType.IlvThreeBendLB_OVERLAP.instance,
                LinkShapeType.IlvThreeBendLT_OVERLAP.instance,
                LinkShapeType.IlvThreeBendRB.instance, LinkShapeType.IlvThreeBendRT.instance,
                LinkShapeType.IlvThreeBendTL.instance, LinkShapeType.IlvThreeBendBL.instance,

                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance}};
        
        /// <summary>
        /// Laid out like FROM_L_TO_R_POSITION_ARRAY: rows of 19 and 17 entries, three TwoBend
        /// entries, eight ThreeBend entries (four _OVERLAP, then four plain), then FourBend tails.
        /// TwoBendLR stands in place of RL, and the pair is listed BB before TT. Row 0 leads with
        /// LR and includes TBmiddle and BTmiddle, while row 1 places LR third and omits both. The
        /// FourBend tails use RLtop and RLbottom and leave out LRtop and LRbottom, the reverse of
        /// FROM_L_TO_R_POSITION_ARRAY.
        /// </summary>
        internal static readonly LinkShapeType[][] FROM_R_TO_L_POSITION_ARRAY = new LinkShapeType[][] {
            new LinkShapeType[] {LinkShapeType.IlvTwoBendLR.instance, LinkShapeType.IlvTwoBendBB.instance,
                LinkShapeType.IlvTwoBendTT.instance,

                LinkShapeType.IlvThreeBendRB_OVERLAP.instance,
                LinkShapeType.IlvThreeBendRT_OVERLAP.instance,
                LinkShapeType.IlvThreeBendBL_OVERLAP.instance,
                LinkShapeType.IlvThreeBendTL_OVERLAP.instance,
                LinkShapeType.IlvThreeBendBR.instance, LinkShapeType.IlvThreeBendTR.instance,
                LinkShapeType.IlvThreeBendLT.instance, LinkShapeType.IlvThreeBendLB.instance,

                LinkShapeType.IlvFourBendTBmiddle.instance, LinkShapeType.IlvFourBendBTmiddle.instance,
                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvTwoBendBB.instance, LinkShapeType.IlvTwoBendTT.instance,
                LinkShapeType.IlvTwoBendLR.instance,

                LinkShapeType.IlvThreeBendRB_OVERLAP.instance,
                LinkShapeType.IlvThreeBendRT_OVERLAP.instance,
                LinkShapeType.IlvThreeBendBL_OVERLAP.instance,
                LinkShapeType.IlvThreeBendTL_OVERLAP.instance,
                LinkShapeType.IlvThreeBendBR.instance, LinkShapeType.IlvThreeBendTR.instance,
                LinkShapeType.IlvThreeBendLT.instance, LinkShapeType.IlvThreeBendLB.instance,

                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance}};
        
        /// <summary>
        /// Two rows of 19 and 17 entries. The TwoBend group is TB, LL and RR: row 0 leads with TB,
        /// and row 1 lists it after LL and RR. Unlike the two tables above, the middle FourBend
        /// entries here are IlvFourBendRLmiddle and IlvFourBendLRmiddle, and they appear only in
        /// row 0, directly after the ThreeBend group. The ThreeBend order differs between rows: row
        /// 0 begins RT_OVERLAP, LT_OVERLAP and lists RB before LB, while row 1 swaps both pairs. No
        /// row contains IlvFourBendTBright or IlvFourBendTBleft.
        /// </summary>
        internal static readonly LinkShapeType[][] FROM_B_TO_T_POSITION_ARRAY = new LinkShapeType[][] {
            new LinkShapeType[] {LinkShapeType.IlvTwoBendTB.instance, LinkShapeType.IlvTwoBendLL.instance,
                LinkShapeType.IlvTwoBendRR.instance,

                LinkShapeType.IlvThreeBendRT_OVERLAP.instance, LinkShapeType.IlvThreeBendLT_OVERLAP.instance,
                LinkShapeType.IlvThreeBendBR_OVERLAP.instance, LinkShapeType.IlvThreeBendBL_OVERLAP.instance,
                LinkShapeType.IlvThreeBendRB.instance, LinkShapeType.IlvThreeBendLB.instance,
                LinkShapeType.IlvThreeBendTR.instance, LinkShapeType.IlvThreeBendTL.instance,
                LinkShapeType.IlvFourBendRLmiddle.instance, LinkShapeType.IlvFourBendLRmiddle.instance,

                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvTwoBendLL.instance, LinkShapeType.IlvTwoBendRR.instance,
                LinkShapeType.IlvTwoBendTB.instance,

                LinkShapeType.IlvThreeBendLT_OVERLAP.instance, LinkShapeType.IlvThreeBendRT_OVERLAP.instance,
                LinkShapeType.IlvThreeBendBR_OVERLAP.instance, LinkShapeType.IlvThreeBendBL_OVERLAP.instance,
                LinkShapeType.IlvThreeBendLB.instance, LinkShapeType.IlvThreeBendRB.instance,
                LinkShapeType.IlvThreeBendTR.instance, LinkShapeType.IlvThreeBendTL.instance,

                LinkShapeType.IlvFourBendBTright.instance, LinkShapeType.IlvFourBendBTleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance}};

        
        /// <summary>
        /// Counterpart of FROM_B_TO_T_POSITION_ARRAY, with TwoBendBT leading row 0 and coming last
        /// in row 1, and RR listed before LL. Both rows share one ThreeBend order: four _OVERLAP
        /// entries, then BR, BL, RT, LT. Row 0 adds RLmiddle and LRmiddle before its FourBend tail,
        /// and row 1 has only the six tail entries. The tail uses TBright and TBleft where
        /// FROM_B_TO_T_POSITION_ARRAY uses BTright and BTleft, and this table never contains the BT
        /// pair.
        /// </summary>
        internal static readonly LinkShapeType[][] FROM_T_TO_B_POSITION_ARRAY = new LinkShapeType[][] {
            new LinkShapeType[] {LinkShapeType.IlvTwoBendBT.instance, LinkShapeType.IlvTwoBendRR.instance,
                LinkShapeType.IlvTwoBendLL.instance,

                LinkShapeType.IlvThreeBendTR_OVERLAP.instance, LinkShapeType.IlvThreeBendTL_OVERLAP.instance,
                LinkShapeType.IlvThreeBendRB_OVERLAP.instance, LinkShapeType.IlvThreeBendLB_OVERLAP.instance,
                LinkShapeType.IlvThreeBendBR.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvThreeBendRT.instance, LinkShapeType.IlvThreeBendLT.instance,
                LinkShapeType.IlvFourBendRLmiddle.instance, LinkShapeType.IlvFourBendLRmiddle.instance,

                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance},

            new LinkShapeType[] {LinkShapeType.IlvTwoBendRR.instance, LinkShapeType.IlvTwoBendLL.instance,
                LinkShapeType.IlvTwoBendBT.instance,

                LinkShapeType.IlvThreeBendTR_OVERLAP.instance, LinkShapeType.IlvThreeBendTL_OVERLAP.instance,
                LinkShapeType.IlvThreeBendRB_OVERLAP.instance, LinkShapeType.IlvThreeBendLB_OVERLAP.instance,
                LinkShapeType.IlvThreeBendBR.instance, LinkShapeType.IlvThreeBendBL.instance,
                LinkShapeType.IlvThreeBendRT.instance, LinkShapeType.IlvThreeBendLT.instance,

                LinkShapeType.IlvFourBendTBright.instance, LinkShapeType.IlvFourBendTBleft.instance,
                LinkShapeType.IlvFourBendRLtop.instance, LinkShapeType.IlvFourBendRLbottom.instance,
                LinkShapeType.IlvFourBendLRtop.instance, LinkShapeType.IlvFourBendLRbottom.instance}};
    }
}
