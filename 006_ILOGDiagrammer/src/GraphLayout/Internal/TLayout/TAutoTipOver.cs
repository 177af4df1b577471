/*
 * Tries several ways of tipping over nodes of a rooted layout and keeps the one whose bounding box
 * needs the smallest area at the target aspect ratio. Run saves each node's original alignment
 * style, lays out the untouched graph, then lays it out with every tippable node tipped, then runs
 * the policies of the chosen mode. Each policy sets full tip-over on nodes picked by depth through
 * TipOverAtDepth. DoLayout measures the result, saves the styles if they are the best so far, and
 * restores the originals. At the end the best styles are restored and coordinates recomputed.
 */
using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.TLayout
{
	/// <exclude/>
	internal sealed class TAutoTipOver : TGraphAlgorithm
	{
		/// <summary>
		/// Modes Run accepts; any other value keeps three policies for progress and runs no
		/// mode-specific pass.
		/// </summary>
		const int ModeFastTipOver = 10;
		const int ModeFromLeavesToRoot = 4;
		const int ModeFromRootToLeaves = 5;
		const int ModeFromRootAndLeavesToInner = 6;
		const int AlignmentStyleFullTipOver = 10;

		double _aspectRatio;
		double _bestArea;
		int _maxDepth;

		internal TAutoTipOver (TGraph graph)
			:
			base (graph)
		{
			_aspectRatio = graph.GetAspectRatio ();
			// The ratio is inverted when the flow direction value is even.
			if (graph.GetFlowDirection () % 2 == 0)
				_aspectRatio = 1 / _aspectRatio;
			// Starts at MaxValue so the first layout with nonzero width and height always counts
			// as best.
			_bestArea = Double.MaxValue;
		}
		internal override void DisposeIt ()
		{
			base.DisposeIt ();
		}

		double GetAspectRatio ()
		{
			return _aspectRatio;
		}

		int GetMaxDepth ()
		{
			return _maxDepth;
		}

		/// <summary>
		/// Area is that of the smallest box with the target ratio holding the layout. With ratio 2,
		/// 100 by 80 gives 80*80*2 = 12800, and 200 by 50 gives 200*200/2 = 20000. Only a strictly
		/// smaller area wins, so ties keep the earlier policy.
		/// </summary>
		bool IsBetterAspectRatio (double width, double hight)
		{
			if ((width == 0) || (hight == 0))
				return false;

			double area;
			if (width / hight < GetAspectRatio ())
				area = hight * hight * GetAspectRatio ();
			else
				area = width * width / GetAspectRatio ();
			if (area < _bestArea)
			{
				_bestArea = area;
				return true;
			}
			return false;
		}

		void StoreOriginalAlignmentStyle ()
		{
			TNodeIterator theIterator = GetGraph ().GetNodes ();
			while (theIterator.HasNext ())
				theIterator.Next ().StoreOriginalAlignmentStyle ();
		}
		void RestoreOriginalAlignmentStyle ()
		{
			TNodeIterator theIterator = GetGraph ().GetNodes ();
			while (theIterator.HasNext ())
				theIterator.Next ().RestoreOriginalAlignmentStyle ();
		}

		void StoreBestAlignmentStyle ()
		{
			TNodeIterator theIterator = GetGraph ().GetNodes ();
			while (theIterator.HasNext ())
				theIterator.Next ().StoreBestAlignmentStyle ();
		}

		void RestoreBestAlignmentStyle ()
		{
			TNodeIterator theIterator = GetGraph ().GetNodes ();
			while (theIterator.HasNext ())
				theIterator.Next ().RestoreBestAlignmentStyle ();
		}

		/// <summary>
		/// Restoring the originals afterwards makes each policy start from the original styles
		/// instead of adding to the previous one.
		/// </summary>
		void DoLayout ()
		{
			TGraph graph = GetGraph ();
			graph.CalcCoords ();
			InternalRect bounds = graph.CalcBoundingBox ();
			double width = bounds.Width;
			double height = bounds.Height;
			if (IsBetterAspectRatio (width, height))
				StoreBestAlignmentStyle ();
			RestoreOriginalAlignmentStyle ();
		}

		internal void Run (int mode)
		{
			TGraph graph = GetGraph ();
			_maxDepth = graph.GetMaxDepth ();

			StoreOriginalAlignmentStyle ();

			// Policy count sizes the progress estimate; with maxDepth 4 the leaves/root modes give
			// 7 and the inner mode 4*3/2+3 = 9.
			int nbOfPolicies = 3;
			switch (mode)
			{
				case ModeFastTipOver:
					{
						nbOfPolicies = 8;
						break;
					}
				case ModeFromLeavesToRoot:
				case ModeFromRootToLeaves:
					{
						nbOfPolicies = _maxDepth + 3;
						break;
					}
				case ModeFromRootAndLeavesToInner:
					{
						nbOfPolicies = _maxDepth * (_maxDepth -1) / 2 +3;
						break;
					}
			}
			StartStep (0.0f,  1);
			SetStepEstimation (6 + nbOfPolicies*2);
			graph.ChangePercParameterForAutoTipOverLayout (nbOfPolicies);

			// The untipped layout is measured first so it stays a candidate.
			DoLayout ();
			if (!MayContinue ())
				return;

			// If no node can tip, no layout runs and the percentage is corrected so progress still
			// advances.
			if (TipAllOver ())
				DoLayout ();
			else
				graph.CorrectPercentageForTipOver ();
			if (!MayContinue ())
				return;

			switch (mode)
			{
				case ModeFastTipOver:
					FastTipOver ();
					break;
				case ModeFromLeavesToRoot:
					FromLeavesToRoot ();
					break;
				case ModeFromRootToLeaves:
					FromRootToLeaves ();
					break;
				case ModeFromRootAndLeavesToInner:
					FromRootAndLeavesToInner();
					break;
			}

			// DoLayout left the original styles and the last policy's coordinates, so the best
			// styles must be restored and laid out again.
			RestoreBestAlignmentStyle ();
			graph.CalcCoords ();
		}

		bool TipAllOver ()
		{
			bool result = false;
			TGraph graph = GetGraph ();
			TNode aNode;
			TNodeIterator theIterator = graph.GetNodes ();
			while (theIterator.HasNext ())
			{
				aNode = theIterator.Next ();
				if (aNode.CanAutoTipOver ())
				{
					result = true;
					aNode.SetAlignmentStyle (AlignmentStyleFullTipOver);
				}
			}
			return result;
		}

		void FromLeavesToRoot ()
		{
			TGraph graph = GetGraph ();
			for (int i = 0; i < GetMaxDepth (); i++)
			{
				if (FromLeavesToRoot (i))
					DoLayout ();
				else
					graph.CorrectPercentageForTipOver ();
				if (!MayContinue ())
					return;
			}
		}

		/// <summary>
		/// Root level -1 disables the root condition, so only nodes at depth tipOverLevel or deeper
		/// tip; roots are depth 0.
		/// </summary>
		bool FromLeavesToRoot (int tipOverLevel)
		{
			bool result = false;
			TNodeIterator theIterator = GetGraph ().GetRoots ();
			while (theIterator.HasNext ())
				result |= TipOverAtDepth (theIterator.Next (), 0, -1, tipOverLevel);
			return result;
		}

		void FromRootToLeaves ()
		{
			TGraph graph = GetGraph ();
			for (int i = 0; i < GetMaxDepth (); i++)
			{
				if (FromRootToLeaves (i))
					DoLayout ();
				else
					graph.CorrectPercentageForTipOver ();
				if (!MayContinue ())
					return;
			}
		}
		/// <summary>
		/// Leaf threshold maxDepth + 1 leaves nodes from the roots down to tipOverLevel as the ones
		/// that tip.
		/// </summary>
		bool FromRootToLeaves (int tipOverLevel)
		{
			bool result = false;
			TNodeIterator theIterator = GetGraph ().GetRoots ();
			while (theIterator.HasNext ())
				result |= TipOverAtDepth (theIterator.Next (), 0, tipOverLevel, GetMaxDepth () + 1);
			return result;
		}

		void FromRootAndLeavesToInner ()
		{
			TGraph graph = GetGraph ();
			// Pairs keep j at least i+2, so depth i+1 always stays untipped; maxDepth 3 gives
			// (-1,1), (-1,2), (-1,3), (0,2), (0,3), (1,3).
			for (int i = -1; i < GetMaxDepth () - 1; i++)
			{
				for (int j = i + 2; j <= GetMaxDepth (); j++)
				{
					if (FromRootAndLeavesToInner (i, j))
						DoLayout ();
					else
						graph.CorrectPercentageForTipOver ();
					if (!MayContinue ())
						return;
				}
			}
		}
		bool FromRootAndLeavesToInner (int tipOverRootLevel, int tipOverLeavesLevel)
		{
			bool result = false;
			TNodeIterator theIterator = GetGraph ().GetRoots ();
			while (theIterator.HasNext ())
				result |= TipOverAtDepth (theIterator.Next (), 0, tipOverRootLevel, tipOverLeavesLevel);
			return result;
		}

		/// <summary>
		/// Five fixed policies: the deepest one and two levels, the top one and two levels, then
		/// roots plus the deepest level.
		/// </summary>
		void FastTipOver ()
		{
			TGraph graph = GetGraph ();

			if (FromLeavesToRoot (GetMaxDepth () - 1))
				DoLayout ();
			else
				graph.CorrectPercentageForTipOver ();
			if (!MayContinue ())
				return;

			if (FromLeavesToRoot (GetMaxDepth () - 2))
				DoLayout ();
			else
				graph.CorrectPercentageForTipOver ();
			if (!MayContinue ())
				return;

			if (FromRootToLeaves (0))
				DoLayout ();
			else
				graph.CorrectPercentageForTipOver ();
			if (!MayContinue ())
				return;

			if (FromRootToLeaves (1))
				DoLayout ();
			else
				graph.CorrectPercentageForTipOver ();
			if (!MayContinue ())
				return;
			if (FromRootAndLeavesToInner (0, GetMaxDepth () - 1))
				DoLayout ();
			else
				graph.CorrectPercentageForTipOver ();
			MayContinue ();
		}

		/// <summary>
		/// Recurses over the subtree adding one to depth per child, and visits children even when
		/// the node itself cannot tip. With root level 0 and leaf level 3, depths 0, 3 and deeper
		/// tip while 1 and 2 keep their style; the result is true if any node in the subtree
		/// tipped.
		/// </summary>
		bool TipOverAtDepth (TNode node, int depth, int tipOverRootLevel, int tipOverLeavesLevel)
		{
			bool result = false;
			if (node.CanAutoTipOver ())
			{
				if ((depth >= tipOverLeavesLevel) || (depth <= tipOverRootLevel))
				{
					node.SetAlignmentStyle (AlignmentStyleFullTipOver);
					result = true;
				}
			}
			for (int i = 0; i < node.GetNumberOfChildren (); i++)
				result |= TipOverAtDepth (node.GetChild (i), depth + 1, tipOverRootLevel, tipOverLeavesLevel);
			return result;
		}
	}
}
