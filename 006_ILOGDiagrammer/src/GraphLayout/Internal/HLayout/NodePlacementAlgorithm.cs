using System;
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	/// <summary>
	/// Internal class of the <c>SugiyamaLayout</c> class that handles the node
	/// placement part of the layout alogrithm.
	/// </summary>
	internal sealed class NodePlacementAlgorithm : HGraphAlgorithm
	{
		// Swimming and straightening
		internal SwimLanePlacementAlgorithm _swimLaneAlg;
		internal StraightenChainAlgorithm _straightenAlg;

		// assigns a priority to rhombic patterns and nodes without inputs
		//    /                /                               /
		//   | (*)            (*)                             (*)
		// (*) |                |                             /
		//    \                \                               \   ...
		private HBooleanNodeMarker _forwardHighPriorityNodeMarker;
		private HBooleanNodeMarker _backwardHighPriorityNodeMarker;

		private int _levelFlowDirection;
		private int _edgeFlowDirection;
		private float _maxApertureAngle;
		private double _maxApertureAngleInRadians;

		// Operation mode
		private bool _incrementalMode;

		// Factor for level flow for initial positions
		private float _initialCenter;

		// Auxiliaries for incremental mode with positional constraints
		private float _fracOldPos;
		private float _incrRange;

		// Auxiliaries for gleaning node information
		internal HNode _lastRegionEndMarker;
		internal float _lastRegionSumNormVectors;
		internal float _lastRegionSumPrioVectors;
		internal int _lastRegionNumberNormNodes;
		internal int _lastRegionNumberPrioNodes;
		internal float _actRegionSumNormVectors;
		internal float _actRegionSumPrioVectors;
		internal int _actRegionNumberNormNodes;
		internal int _actRegionNumberPrioNodes;

		private float _fracEdges = 1.0f;

		/// <summary>
		/// Creates a new NodePlacementAlgorithm.
		/// </summary>
		internal NodePlacementAlgorithm(HGraph graph, SwimLanePlacementAlgorithm swimLaneAlg):base()
		{
			base.Init(graph);
			_swimLaneAlg = swimLaneAlg;
			_straightenAlg = new StraightenChainAlgorithm(graph, false);
			_forwardHighPriorityNodeMarker = new HBooleanNodeMarker(graph);
			_backwardHighPriorityNodeMarker = new HBooleanNodeMarker(graph);
			_levelFlowDirection = graph.GetLevelFlow();
			_edgeFlowDirection = graph.GetEdgeFlow();

			HierarchicalLayout layout = graph.GetLayout();

			// Set up properties for incremental mode
			bool incrementalAlp = graph.IsIncrementalMode()
				&& (!graph.IsCrossingReductionDuringIncremental())
				&& graph.IsIncrementalAbsoluteLevelPositioning();

			if (incrementalAlp)
			{
				_incrementalMode = true;

				// The tendency is a percentage; 30 gives 0.3 weight to the old position and 0.7 to
				// the pull of the links, so the two weights always sum to 1.
				_fracOldPos = layout.IncrementalAbsoluteLevelPositionTendency / 100.0f;
				_fracEdges = 1.0f - _fracOldPos;

				_incrRange = layout.IncrementalAbsoluteLevelPositionRange;
			}
			else
			{
				_incrementalMode = false;

				_fracOldPos = 0.0f;
				_fracEdges = 1.0f;

				_incrRange = 0.0f;
			}

			// Set up properties of limitations for strongly oblique edges

			_maxApertureAngle       = layout.MaxInterLevelApertureAngle;
			// The configured angle is in degrees and is converted once here, so 45 becomes about
			// 0.785 radians; the absolute value keeps the tangent used later non-negative for
			// negative settings.
			_maxApertureAngleInRadians = Math.Abs((_maxApertureAngle / 180d) * Math.PI);
		}

		/// <summary>
		/// Deallocates all internal data structures.
		/// </summary>
		internal override void Clean()
		{
			base.Clean();

			_lastRegionEndMarker = null;

			if (_forwardHighPriorityNodeMarker != null)
				_forwardHighPriorityNodeMarker.Clean();
			_forwardHighPriorityNodeMarker = null;
			if (_backwardHighPriorityNodeMarker != null)
				_backwardHighPriorityNodeMarker.Clean();
			_backwardHighPriorityNodeMarker = null;
		}

		/// <summary>
		/// Carries out the node placement algorithm part of the hierarchical
		/// layout algorithm.
		/// </summary>
		public override void Run()
		{
			HGraph graph = GetGraph();

			// One progress point is added per level in each of several passes; the budget grows by
			// ten per level, so three levels give 10 * 3 - 5 = 25 steps.
			int steps = 10 * graph.GetNumberOfLevels() - 5;

			GetPercController().StartStep(graph._percForNodePlacement, steps);

			// Order matters: level coordinates along the edge flow come first, then node positions
			// within levels, and the aperture pass last, because it measures how far linked nodes
			// are apart across levels.
			PlaceInEdgeFlow();
			PlaceInLevelFlow();
			PlaceInEdgeFlowWithApertureAngle();
		}

		/// <summary>
		/// Sets the level coordinates of all nodes in drawing's edge
		/// flow direction.
		/// </summary>
		private void PlaceInEdgeFlow()
		{
			int dir = _edgeFlowDirection;

			HLevelIterator lIt = GetGraph().GetLevels();
			HLevel level, lastLevel = null;
			HLevel firstFixedLevel = null;
			float coord = 0.0f;
			float fixedLevelCoord, levelSize;
			float minDist = GetGraph().GetMinDistBetweenNodes(dir);
			float delta;
			int justify = GetGraph().GetLevelJustification();
			int i = 0;

			// set coordinates
			while (lIt.HasNext())
			{
				level = lIt.Next();

				level.UpdateInfo();
				if (level.HasFixedNodes(dir))
				{
					level.UpdateBounds(dir, true);
					delta = level.GetCoord(dir) - coord;
					coord = level.GetCoord(dir);

					levelSize = level.GetLargestSize(dir);
					if (levelSize < level.GetSize(dir))
						levelSize = level.GetSize(dir);

					// A fixed level keeps its own coordinate; its extent is the larger of its
					// largest node and its current size so fixed nodes are not clipped.
					level.SetCoord(dir, coord , coord + levelSize , justify);
					if (lastLevel != firstFixedLevel)
					{
                        // Free levels before the first fixed level are moved by the whole delta;
                        // free levels between two fixed levels share it. With delta 30 and two
                        // free levels in between, each step is 30 / 3 = 10, so they move by 10 and
                        // 20.
                        if (firstFixedLevel == null)
                            ShiftLevels(level, delta);
                        else
							CondenseLevels(firstFixedLevel, level, delta / (i + 1));
					}
					firstFixedLevel = level;
					i = 0;
				}
				else
				{
					levelSize = level.GetLargestSize(dir);
					level.SetCoord(dir, coord , coord + levelSize , justify);
					i++;
				}
				// The next level starts after this one plus the minimum distance, so a fixed level
				// pushes all later free levels along.
				coord = level.GetCoord(dir) + level.GetSize(dir);
				coord += minDist;
				lastLevel = level;

				GetPercController().AddPoints(1);
				LayoutStepPerformed();
			}
		}

		/// <summary>
		/// Shifts all levels till a given level.
		/// </summary>
		/// <param name="fixedLevel">Level to stop shifting the other levesl.from.
		/// </param>
		/// <param name="delta">New position displacement.
		/// </param>
		private void ShiftLevels(HLevel fixedLevel, float delta)
		{
			int dir = _edgeFlowDirection;
			int justify = GetGraph().GetLevelJustification();

			HLevelIterator lIt = GetGraph().GetLevels();
			while (lIt.HasNext())
			{
				HLevel l = lIt.Next();
				if (l == fixedLevel)
					return;
				float levelSize = l.GetSize(dir);
				float coord = l.GetCoord(dir) + delta;
				l.SetCoord(dir, coord , coord + levelSize , justify);
			}
		}

		/// <summary>
		/// Shifts some levels among two fixed levels.
		/// </summary>
		/// <param name="level1">First fixed level.
		/// </param>
		/// <param name="level2">Second fixed level.
		/// </param>
		/// <param name="diff">New condensed displacement.
		/// </param>
		private void CondenseLevels(HLevel level1, HLevel level2, float diff)
		{
			int dir = _edgeFlowDirection;
			int justify = GetGraph().GetLevelJustification();

			int i = 1;
			HLevelIterator lIt = GetGraph().GetLevels();
			lIt.Init(level1);
			lIt.Next();
			while (lIt.HasNext())
			{
				HLevel l = lIt.Next();
				if (l == level2)
					return;
				float levelSize = l.GetSize(dir);
				float coord = l.GetCoord(dir) + i * diff;
				l.SetCoord(dir, coord , coord + levelSize , justify);
				i++;
			}
		}

		/// <summary>
		/// Slightly changes the level coordinates, if a given maximum
		/// aperture angle has not been met.
		/// </summary>
		private void PlaceInEdgeFlowWithApertureAngle()
		{
			// At 89 degrees or more the tangent is so large that the required gap is negligible,
			// so the pass is skipped.
			if (_maxApertureAngle >= 89)
				return;

			int dir = _edgeFlowDirection;

			HLevelIterator lIt = GetGraph().GetLevels();
			HLevel level;
			HLevel first = null;
			HLevel firstFixedLevel = null;
			HLevel lastFixedLevel = null;
			int justify = GetGraph().GetLevelJustification();

			// recall positions
			while (lIt.HasNext())
			{
				level = lIt.Next();
				first = level;

				level.UpdateInfo();
				if (level.HasFixedNodes(dir))
				{
					lastFixedLevel = level;
					if (firstFixedLevel == null)
						firstFixedLevel = level;
				}
			}
			// Without fixed levels, both anchors become the last level visited, so the forward
			// pass moves nothing and the backward pass respaces every level from the last one.
			if (firstFixedLevel == null)
				firstFixedLevel = lastFixedLevel = first;

			// adjust positions
			lIt = GetGraph().GetLevels();
			float levelSize;
			bool adjust = false;
			float minDist;
			float coord = 0.0f;

			while (lIt.HasNext())
			{
				level = lIt.Next();

				if (adjust)
				{
					levelSize = level.GetLargestSize(dir);
					level.SetCoord(dir, coord , coord + levelSize , justify);
				}

				// Levels up to and including the last fixed level keep their coordinates; only the
				// levels after it are respaced.
				if (level == lastFixedLevel)
					adjust = true;

				if (adjust)
				{
					minDist = GetMinDistToNextLevel(level);
					coord = level.GetCoord(dir) + level.GetSize(dir)
						+ minDist;
				}
			}

			lIt = GetGraph().GetLevelsBackward();
			adjust = false;

			while (lIt.HasPrev())
			{
				level = lIt.Prev();
				if (adjust)
				{
					levelSize = level.GetLargestSize(dir);
					level.SetCoord(dir, coord - levelSize, coord , justify);
				}
				// Mirror of the forward pass: levels before the first fixed level are respaced
				// backwards, each ending a minimum gap before the next one.
				if (level == firstFixedLevel)
					adjust = true;
				if (adjust)
				{
					minDist = GetMinDistToPrevLevel(level);
					coord = level.GetCoord(dir) - minDist;
				}
			}
		}

		/// <summary>
		/// Return the minimal distance between to levels to meet the
		/// request for maximal inter-level aperture angles.
		/// Moreover, deliver the basal minimum distance.
		/// </summary>
		/// <param name="level">Current level.
		/// </param>
		/// <returns> minimal distance.
		/// </returns>
		private float GetMinDistToNextLevel(HLevel level)
		{
			int dir = _edgeFlowDirection;

			float minDist = GetGraph().GetMinDistBetweenNodes(dir);

			HSegmentIterator sIt = level.GetSegmentsFrom();
			while (sIt.HasNext())
			{
				HSegment seg = sIt.Next();
				minDist = Math.Max(minDist, GetDistToEnsureApertureAngle(seg));
			}
			return minDist;
		}

		/// <summary>
		/// Return the minimal distance between to levels to meet the
		/// request for maximal inter-level aperture angles.
		/// Moreover, deliver the basal minimum distance.
		/// </summary>
		/// <param name="level">Current level.
		/// </param>
		/// <returns> minimal distance.
		/// </returns>
		private float GetMinDistToPrevLevel(HLevel level)
		{
			int dir = _edgeFlowDirection;

			float minDist = GetGraph().GetMinDistBetweenNodes(dir);

			HSegmentIterator sIt = level.GetSegmentsTo();
			while (sIt.HasNext())
			{
				HSegment seg = sIt.Next();
				minDist = Math.Max(minDist, GetDistToEnsureApertureAngle(seg));
			}
			return minDist;
		}

		/// <summary>
		/// Return the distance between two levels that is necessary to
		/// insure that the given segment is drawn with an aperture angle
		/// that smaller than the required maximum.
		/// We assume that seg->from->level()->coord(dir) < seg->to->level()->coord(dir).
		/// </summary>
		/// <param name="seg">Current segment.
		/// </param>
		/// <returns> minimal distance.
		/// </returns>
		private float GetDistToEnsureApertureAngle(HSegment seg)
		{
			HNode from = seg.GetFrom();
			HNode to = seg.GetTo();

			float coord1 = from.GetCoord(_levelFlowDirection);
			float coord2 = to.GetCoord(_levelFlowDirection);

			float d1 = Math.Abs(coord1 - coord2);

			// Since d1 is calculated with the help of the coordinates
			// in level flow direction, the following test is ok.
			if (d1 <= 0.1)
				return 0.0f;

			// Level gap needed so the segment leans no more than the maximum angle from the edge
			// flow: gap = offset / tan(angle). An offset of 100 at 45 degrees needs a gap of 100;
			// at 30 degrees about 173.
			return (float) (d1 / Math.Tan(_maxApertureAngleInRadians));
		}

		/// <summary>
		/// Sets the node coordinates of all nodes in drawing's level
		/// flow direction.
		/// </summary>
		private void PlaceInLevelFlow()
		{
			HGraph graph = GetGraph();
			int dir = graph.GetLevelFlow();

			// Priorities must be marked before the sweeps, which read them when averaging regions.
			MarkHighPriorityNodes();

			if (_incrementalMode)
				CalcInitialCenter();
			else
				_initialCenter = 0.0f;

			if (graph.GetLayout().LinkStraighteningEnabled)
				CalcOffsetForMinDist();

			PlaceInitial();
			// Every level starts centered on the same coordinate so the sweeps begin from a
			// balanced layout.
			ShiftToCenter();

			// performs a standard position computation for 2 sweeps
			// (S. 5.3, Fig 5.4 of Di Battista)

			for (int sweep = 0; sweep < 2; sweep++)
			{
				PendulumSweepForward();

				VerifySwimLanesForwardSweep();

				PendulumSweepBackward();

				VerifySwimLanesBackwardSweep();
			}
			PendulumSweepWidestLevel();

            // Chains are straightened only after all sweeps, since a later sweep would move the
            // nodes again.
            _straightenAlg.Run();

			// Without swim lanes the offset is removed here; with swim lanes it stays until the
			// final swim lane check clears it.
			if (!HasSwimLanes())
			{
				graph.SetOffsetForMinDist(dir, 0);
			}

			_swimLaneAlg.ShiftTogether(false);

			VerifySwimLanesAtEnd();

			UpdateBounds();
		}

		private void CalcOffsetForMinDist()
		{
			HGraph graph = GetGraph();
			int dir = graph.GetLevelFlow();
			// The offset is a tenth of the minimum distance, capped at 5: a distance of 20 gives
			// 2, a distance of 80 gives 5.
			float dist = 0.1f * graph.GetMinDistBetweenNodes(dir);
			// Max distance 
			if (dist > 5.0f)
				dist = 5.0f;			
			
			graph.SetOffsetForMinDist(dir, dist);
		}

		/// <summary>
		/// Sets the initial node coords in level flow direction layer by
		/// layer.
		/// </summary>
		private void PlaceInitial()
		{
			HLevelIterator lIt = GetGraph().GetLevels();
			while (lIt.HasNext())
				PlaceInitial(lIt.Next());
		}

		/// <summary>
		/// Sets the initial node coords of the given level.
		/// </summary>
		/// <param name="level">A level within the level iteration function.
		/// </param>
		private void PlaceInitial(HLevel level)
		{
			if (level.GetNodesCount() < 0)
				return;

			// Coord  that is currently assigned to the nodes
			float coord = 0;

			HNodeIterator nlIt = level.GetNodes();
			HNode node;

			HNode lastNode = null, lastFixedNode = null;
			int i = 0;
			while (nlIt.HasNext())
			{
				node = nlIt.Next();

				// Update coordinates
				if (lastNode != null)
					coord += GetMinDist(lastNode, node);

				// Fixed nodes keep their coordinates; preceding free nodes are shifted or spread
				// so they fit against them, as with levels.
				if (node.IsFixedForIncremental(_levelFlowDirection))
				{
					// Change of coord because of fixed node
					float delta = node.GetCoord(_levelFlowDirection) - coord;
					if (lastNode != lastFixedNode)
					{
						if (lastFixedNode == null)
							ShiftNodes(level, node, delta);
						else
							CondenseNodes(level, lastFixedNode, node, delta
								/ (i + 1));
					}
					lastFixedNode = node;
					i = 0;
				}
				else
				{
					node.SetCoord(_levelFlowDirection, coord);
					i++;
				}

				// The next node starts after this one's actual end, so a fixed node pushes later
				// free nodes along.
				coord = node.GetCoord(_levelFlowDirection) + node.GetSize(_levelFlowDirection);

				lastNode = node;
			}

			level.UpdateBounds(_levelFlowDirection, false);
			GetPercController().AddPoints(1);
			LayoutStepPerformed();
		}

		/// <summary>
		/// Shifts all nodes in a level till a certain node, which is called
		/// "fixed" because its coord is equal to its predecessor's coord +
		/// a given delta.
		/// </summary>
		/// <param name="level">Level that contains the nodes to be shifted.
		/// </param>
		/// <param name="fixedNode">This node and its successors remain unchanged.
		/// </param>
		/// <param name="delta">New node distance of the restricting node.
		/// </param>
		private void ShiftNodes(HLevel level, HNode fixedNode, float delta)
		{
			HNodeIterator nl = level.GetNodes();
			while (nl.HasNext())
			{
				HNode n = nl.Next();
				if (n == fixedNode)
					return;
				n.ShiftCoord(_levelFlowDirection, delta);
			}
		}

		/// <summary>
		/// Sets several distances between node coords to be condensed to a
		/// certain value. The number of nodes whose difference of their
		/// coordinates is to be condensed, is given by the number of nodes
		/// between two given fixed nodes.
		/// </summary>
		/// <param name="level">Level that contains the nodes to be condensed.
		/// </param>
		/// <param name="node1">first fixed node.
		/// </param>
		/// <param name="node2">second fixed node.
		/// </param>
		/// <param name="diff">new condensed difference between two nodes.
		/// </param>
		private void CondenseNodes(HLevel level, HNode node1, HNode node2, float diff)
		{
			int i = 1;
			HNodeIterator nl = level.GetNodes();
			nl.Init(node1);
			nl.Next();
			while (nl.HasNext())
			{
				HNode n = nl.Next();
				if (n == node2)
					return;
				n.ShiftCoord(_levelFlowDirection, i * diff);
				i++;
			}
		}

		/// <summary>
		/// Calculates the average of all fixed node coords. If no node has
		/// a fixed coord, the center of the drawing will be set to 0.
		/// </summary>
		private void CalcInitialCenter()
		{
			HNodeIterator it = GetGraph().GetNodes();
			float min = System.Single.MaxValue;
			float max = System.Single.MinValue;
			float oldCoord;
			bool valid = false;
			while (it.HasNext())
			{
				oldCoord = it.Next().GetOldCoordInLevelFlow();
				// Single.MaxValue means the node has no old position and is left out of the
				// center.
				if (oldCoord != System.Single.MaxValue)
				{
					if (oldCoord < min)
						min = oldCoord;
					if (oldCoord > max)
						max = oldCoord;
					valid = true;
				}
			}
			if (valid == true)
				_initialCenter = 0.5f * (min + max);
			else
				_initialCenter = 0.0f;

			// Very large old coordinates can overflow min + max; a center that is not a finite
			// number falls back to 0.
			if (   float.IsNaN(_initialCenter)
				|| _initialCenter == float.PositiveInfinity
				|| _initialCenter == float.NegativeInfinity)
				_initialCenter = 0.0f;
		}

		/// <summary>
		/// Moves the node coords of all levels in level flow direction.
		/// </summary>
		private void ShiftToCenter()
		{
			HLevelIterator it = GetGraph().GetLevels();
			while (it.HasNext())
				ShiftToCenter(it.Next());
		}

		/// <summary>
		/// Moves the node coords of all nodes of the given level
		/// direction.
		/// </summary>
		/// <param name="level">Level whose node coords have to be moved.
		/// </param>
		private void ShiftToCenter(HLevel level)
		{
			level.UpdateInfo();
			// Levels with fixed nodes are not shifted, so fixed coordinates stay in place.
			if (level.GetNodesCount() > 0 && !level.HasFixedNodes(_levelFlowDirection))
			{
				HNodeIterator it = level.GetNodes();
				float min = level.GetCoord(_levelFlowDirection);
				float max = min + level.GetSize(_levelFlowDirection);
				// Shift that puts the level's midpoint on the initial center: a level spanning 10
				// to 50 with center 0 moves by -30.
				float shiftVal = _initialCenter - 0.5f * (min + max);

				while (it.HasNext())
					it.Next().ShiftCoord(_levelFlowDirection, shiftVal);

				level.SetCoord(_levelFlowDirection, min + shiftVal);

				GetPercController().AddPoints(1);
				LayoutStepPerformed();
			}
		}

		private void MarkHighPriorityNodes()
		{
			HLevelIterator levIter = GetGraph().GetLevels();
			while (levIter.HasNext())
				MarkHighPriorityNodes(levIter.Next());
		}

		private void MarkHighPriorityNodes(HLevel level)
		{
			if (level.GetNodesCount() == 0)
				return;

			HNodeIterator nlIt = level.GetNodes();
			HNode node;
			while (nlIt.HasNext())
			{
				node = nlIt.Next();

				if (HighPriorityAllowed(node))
				{
					// Mark candidates in original node order
					if (IsForwardHighPriorityCandidate(node))
						_forwardHighPriorityNodeMarker.Set(node, true);
					if (IsBackwardHighPriorityCandidate(node))
						_backwardHighPriorityNodeMarker.Set(node, true);
				}
			}

			// Delete candidates with another predecessor
			nlIt = level.GetNodes();
			bool forwardFree = true;
			bool backwardFree = true;

			while (nlIt.HasNext())
			{
				node = nlIt.Next();
				if (forwardFree)
				{
					if (IsForwardHighPriorityCandidate(node))
						_forwardHighPriorityNodeMarker.Set(node, false);
					else
						forwardFree = false;
				}
				if (backwardFree)
				{
					if (IsBackwardHighPriorityCandidate(node))
						_backwardHighPriorityNodeMarker.Set(node, false);
					else
						backwardFree = false;
				}
				if (!forwardFree && !backwardFree)
					break;
			}

			nlIt = level.GetNodesBackward();
			forwardFree = true;
			backwardFree = true;

			while (nlIt.HasNext())
			{
				node = nlIt.Next();
				if (forwardFree)
				{
					if (IsForwardHighPriorityCandidate(node))
						_forwardHighPriorityNodeMarker.Set(node, false);
					else
						forwardFree = false;
				}
				if (backwardFree)
				{
					if (IsBackwardHighPriorityCandidate(node))
						_backwardHighPriorityNodeMarker.Set(node, false);
					else
						backwardFree = false;
				}
				if (!forwardFree && !backwardFree)
					break;
			}

			GetPercController().AddPoints(1);
			LayoutStepPerformed();
		}

		private bool HighPriorityAllowed(HNode node)
		{
			// Check if node has positional constraints
			if (!_incrementalMode)
				return true;

			// In incremental mode, only nodes without an old position may get high priority, so
			// positional constraints are not overridden.
			if (node.GetOldCoordInLevelFlow() == System.Single.MaxValue)
				return true;

			return false;
		}

		private bool IsForwardHighPriorityCandidate(HNode node)
		{
			// A rhombic node does not need any examination, since it cannot
			// be endangered by any further predecessor.
			if (node.GetSegmentsToCount() == 1)
			{
				HNode predecessorNode;
				predecessorNode = node.GetFirstSegmentTo().GetFrom();
				if (node.GetSwimLane() != predecessorNode.GetSwimLane())
					return false;
				if (predecessorNode.GetSegmentsFromCount() == 1)
					return true;
			}
			return false;
		}

		private static bool IsBackwardHighPriorityCandidate(HNode node)
		{
			if (node.GetSegmentsFromCount() == 1)
			{
				HNode successorNode = node.GetFirstSegmentFrom().GetTo();
				if (node.GetSwimLane() != successorNode.GetSwimLane())
					return false;
				if (successorNode.GetSegmentsToCount() == 1)
				{
					return true;
				}
			}
			return false;
		}

		private bool HasForwardHighPriority(HNode node)
		{
			return _forwardHighPriorityNodeMarker.Get(node);
		}

		private bool HasBackwardHighPriority(HNode node)
		{
			return _backwardHighPriorityNodeMarker.Get(node);
		}

		private void PendulumSweepForward()
		{
			HGraph graph = GetGraph();

			if (graph.GetNumberOfLevels() > 1)
			{

				HLevelIterator it = graph.GetLevels();
				HLevel level;
				float moveVectors, mVecAbsValue, lastMoveVecAbsValue = 0;

				// The first level is skipped because forward move vectors pull nodes towards their
				// predecessors in the previous level.
				it.Next();
				while (it.HasNext())
				{
					level = it.Next();
					moveVectors = CalcForwardMoveVectors(level);
					mVecAbsValue = (moveVectors >= 0) ? moveVectors : -moveVectors;

					// Each level is iterated at least once and at most 100 times, only while the
					// total move exceeds 1 and keeps shrinking.
					for (int i = 0;
						((i == 0) || ((i < 100)
						// 100 is very large param here
							&& (mVecAbsValue > 1) && (mVecAbsValue < lastMoveVecAbsValue)));
						 i++)
					{
						UnifyForwardRegions(level);
						EvaluateMoveVectors(level, moveVectors);
						moveVectors = CalcForwardMoveVectors(level);
						lastMoveVecAbsValue = mVecAbsValue;
						mVecAbsValue = (moveVectors >= 0) ? moveVectors : -moveVectors;
					}
					GetPercController().AddPoints(1);
					LayoutStepPerformed();
				}
			}
		}

		private void PendulumSweepBackward()
		{
			HGraph graph = GetGraph();

			if (graph.GetNumberOfLevels() > 1)
			{

				HLevelIterator it = graph.GetLevelsBackward();
				HLevel level;
				float moveVectors, mVecAbsValue, lastMoveVecAbsValue = 0;

				it.Prev();
				while (it.HasPrev())
				{
					level = it.Prev();
					moveVectors = CalcBackwardMoveVectors(level);
					mVecAbsValue = (moveVectors >= 0) ? moveVectors : -moveVectors;
					// With the previous value at -1, the shrinking test always fails after the
					// first pass, so each level gets one iteration here.
					lastMoveVecAbsValue = -1;

					for (int i = 0;
						((i == 0) || ((i < 100)
						// 100 is very large param here
							&& (mVecAbsValue > 1) && (mVecAbsValue < lastMoveVecAbsValue)));
						 i++)
					{
						UnifyBackwardRegions(level);
						EvaluateMoveVectors(level, moveVectors);
						moveVectors = CalcBackwardMoveVectors(level);
						lastMoveVecAbsValue = mVecAbsValue;
						mVecAbsValue = (moveVectors >= 0) ? moveVectors : -moveVectors;
					}
					GetPercController().AddPoints(1);
					LayoutStepPerformed();
				}
			}
		}

		private void PendulumSweepWidestLevel()
		{
			HGraph graph = GetGraph();
			if (graph.GetNumberOfLevels() <= 1)
				return;

			HLevelIterator it = graph.GetLevels();
			HLevel level;
			HLevel widestLevel = null;
			HNode firstNode, lastNode;

			float max = -1, distance;
			float moveVectors, mVecAbsValue, lastMoveVecAbsValue = 0;
			float minPos, maxPos;

			while (it.HasNext())
			{
				level = it.Next();
				if (level.GetNodesCount() > 0)
				{
					firstNode = level.GetNode(0);
					lastNode = level.GetNode(level.GetNodesCount() - 1);
					minPos = firstNode.GetCenter(_levelFlowDirection);
					maxPos = lastNode.GetCenter(_levelFlowDirection);
					distance = maxPos - minPos;
				}
				else
					distance = 0.0f;

				// Width is measured between the centers of the first and last nodes; empty levels
				// count as 0, and max starts at -1 so a widest level is always found.
				if (distance > max)
				{
					widestLevel = level;
					max = distance;
				}

				GetPercController().AddPoints(1);
				LayoutStepPerformed();
			}

			// The widest level is kept as the anchor and the other levels are aligned outwards
			// from it, first towards the end, then towards the start.
			it.Init(widestLevel);
			if (it.HasNext())
				it.Next();

			while (it.HasNext())
			{
				// sweep in forward direction
				level = it.Next();
				moveVectors = CalcLastPassForwardMoveVectors(level);
				mVecAbsValue = (moveVectors >= 0) ? moveVectors : -moveVectors;

				for (int i = 0;
					((i == 0) || ((i < 100)
					// 100 is very large param here
						&& (mVecAbsValue > 1) && (mVecAbsValue < lastMoveVecAbsValue)));
					 i++)
				{
					UnifyForwardRegions(level);
					EvaluateMoveVectors(level, moveVectors);
					moveVectors = CalcLastPassForwardMoveVectors(level);
					lastMoveVecAbsValue = mVecAbsValue;
					mVecAbsValue = (moveVectors >= 0) ? moveVectors : -moveVectors;
				}
				GetPercController().AddPoints(1);
				LayoutStepPerformed();
			}

			it.Init(widestLevel);
			if (it.HasPrev())
				it.Prev();

			while (it.HasPrev())
			{
				// sweep in backward direction
				level = it.Prev();
				moveVectors = CalcLastPassBackwardMoveVectors(level);
				mVecAbsValue = (moveVectors >= 0) ? moveVectors : -moveVectors;

				for (int i = 0;
					((i == 0) || ((i < 100)
					// 100 is very large param here
						&& (mVecAbsValue > 1) && (mVecAbsValue < lastMoveVecAbsValue)));
					 i++)
				{
					UnifyBackwardRegions(level);
					EvaluateMoveVectors(level, moveVectors);
					moveVectors = CalcLastPassBackwardMoveVectors(level);
					lastMoveVecAbsValue = mVecAbsValue;
					mVecAbsValue = (moveVectors >= 0) ? moveVectors : -moveVectors;
				}
				GetPercController().AddPoints(1);
				LayoutStepPerformed();
			}
		}

		private float CalcForwardMoveVectors(HLevel level)
		{
			float sum = 0, mVec;
			HNodeIterator nlIt = level.GetNodes();
			bool has0 = false;
			while (nlIt.HasNext())
			{
				mVec = nlIt.Next().CalcForwardMoveVector(
					_levelFlowDirection, _fracEdges, _fracOldPos, _incrRange);
				// Single.MaxValue marks a node whose move vector could not be computed; it is
				// excluded from the sum and repaired afterwards.
				if (mVec == System.Single.MaxValue)
					has0 = true;
				else
					sum += mVec;
			}
			if (has0 == true)
				CorrectInvalidMoveVectors(level);
			return sum;
		}

		private float CalcBackwardMoveVectors(HLevel level)
		{
			float sum = 0, mVec;
			HNodeIterator nlIt = level.GetNodes();
			bool has0 = false;
			while (nlIt.HasNext())
			{
				mVec = nlIt.Next().CalcBackwardMoveVector(
					_levelFlowDirection, _fracEdges, _fracOldPos, _incrRange);
				if (mVec == System.Single.MaxValue)
					has0 = true;
				else
					sum += mVec;
			}
			if (has0 == true)
				CorrectInvalidMoveVectors(level);
			return sum;
		}

		private float CalcLastPassForwardMoveVectors(HLevel level)
		{
			float sum = 0, mVec;
			HNodeIterator nlIt = level.GetNodes();
			bool has0 = false;
			while (nlIt.HasNext())
			{
				mVec = nlIt.Next().CalcForwardSpecialMoveVector(
					_levelFlowDirection, _fracEdges, _fracOldPos, _incrRange);
				if (mVec == System.Single.MaxValue)
					has0 = true;
				else
					sum += mVec;
			}
			if (has0 == true)
				CorrectInvalidMoveVectors(level);
			return sum;
		}

		private float CalcLastPassBackwardMoveVectors(HLevel level)
		{
			float sum = 0, mVec;
			HNodeIterator nlIt = level.GetNodes();
			bool has0 = false;
			while (nlIt.HasNext())
			{
				mVec = nlIt.Next().CalcBackwardSpecialMoveVector(
					_levelFlowDirection, _fracEdges, _fracOldPos, _incrRange);
				if (mVec == System.Single.MaxValue)
					has0 = true;
				else
					sum += mVec;
			}
			if (has0 == true)
				CorrectInvalidMoveVectors(level);
			return sum;
		}

		private void CorrectInvalidMoveVectors(HLevel level)
		{
			// Assign invalid node the coordinates of the previous node.
			// If the move vector of the previous node is invalid too,
			// assign it 0.
			HNodeIterator nlIt = level.GetNodes();
			HNode node, lastValidNode = null;
			while (nlIt.HasNext())
			{
				node = nlIt.Next();
				// Invalid move vector markers: -1 valid, 0 reset to zero, 1 copied from the
				// touching left neighbour.
				node.SetInvalidMoveVectorMarker(- 1);
				if (node.GetMoveVector() == System.Single.MaxValue)
				{
					if (Touching(lastValidNode, node)
						&& lastValidNode.GetMoveVector() >= 0)
					{
						node.SetMoveVector(lastValidNode.GetMoveVector());
						node.SetInvalidMoveVectorMarker(1);
					}
					else
					{
						node.SetMoveVector(0);
						node.SetInvalidMoveVectorMarker(0);
					}
				}
				lastValidNode = node;
			}

			lastValidNode = null;
			nlIt = level.GetNodesBackward();
			// the other direction
			while (nlIt.HasNext())
			{
				node = nlIt.Next();
				// The second pass combines each repaired node with its touching right neighbour:
				// with marker 0 the node takes the neighbour's vector (0 + v) / 1, with marker 1
				// it takes the average of both.
				if (node.GetInvalidMoveVectorMarker() != - 1 && Touching(lastValidNode, node) && lastValidNode.GetMoveVector() <= 0)
				{
					node.SetMoveVector(
						(node.GetMoveVector() + lastValidNode.GetMoveVector())
						/ (1 + node.GetInvalidMoveVectorMarker()));
				}
				lastValidNode = node;
			}
		}

		private void UnifyForwardRegions(HLevel level)
		{
			CreateInialRegions(level);

			bool loop = true;
			while (loop)
			{
				loop = false;
				_lastRegionEndMarker = null;
				StartActRegion();
				HNodeIterator nlIt = level.GetNodes();
				while (nlIt.HasNext())
				{
					HNode node = nlIt.Next();
					AddToActRegionForward(node);
					if (node.GetRegionEndMarker() != 0)
					{
						// Each merge changes region averages, so the scan is repeated until a full
						// pass merges nothing.
						loop |= TryUnifyRegion(node);
						StartNewRegion(node);
					}
				}
			}
			SetForwardRegionMoveVector(level);
		}

		private void UnifyBackwardRegions(HLevel level)
		{
			CreateInialRegions(level);

			bool loop = true;
			while (loop)
			{
				loop = false;
				_lastRegionEndMarker = null;
				StartActRegion();
				HNodeIterator nlIt = level.GetNodes();
				while (nlIt.HasNext())
				{
					HNode node = nlIt.Next();
					AddToActRegionBackward(node);
					if (node.GetRegionEndMarker() != 0)
					{
						loop |= TryUnifyRegion(node);
						StartNewRegion(node);
					}
				}
			}
			SetBackwardRegionMoveVector(level);
		}

		private void CreateInialRegions(HLevel level)
		{
			// Create initial regions
			HNodeIterator nlIt = level.GetNodes();
			HNode node, lastNode = null;
			while (nlIt.HasNext())
			{
				node = nlIt.Next();
				// Mark fixed nodes and their predecessor
				if (node.IsFixedForIncremental(_levelFlowDirection))
				{
					// Region end markers: 0 means the node is inside a region, 1 ends a region
					// that may later merge with the next one, 2 is a hard border that is never
					// merged. Fixed nodes and their left neighbours always get 2.
					node.SetRegionEndMarker(2);
					if (lastNode != null)
						lastNode.SetRegionEndMarker(2);
				}
				else
				{
					node.SetRegionEndMarker(0);
					if (lastNode != null)
					{
						// Separate one node if there is no touching
						if (Touching(lastNode, node))
						{
							// Do not add a non-fixed node to a fixed node region
							if ((lastNode.GetMoveVector() < node.GetMoveVector())
								&& !lastNode.IsFixedForIncremental(_levelFlowDirection))
								lastNode.SetRegionEndMarker(1);
						}
						else
						{
							// Nodes with free space between them can move independently, so the
							// border is hard.
							lastNode.SetRegionEndMarker(2);
						}
					}
				}
				lastNode = node;
			}
			if (lastNode != null)
				lastNode.SetRegionEndMarker(2);
			}

		private bool TryUnifyRegion(HNode node)
		{
			// Try to unify regions
			if (_lastRegionEndMarker != null)
			{
				float lastRegionMoveVector = GetLastRegionMoveVector();
				float actRegionMoveVector = GetActRegionMoveVector();
				// Two adjacent regions are merged when the left one wants to move at least as far
				// right as the right one; moving separately they would collide, so they move
				// together with their shared average.
				if (lastRegionMoveVector >= actRegionMoveVector)
				{
					_lastRegionEndMarker.SetRegionEndMarker(0);
					_actRegionSumNormVectors += _lastRegionSumNormVectors;
					_actRegionSumPrioVectors += _lastRegionSumPrioVectors;
					_actRegionNumberNormNodes += _lastRegionNumberNormNodes;
					_actRegionNumberPrioNodes += _lastRegionNumberPrioNodes;
					return true;
				}
			}
			return false;
			}

		private void StartNewRegion(HNode node)
		{
			// Only a marker of 1 is remembered as the previous region; after a hard border nothing
			// can be merged across.
			if (node.GetRegionEndMarker() == 1)
			{
				_lastRegionEndMarker = node;
				_lastRegionSumNormVectors = _actRegionSumNormVectors;
				_lastRegionSumPrioVectors = _actRegionSumPrioVectors;
				_lastRegionNumberNormNodes = _actRegionNumberNormNodes;
				_lastRegionNumberPrioNodes = _actRegionNumberPrioNodes;
			}
			else
			{
				_lastRegionEndMarker = null;
			}
			StartActRegion();
		}

		private void SetForwardRegionMoveVector(HLevel level)
		{
			HNodeIterator nlIt = level.GetNodes();
			StartActRegion();
			HNode node;
			while (nlIt.HasNext())
			{
				node = nlIt.Next();
				AddToActRegionForward(node);
				if (node.GetRegionEndMarker() != 0)
				{
					node.SetMoveVector(GetActRegionMoveVector());
					StartActRegion();
				}
			}
			// Only region end nodes received the region vector; this backward pass copies it to
			// the inner nodes of the same region.
			nlIt = level.GetNodesBackward();
			float moveVector = 0;
			while (nlIt.HasNext())
			{
				node = nlIt.Next();
				if (node.GetRegionEndMarker() != 0)
					moveVector = node.GetMoveVector();
				else
					node.SetMoveVector(moveVector);
			}
		}

		private void SetBackwardRegionMoveVector(HLevel level)
		{
			HNodeIterator nlIt = level.GetNodes();
			StartActRegion();
			HNode node;
			while (nlIt.HasNext())
			{
				node = nlIt.Next();
				AddToActRegionBackward(node);
				if (node.GetRegionEndMarker() != 0)
				{
					node.SetMoveVector(GetActRegionMoveVector());
					StartActRegion();
				}
			}
			nlIt = level.GetNodesBackward();
			float moveVector = 0.0f;
			while (nlIt.HasNext())
			{
				node = nlIt.Next();
				if (node.GetRegionEndMarker() != 0)
					moveVector = node.GetMoveVector();
				else
					node.SetMoveVector(moveVector);
			}
		}

		private void StartActRegion()
		{
			_actRegionSumNormVectors = 0;
			_actRegionSumPrioVectors = 0;
			_actRegionNumberNormNodes = 0;
			_actRegionNumberPrioNodes = 0;
		}

		private void AddToActRegionForward(HNode node)
		{
			_actRegionSumNormVectors += node.GetMoveVector();
			++_actRegionNumberNormNodes;
			if (HasForwardHighPriority(node))
			{
				_actRegionSumPrioVectors += node.GetMoveVector();
				++_actRegionNumberPrioNodes;
			}
		}

		private void AddToActRegionBackward(HNode node)
		{
			_actRegionSumNormVectors += node.GetMoveVector();
			++_actRegionNumberNormNodes;
			if (HasBackwardHighPriority(node))
			{
				_actRegionSumPrioVectors += node.GetMoveVector();
				++_actRegionNumberPrioNodes;
			}
		}

		private float GetActRegionMoveVector()
		{
			// When a region has high priority nodes, only their vectors decide its move, so
			// rhombic patterns and simple chains stay straight.
			if (_actRegionNumberPrioNodes > 0)
				return _actRegionSumPrioVectors / _actRegionNumberPrioNodes;
			return _actRegionSumNormVectors / _actRegionNumberNormNodes;
		}

		private float GetLastRegionMoveVector()
		{
			if (_lastRegionNumberPrioNodes > 0)
				return _lastRegionSumPrioVectors / _lastRegionNumberPrioNodes;
			return _lastRegionSumNormVectors / _lastRegionNumberNormNodes;
		}

		private void EvaluateMoveVectors(HLevel level, float dir)
		{
			// The implementation of evaluate move vectors causes some
			// nodes which still have moveVectors being != 0 to not move.
			// Especially if negative and the position to the right is
			// occupuied but to the left free, then the vector will not
			// move.  Consequently the eval movevec method is called twice:
			// one time for non-negative first, other way round the other time.
			if (level.GetNodesCount() > 0)
			{
				// The sign of the summed vectors decides which side moves first; the second call
				// in the other direction lets nodes that were blocked in the first one move into
				// space freed by it.
				if (dir <= 0)
					EvaluateNegativeMoveVectors(level);
				else
					EvaluatePositiveMoveVectors(level);

				if (dir <= 0)
					EvaluatePositiveMoveVectors(level);
				else
					EvaluateNegativeMoveVectors(level);
			}
		}

		private void EvaluateNegativeMoveVectors(HLevel level)
		{
			HNode node, lastNode = null;
			float mVec, nodePos;
			float limit = System.Single.MinValue;

			HNodeIterator nlIt = level.GetNodes();
			while (nlIt.HasNext())
			{
				// moveVector represents the preferred move distance
				// Due to minimal distance the real distance depends
				// on the left and right neighbor
				node = nlIt.Next();
				mVec = node.GetMoveVector();
				nodePos = node.GetCoord(_levelFlowDirection);

				// Update limit according to minimal node distance in level direction
				if (lastNode != null)
					limit += GetMinDist(lastNode, node);

				if (mVec < 0)
				{
					// A node can move left only down to the end of its left neighbour plus the
					// minimum distance, so node order and spacing in the level are kept.
					float newPos = Math.Max(nodePos + mVec, limit);
					if (newPos < nodePos)
					{
						node.SetCoord(_levelFlowDirection, newPos);
						nodePos = newPos;
					}
				}

				limit = nodePos + node.GetSize(_levelFlowDirection);

				lastNode = node;
			}
		}

		private void EvaluatePositiveMoveVectors(HLevel level)
		{
			HNode node, lastNode = null;
			float mVec, nodePos;
			float limit = System.Single.MaxValue;

			HNodeIterator nlIt = level.GetNodesBackward();
			while (nlIt.HasNext())
			{
				node = nlIt.Next();
				mVec = node.GetMoveVector();
				nodePos = node.GetCoord(_levelFlowDirection);

				// Update limit according to minimal node distance in level direction
				if (lastNode != null)
					limit -= GetMinDist(lastNode, node) + node.GetSize(_levelFlowDirection);

				if (mVec > 0)
				{
					float newPos = Math.Min(nodePos + mVec, limit);
					if (newPos > nodePos)
					{
						node.SetCoord(_levelFlowDirection, newPos);
						nodePos = newPos;
					}
				}
				limit = nodePos;

				lastNode = node;
			}
		}

		private bool HasSwimLanes()
		{
			return GetGraph().HasSwimLanes();
		}

		private void VerifySwimLanesForwardSweep()
		{
			if (!HasSwimLanes())
				return;
			HGraph graph = GetGraph();

			_swimLaneAlg.CalcSwimLaneBorders(false);	// recalculates the swim lane boundaries

			// Swim lane mode is switched on for the extra sweep and switched back afterwards; the
			// two toggles must stay paired.
			graph.ToggleLevelsSwimLaneMode();

			PendulumSweepForward();
			graph.ToggleLevelsSwimLaneMode();
		}

		private void VerifySwimLanesBackwardSweep()
		{
			if (!HasSwimLanes())
				return;
			HGraph graph = GetGraph();
			_swimLaneAlg.CalcSwimLaneBorders(false);	// recalculates the swim lane boundaries
			graph.ToggleLevelsSwimLaneMode();

			PendulumSweepBackward();

			graph.ToggleLevelsSwimLaneMode();
		}

		private void VerifySwimLanesAtEnd()
		{
			// At the end of the Node Placement loop, we check the swim lanes in the
			// straightest possible way

			if (!HasSwimLanes())
				return;
			HGraph graph = GetGraph();

			_swimLaneAlg.CalcSwimLaneBorders(false);	// recalculates the swim lane boundaries

			graph.ToggleLevelsSwimLaneMode();
			PendulumSweepWidestLevel();

			graph.SetOffsetForMinDist(_levelFlowDirection, 0.0f);

			_straightenAlg.Run();

			// Constrain nodes to stay within their swim lanes
			_swimLaneAlg.ShiftTogether(true);

			graph.ToggleLevelsSwimLaneMode();

			// Calc swim lane bounds once node placement has been performed
			_swimLaneAlg.CalcSwimLaneBounds();
		}

		private void UpdateBounds()
		{
			HLevelIterator levels = GetGraph().GetLevels();
			while (levels.HasNext())
			{
				HLevel level = levels.Next();
				level.UpdateBounds(_levelFlowDirection, false);
			}
		}

		private float GetMinDist(HNode node1, HNode node2)
		{
			return GetGraph().GetMinDist(_levelFlowDirection,
				node1, node2);
		}

		private bool Touching(HNode node1, HNode node2)
		{
			int dir = _levelFlowDirection;
			if (node1 == null || node2 == null)
				return false;
			// The 0.01 tolerance lets rounding errors still count as touching; a missing node
			// never touches.
			return (node1.GetCoord(dir)
				+ node1.GetSize(dir) + GetMinDist(node1, node2) + 0.01f)
				>= node2.GetCoord(dir);
		}
	}
}
