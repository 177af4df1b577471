/*
 * Holds fixed lookup tables of LinkShapeType singletons, one jagged array per pair of end codes
 * named in each field, with every entry taken from a static instance member so that all tables
 * share the same shape objects. Each table is indexed first by a row and then by a position within
 * that row, and static field initializers build all eight tables once. The four tables named with
 * two-letter codes hold four rows of sixteen shapes each; the four named with one-letter codes
 * hold two rows of eleven. Within any one table, every row is a reordering of the same set of
 * shapes, so rows differ only in the order in which a reader walking from position 0 upward meets
 * them.
 */
#region Using directives
#endregion Using directives

namespace ILOG.Diagrammer.GraphLayout.Internal.SLLayout
{
	/// <exclude/>
	/// <summary>
	/// Definition of the position arrays used by orthogonal link layout
	/// without 4 bends computation.
	/// </summary>
	internal sealed class OrthoWithout4BendsPositionArrays
	{
		/// <summary>
		/// The constructor is empty and an instance carries no data, because every table is a
		/// static field that callers read directly. The readonly modifier fixes only each field's
		/// reference, so the inner arrays and their slots stay writable by the language. Every
		/// reader shares the same arrays, so any write would be seen by all of them; treat every
		/// entry as a constant. The first table, FROM_BL_TO_TR_POSITION_ARRAY, opens each of its
		/// four rows with IlvOneBendRB and IlvOneBendTL, and uses IlvTwoBendRL and IlvTwoBendTB as
		/// its mixed two-bend shapes.
		/// </summary>
		public OrthoWithout4BendsPositionArrays()
		{
		}

		// Position arrays --------------------------------------------------

		internal static readonly LinkShapeType[][] FROM_BL_TO_TR_POSITION_ARRAY = new LinkShapeType[][] {
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendRB.instance,
							LinkShapeType.IlvOneBendTL.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendRL.instance,
							LinkShapeType.IlvTwoBendTB.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendLB.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendBL.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendTL.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendRB.instance,
							LinkShapeType.IlvOneBendTL.instance,
							LinkShapeType.IlvTwoBendRL.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendTB.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendBL.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendLB.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendRB.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendRB.instance,
							LinkShapeType.IlvOneBendTL.instance,
							LinkShapeType.IlvTwoBendTB.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendRL.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendLB.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendBL.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendRB.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendRB.instance,
							LinkShapeType.IlvOneBendTL.instance,
							LinkShapeType.IlvTwoBendRL.instance,
							LinkShapeType.IlvTwoBendTB.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendBL.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendLB.instance
						},
			};
		/// <summary>
		/// Each of the four rows opens with the same two one-bend shapes, IlvOneBendTR and
		/// IlvOneBendLB, followed by six two-bend shapes and then eight three-bend shapes, so
		/// moving along a row never returns to fewer bends. The rows differ in which two-bend shape
		/// comes first, following the same pattern as the table above. Row 0 leads with
		/// IlvTwoBendTT, row 1 with IlvTwoBendLR, row 2 with IlvTwoBendTB, and row 3 with
		/// IlvTwoBendLR followed by IlvTwoBendTB. For example, [1][2] is IlvTwoBendLR, while [0][2]
		/// is IlvTwoBendTT and [0][6] is IlvTwoBendLR.
		/// </summary>
		internal static readonly LinkShapeType[][] FROM_BR_TO_TL_POSITION_ARRAY = new LinkShapeType[][] {
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendTR.instance,
							LinkShapeType.IlvOneBendLB.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendLR.instance,
							LinkShapeType.IlvTwoBendTB.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendBL.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendLB.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendTR.instance,
							LinkShapeType.IlvOneBendLB.instance,
							LinkShapeType.IlvTwoBendLR.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendTB.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendBL.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendLB.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendTR.instance,
							LinkShapeType.IlvOneBendLB.instance,
							LinkShapeType.IlvTwoBendTB.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendLR.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendBL.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendLB.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendTR.instance,
							LinkShapeType.IlvOneBendLB.instance,
							LinkShapeType.IlvTwoBendLR.instance,
							LinkShapeType.IlvTwoBendTB.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendLB.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendBL.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendRB.instance
						},
			};
		/// <summary>
		/// The layout matches the other four-row tables: positions 0 and 1 hold IlvOneBendBL and
		/// IlvOneBendRT, positions 2 to 7 hold two-bend shapes, and positions 8 to 15 hold
		/// three-bend shapes. Its mixed two-bend pair is IlvTwoBendRL with IlvTwoBendBT. Row 0
		/// leads with TT, row 1 with RL, row 2 with BT, and row 3 with RL then BT. Tracing row 3:
		/// positions 0 and 1 are the one-bend shapes, 2 to 7 are RL, BT, TT, BB, RR and LL, and 8
		/// and 9 are IlvThreeBendRB and IlvThreeBendRT. Indexing row 4 or position 16 throws
		/// IndexOutOfRangeException.
		/// </summary>
		internal static readonly LinkShapeType[][] FROM_TL_TO_BR_POSITION_ARRAY = new LinkShapeType[][] {
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendBL.instance,
							LinkShapeType.IlvOneBendRT.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendRL.instance,
							LinkShapeType.IlvTwoBendBT.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendLB.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendBL.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendBL.instance,
							LinkShapeType.IlvOneBendRT.instance,
							LinkShapeType.IlvTwoBendRL.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendBT.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendLB.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendBL.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendBL.instance,
							LinkShapeType.IlvOneBendRT.instance,
							LinkShapeType.IlvTwoBendBT.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendRL.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendLB.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendBL.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendBL.instance,
							LinkShapeType.IlvOneBendRT.instance,
							LinkShapeType.IlvTwoBendRL.instance,
							LinkShapeType.IlvTwoBendBT.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendBL.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendLB.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendBR.instance
						}
			};
		/// <summary>
		/// The one-bend pair is IlvOneBendLT with IlvOneBendBR, and the mixed two-bend pair is
		/// IlvTwoBendLR with IlvTwoBendBT. Across the four two-letter tables, the mixed pairs are
		/// RL with TB, LR with TB, RL with BT, and LR with BT, so each combination appears in
		/// exactly one table. The row leads follow the shared pattern: TT in row 0, LR in row 1, BT
		/// in row 2, and LR then BT in row 3. For example, [2][2] is IlvTwoBendBT and [2][8] is
		/// IlvThreeBendRT.
		/// </summary>
		internal static readonly LinkShapeType[][] FROM_TR_TO_BL_POSITION_ARRAY = new LinkShapeType[][] {
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendLT.instance,
							LinkShapeType.IlvOneBendBR.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendLR.instance,
							LinkShapeType.IlvTwoBendBT.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendBL.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendLB.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendLT.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendLT.instance,
							LinkShapeType.IlvOneBendBR.instance,
							LinkShapeType.IlvTwoBendLR.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendBT.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendLB.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendBL.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendBR.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendLT.instance,
							LinkShapeType.IlvOneBendBR.instance,
							LinkShapeType.IlvTwoBendBT.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendLR.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendBL.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendLB.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendBR.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvOneBendLT.instance,
							LinkShapeType.IlvOneBendBR.instance,
							LinkShapeType.IlvTwoBendLR.instance,
							LinkShapeType.IlvTwoBendBT.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendLB.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendBL.instance
						}
			};
		/// <summary>
		/// Unlike the four-row tables, this one has no one-bend shapes. Each row holds three
		/// two-bend shapes, then four _OVERLAP three-bend shapes, then four plain three-bend
		/// shapes, eleven in all, so valid positions run from 0 to 10. The two rows differ only in
		/// where IlvTwoBendRL sits: first in row 0, third in row 1, with TT and BB shifting forward
		/// to fill the gap. Positions 3 to 10 are identical in both rows. For example, [0][0] is
		/// IlvTwoBendRL, [1][0] is IlvTwoBendTT, and both [0][3] and [1][3] are
		/// IlvThreeBendTR_OVERLAP.
		/// </summary>
		internal static readonly LinkShapeType[][] FROM_L_TO_R_POSITION_ARRAY = new LinkShapeType[][] {
				new LinkShapeType[] {
							LinkShapeType.IlvTwoBendRL.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvThreeBendTR_OVERLAP.instance,
							LinkShapeType.IlvThreeBendBR_OVERLAP.instance,
							LinkShapeType.IlvThreeBendLB_OVERLAP.instance,
							LinkShapeType.IlvThreeBendLT_OVERLAP.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendBL.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendRL.instance,
							LinkShapeType.IlvThreeBendTR_OVERLAP.instance,
							LinkShapeType.IlvThreeBendBR_OVERLAP.instance,
							LinkShapeType.IlvThreeBendLB_OVERLAP.instance,
							LinkShapeType.IlvThreeBendLT_OVERLAP.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendTL.instance,
							LinkShapeType.IlvThreeBendBL.instance
						}
			};
		/// <summary>
		/// The layout is the same as the table above, with different shapes. IlvTwoBendLR comes
		/// first in row 0 and third in row 1, and the other two-bend shapes appear in the order BB
		/// then TT. The overlap shapes are RB, RT, BL and TL, followed by the plain shapes BR, TR,
		/// LT and LB. Positions 3 to 10 match exactly in both rows, so [0][7] and [1][7] are both
		/// IlvThreeBendBR, while [0][2] is IlvTwoBendTT and [1][2] is IlvTwoBendLR.
		/// </summary>
		internal static readonly LinkShapeType[][] FROM_R_TO_L_POSITION_ARRAY = new LinkShapeType[][] {
				new LinkShapeType[] {
							LinkShapeType.IlvTwoBendLR.instance,
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvThreeBendRB_OVERLAP.instance,
							LinkShapeType.IlvThreeBendRT_OVERLAP.instance,
							LinkShapeType.IlvThreeBendBL_OVERLAP.instance,
							LinkShapeType.IlvThreeBendTL_OVERLAP.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendLB.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvTwoBendBB.instance,
							LinkShapeType.IlvTwoBendTT.instance,
							LinkShapeType.IlvTwoBendLR.instance,
							LinkShapeType.IlvThreeBendRB_OVERLAP.instance,
							LinkShapeType.IlvThreeBendRT_OVERLAP.instance,
							LinkShapeType.IlvThreeBendBL_OVERLAP.instance,
							LinkShapeType.IlvThreeBendTL_OVERLAP.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendLT.instance,
							LinkShapeType.IlvThreeBendLB.instance
						}
			};
		/// <summary>
		/// Row 0 opens with IlvTwoBendTB, LL and RR, and row 1 moves TB to third place behind LL
		/// and RR. Unlike the three other two-row tables, the rows also differ past position 2. Row
		/// 0 has IlvThreeBendRT_OVERLAP then LT_OVERLAP at positions 3 and 4, and RB then LB at
		/// positions 7 and 8, while row 1 swaps both of those pairs. Only positions 5, 6, 9 and 10
		/// (BR_OVERLAP, BL_OVERLAP, TR, TL) are the same in both rows. For example, [0][3] is
		/// IlvThreeBendRT_OVERLAP but [1][3] is IlvThreeBendLT_OVERLAP.
		/// </summary>
		internal static readonly LinkShapeType[][] FROM_B_TO_T_POSITION_ARRAY = new LinkShapeType[][] {
				new LinkShapeType[] {
							LinkShapeType.IlvTwoBendTB.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvThreeBendRT_OVERLAP.instance,
							LinkShapeType.IlvThreeBendLT_OVERLAP.instance,
							LinkShapeType.IlvThreeBendBR_OVERLAP.instance,
							LinkShapeType.IlvThreeBendBL_OVERLAP.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendLB.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendTL.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendTB.instance,
							LinkShapeType.IlvThreeBendLT_OVERLAP.instance,
							LinkShapeType.IlvThreeBendRT_OVERLAP.instance,
							LinkShapeType.IlvThreeBendBR_OVERLAP.instance,
							LinkShapeType.IlvThreeBendBL_OVERLAP.instance,
							LinkShapeType.IlvThreeBendLB.instance,
							LinkShapeType.IlvThreeBendRB.instance,
							LinkShapeType.IlvThreeBendTR.instance,
							LinkShapeType.IlvThreeBendTL.instance
						}
			};
		/// <summary>
		/// IlvTwoBendBT leads row 0, followed by RR and LL, and in row 1 it drops to third place
		/// behind RR and LL. From position 3 onward, both rows hold the same eight three-bend
		/// shapes in the same order: TR_OVERLAP, TL_OVERLAP, RB_OVERLAP, LB_OVERLAP, then BR, BL,
		/// RT and LT. The rows therefore disagree only in positions 0 to 2. For example, [0][0] is
		/// IlvTwoBendBT, [1][0] is IlvTwoBendRR, and [x][10] is IlvThreeBendLT for either row.
		/// </summary>
		internal static readonly LinkShapeType[][] FROM_T_TO_B_POSITION_ARRAY = new LinkShapeType[][] {
				new LinkShapeType[] {
							LinkShapeType.IlvTwoBendBT.instance,
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvThreeBendTR_OVERLAP.instance,
							LinkShapeType.IlvThreeBendTL_OVERLAP.instance,
							LinkShapeType.IlvThreeBendRB_OVERLAP.instance,
							LinkShapeType.IlvThreeBendLB_OVERLAP.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendBL.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendLT.instance
						},
				new LinkShapeType[] {
							LinkShapeType.IlvTwoBendRR.instance,
							LinkShapeType.IlvTwoBendLL.instance,
							LinkShapeType.IlvTwoBendBT.instance,
							LinkShapeType.IlvThreeBendTR_OVERLAP.instance,
							LinkShapeType.IlvThreeBendTL_OVERLAP.instance,
							LinkShapeType.IlvThreeBendRB_OVERLAP.instance,
							LinkShapeType.IlvThreeBendLB_OVERLAP.instance,
							LinkShapeType.IlvThreeBendBR.instance,
							LinkShapeType.IlvThreeBendBL.instance,
							LinkShapeType.IlvThreeBendRT.instance,
							LinkShapeType.IlvThreeBendLT.instance
						}
			};
	}
}
