namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	using System;

	/// <summary>
	/// Class <code>HSegment</code> is a part of the T-Layout framework package.
	/// An instance of <code>HSegment</code> represents a directed edge.
	/// <p>
	/// An instance of <code>HSegment</code> represents a directed branch
	/// that starts at a given head node and ends in a given tail node.
	/// This is an important class because it represents an oriented
	/// line of the straight-line representation.
	/// <p>
	/// The actual 'segment' is only referenced by its owner which is
	/// an instance of class <code>HLink</code>.
	/// </summary>
	internal sealed class HSegment : HGraphMember
	{
		#region fields

		/// <summary>src refers to the head node of this edge/tree.</summary>
		private HNode			_from;
		/// <summary>tar refers to the tail node of this edge/tree.</summary>
		private HNode			_to;

		/// <summary>Reference to another segment: the next one from the
		/// corresponding source node.</summary>
		private HSegment		_nextFromSegment;

		/// <summary>
		/// Reference to another segment: the next one to the corresponding target node.
		/// </summary>
		private HSegment		_nextToSegment;

		/// <summary>
		/// The general priority of the corresponding edge. A high
		/// priority results in a small route.
		/// This may be interpreted as a weight.
		/// </summary>
		private float			_priority;

		/// <summary>
		/// Attribute to indicate that the edge actually is reversed
		/// in a sense that the src and tar are exchanged.
		/// </summary>
		private bool			_reversed;

		// general float value for internal use
		private float			_generalFloatValue;
		#endregion

		#region constructor methods
		/// <summary>
		/// Constructor method.
		/// </summary>
		/// <param name="from">The source node.</param>
		/// <param name="to">The target node.</param>
		internal HSegment(HNode from, HNode to) : base()
		{
			_from	= from;
			_to		= to;

			_priority = 1;
		}

		/// <summary>
		/// Registers this segment at its source and target nodes after it
		/// has been added to the graph. Dummy nodes are skipped.
		/// </summary>
		internal void ActAfterAddToGraph()
		{
			// ignore dummy nodes because they are only placeholders
			// for the 'join' nodes in the name of normalization
			if(!_from.IsDummyNode())
			{
				_from.FromAdd(this, null);
			}
			if(!_to.IsDummyNode())
			{
				_to.ToAdd(this, null);
			}
		}

		/// <summary>
		/// Unregisters this segment from its source and target nodes before
		/// it is removed from the graph, if the nodes still contain it.
		/// </summary>
		internal void ActBeforeRemoveFromGraph()
		{
			// ignore nodes because they are only placeholders
			// for the graph nodes in the name of normalization
			if(!_from.IsDummyNode())
			{
				if(_from.ContainsFromSegment(this))
				{
					_from.FromRemove(this);
				}
			}
			if(!_to.IsDummyNode())
			{
				if(_to.ContainsToSegment(this))
				{
					_to.ToRemove(this);
				}
			}
		}
		#endregion

		#region gets and sets
		/// <summary>
		/// Sets the source node of this link.
		/// </summary>
		/// <param name="from">The new source node.</param>
		internal void SetFrom(HNode from)
		{
			_from = from;
		}

		/// <summary>
		/// Returns the source node of this segment. Because of reversed
		/// segments it may differ from the source of the owner link.
		/// </summary>
		/// <returns>The source node of this segment.</returns>
		internal HNode GetFrom()
		{
			return _from;
		}

		/// <summary>
		/// Sets the target node of this link.
		/// </summary>
		/// <param name="to">The new target node.</param>
		internal void SetTo(HNode to)
		{
			_to = to;
		}

		/// <summary>
		/// Returns the target node of this segment. Because of reversed
		/// segments it may differ from the target of the owner link.
		/// </summary>
		/// <returns>The target node of this segment.</returns>
		internal HNode GetTo()
		{
			return _to;
		}

		/// <summary>
		/// Returns next segment in sequence of links that belong to source.
		/// </summary>
		/// <returns>
		/// The next segment after this one in the source's list.
		/// </returns>
		internal HSegment GetNextFrom()
		{
			return _nextFromSegment;
		}

		/// <summary>
		/// Returns next segment in sequence of links that belong to target.
		/// </summary>
		/// <returns>
		/// The next segment after this one in the target's list.
		/// </returns>
		internal HSegment GetNextTo()
		{
			return _nextToSegment;
		}

		/// <summary>
		/// Set next segment in sequence of links that belong to source.
		/// </summary>
		/// <param name="segment">The next segment after this one in the source's list.</param>
		internal void SetNextFrom(HSegment segment)
		{
			_nextFromSegment = segment;
		}
		
		/// <summary>
		/// Set next segment in sequence of links that belong to target.
		/// </summary>
		/// <param name="segment">The next segment after this one in the target's list.</param>
		internal void SetNextTo(HSegment segment)
		{
			_nextToSegment = segment;
		}

		/// <summary>
		/// Returns the corresponding edge or arc object - an instance of class
		/// <code>HLink</code>.
		/// </summary>
		/// <returns>The corresponding link.</returns>
		internal HLink GetOwnerLink()
		{
			return(HLink)GetOwner();
		}

		/// <summary>
		/// Returns the corresponding graph - instance of class <code>HGraph</code>.
		/// </summary>
		/// <returns>The graph of the owner link.</returns>
		internal override HGraph GetOwnerGraph()
		{
			return GetOwnerLink().GetOwnerGraph();
		}

		/// <summary>
		/// Return the source coordinate of the corresponding edge.
		/// </summary>
		/// <param name="index">Horizontal or vertical coordinate.</param>
		/// <returns>The requested coordinate.</returns>
		internal float GetFromCoord(int index)
		{
			// virtual node check
			HNode node = GetFrom();
			// A dummy node with zero size is a single point. A sized dummy node acts as a fork,
			// and the end lies on its near or far edge depending on where the other branch sits.
			if(node.IsDummyNode())
			{
				// virtual node coordinates
				float width = node.GetWidth();
				float height = node.GetHeight();
				
				// check if dummy node is single or double dummy node
				if(width == 0 && height == 0)
				{
					return node.GetCoord(index);
				}

				// reconstruct fork coordinate
				HNode to = GetTo();
				// get opposite node on tree
				HNode opposite = node.GetOpposite(this).GetOpposite(node);

				// Example: dummy at 10 with size 4, segment end at 20 and opposite end at 30;
				// since 20 < 30 the result is 10, and if the end were at 40 it would be 14.
				if(to.GetCoord(index) < opposite.GetCoord(index))
				{
					return node.GetCoord(index);
				}
				else if(to.GetCoord(index) > opposite.GetCoord(index))
				{
					return node.GetCoord(index) + node.GetSize(index);
				}
				else
				{
					// When the coordinates are equal, reversed segments take the far edge, so two
					// opposite branches do not meet at the same point.
					if(IsReversed())
					{
						return node.GetCoord(index) + node.GetSize(index);
					}
					else
					{
						return node.GetCoord(index);
					}
				}
			}
			else
			{
				// handle port given directions
				if(IsReversed())
				{
					// A reversed segment runs opposite to its link, so the link's target side
					// becomes this segment's source.
					return GetOwnerLink().GetToCoord(index);
				}
				else
				{
					return GetOwnerLink().GetFromCoord(index); 
				}					
			}
		}

		/// <summary>
		/// Return the target coordinate of the corresponding edge.
		/// </summary>
		/// <param name="index">Horizontal or vertical coordinate.</param>
		/// <returns>The requested coordinate.</returns>
		internal float GetToCoord(int index)
		{
			// virtual node check
			HNode node = GetTo();
			if(node.IsDummyNode())
			{
				// virtual node coordinates
				float width = node.GetWidth();
				float height = node.GetHeight();
				
				// check if dummy node is single or double dummy node
				if(width == 0 && height == 0)
				{
					return node.GetCoord(index);
				}

				// reconstruct fork coordinate
				HNode from = GetFrom();
				// get opposite node on tree
				HNode opposite = node.GetOpposite(this).GetOpposite(node);

				if(from.GetCoord(index) < opposite.GetCoord(index))
				{
					return node.GetCoord(index);
				}
				else if(from.GetCoord(index) > opposite.GetCoord(index))
				{
					return node.GetCoord(index) + node.GetSize(index);
				}
				else
				{
					if(IsReversed())
					{
						return node.GetCoord(index) + node.GetSize(index);
					}
					else
					{
						return node.GetCoord(index);
					}
				}
			}
			else
			{
				// handle reversion concerning ports
				if(IsReversed())
				{
					return GetOwnerLink().GetFromCoord(index);
				}
				else
				{
					return GetOwnerLink().GetToCoord(index);
				}			
			}
		}
		
		/// <summary>
		/// Returns the correct source point of the correspondint segment.
		/// Be careful to not change any values of the returned
		/// directed array.
		/// </summary>
		/// <returns>An array containing the coordinates of the source point.</returns>
		internal float[] GetFromPoint()
		{
			// virtual node check
			HNode node = GetFrom();
			// coordinate check
			float width = node.GetWidth();
			float height = node.GetHeight();

			if(node.IsDummyNode())
			{
				if(width == 0 && height == 0)
				{
					// The node's own array is returned rather than a copy, so writing to it moves
					// the node.
					return node.GetCoordField();
				}
				// A new array is built for sized dummies because the fork point is worked out, not
				// stored.
				return new float[]{GetFromCoord(0), GetFromCoord(1)};
			}
			else
			{
				if(IsReversed())
				{
					return GetOwnerLink().GetToCoordField();
				}
				else
				{
					return GetOwnerLink().GetFromCoordField();
				}
			}
		}

		/// <summary>
		/// Returns the target point. Be careful to not change any
		/// values of the returned directed array.
		/// </summary>
		/// <returns>
		/// An array containing the coordinates of the target point.
		/// </returns>
		internal float[] GetToPoint()
		{
			// virtual node check
			HNode node = GetTo();
			// coordinate check
			float width = node.GetWidth();
			float height = node.GetHeight();

			// add other segment side (from or to node in link) to reconstruct
			// correct link paths with fork points
			if(node.IsDummyNode())
			{
				if(width == 0 && height == 0)
				{
					return node.GetCoordField();
				}
				return new float[]{GetToCoord(0), GetToCoord(1)};
			}
			else
			{
				if(IsReversed())
				{
					return GetOwnerLink().GetFromCoordField();
				}
				else
				{
					return GetOwnerLink().GetToCoordField();
				}	
			}
		}

		/// <summary>
		/// Returns the value of the fork point with respect to the corresponding
		/// source node.
		/// </summary>
		/// <param name="levelDir">The level direction.</param>
		/// <returns>The source fork point.</returns>
		internal float GetFromForkPoint(int levelDir)
		{
			HNode node = GetFrom();
			if(node.IsDummyNode())
			{
				return GetFromCoord(levelDir);
			}
			else
			{
				if(IsReversed())
				{
					return GetOwnerLink().GetToForkPoint();
				}
				else
				{
					return GetOwnerLink().GetFromForkPoint();
				}
			}
		}

		/// <summary>
		/// Sets the link property.
		/// </summary>
		/// <param name="val">The fork point value.</param>
		internal void SetFromForkPoint(float val)
		{
			// Update the fork point only if the edge is not
			// the result of two split up segments. Then there is
			// no setting needed.
			HNode node = GetFrom();
			// A dummy end stores no fork point, so setting it has no effect.
			if(!node.IsDummyNode())
			{
				if(IsReversed())
				{
					GetOwnerLink().SetToForkPoint(val);
				}
				else
				{
					GetOwnerLink().SetFromForkPoint(val);
				}
			}
		}

		/// <summary>
		/// Return the fork point with respect to a given level flow.
		/// </summary>
		/// <param name="levelDir">The level direction.</param>
		/// <returns>The target fork point.</returns>
		internal float GetToForkPoint(int levelDir)
		{
			HNode node = GetTo();
			if(node.IsDummyNode())
			{
				return GetToCoord(levelDir);
			}
			else
			{
				if(IsReversed())
				{
					return GetOwnerLink().GetFromForkPoint();
				}
				else
				{
					return GetOwnerLink().GetToForkPoint();
				}
			}
		}

		/// <summary>
		/// Sets the link property.
		/// </summary>
		/// <param name="val">The fork point value.</param>
		internal void SetToForkPoint(float val)
		{
			// Update the fork point only if the edge is not
			// the result of two split up segments. Then there is
			// no setting needed.
			HNode node = GetTo();
			if(!node.IsDummyNode())
			{
				if(IsReversed())
				{
					GetOwnerLink().SetFromForkPoint(val);
				}
				else
				{
					GetOwnerLink().SetToForkPoint(val);
				}
			}
		}
		
		/// <summary>
		/// Returns whether the source side of the link is fixed
		/// (<code>true</code>) or may be forked (<code>false</code>).
		/// </summary>
		internal bool IsFromSideFixed()
		{
			// React to reverse link, prevent segments with
			// dummy nodes to be fixed.
			if(GetFrom().IsDummyNode())
			{
				return false;
			}
			else if(IsReversed())
			{
				return GetOwnerLink().IsToSideFixed();
			}
			else
			{	
				return GetOwnerLink().IsFromSideFixed();
			}
		}

		/// <summary>
		/// Returns whether the target side of the link is fixed
		/// (<code>true</code>) or may be forked (<code>false</code>).
		/// </summary>
		internal bool IsToSideFixed()
		{
			// React to reverse link, prevent segments with
			// dummy nodes to be fixed.
			if(GetTo().IsDummyNode())
			{
				return false;
			}
			else if(IsReversed())
			{
				return GetOwnerLink().IsFromSideFixed();
			}
			else
			{
				return GetOwnerLink().IsToSideFixed();
			}			
		}
        
		/// <summary>
		/// Set coordinates of forkpoint.
		/// </summary>
		internal void SetFromCoordWhenFixed()
		{
			// React to reverse link
			if(IsReversed())
			{
				GetOwnerLink().SetToCoordWhenFixed();
			}
			else
			{
				GetOwnerLink().SetFromCoordWhenFixed();
			}				
		}
        
		/// <summary>
		/// Set coordinates of forkpoint.
		/// </summary>
		internal void SetToCoordWhenFixed()
		{
			// React to reverse link
			if(IsReversed())
			{
				GetOwnerLink().SetFromCoordWhenFixed();
			}
			else
			{
				GetOwnerLink().SetToCoordWhenFixed();
			}
		}

		/// <summary>
		/// Sets the corresponding priority of this graph member.
		/// Be aware that this is class HSegment and not HLink;
		/// </summary>
		/// <param name="prio">Priority value.</param>
		internal void SetPriority(float prio)
		{
			_priority = prio;
		}

		/// <summary>
		/// Returns the corresponding priority of this graph member.
		/// Be aware that this is class HSegment and not HLink;
		/// </summary>
		/// <returns>The priority of this graph member.</returns>
		internal float GetPriority()
		{
			return _priority;
		}

		/// <summary>
		/// Sets the value used for sorting segments.
		/// </summary>
		/// <param name="sortValue">The sort value.</param>
		internal void SetSortValue(float sortValue)
		{
			// Sort value, wanted anchor coordinate and orthogonal bend all share one field;
			// setting one overwrites the others, so they must be used in different phases.
			_generalFloatValue = sortValue;
		}

		/// <summary>
		/// Returns the value used for sorting segments.
		/// </summary>
		/// <returns>The sort value.</returns>
		internal float GetSortValue()
		{
			return _generalFloatValue;
		}


		/// <summary>
		/// Set attribute that is used for the geometric reconstructon of ports
		/// after routing: save the coordinate that the corresponding link is 
		/// wished to have on the given target's or source's side e.g. north or
		/// west. During routing this can not be computed since we route straight
		/// and have no information about ports and different port sides. 
		/// Stored in <code>HSegment</code> not in <code>HLink</code> because
		/// of reverted links that form the opposite direction 
		/// (from -> to differs to src ->tar).
		/// </summary>
		/// <param name="coord">The wanted anchor coordinate.</param>
		internal void SetWantedAnchorCoord(float coord)
		{
			// port reconstruction floatvalue field
			_generalFloatValue = coord;
		}

		/// <summary>
		/// Returns the coordinate that the corresponding link is wished
		/// to have on the given target's or sources side e.g. north or
		/// west. During routing this can not be computed since we route straight
		/// and have no information about ports and different port sides. 
		/// </summary>
		/// <returns>The wanted anchor coordinate.</returns>
		internal float GetWantedAnchorCoord()
		{
			// port reconstruction floatvalue field
			return _generalFloatValue;
		}

		/// <summary>
		/// Sets the coordinate of the orthogonal bend.
		/// </summary>
		/// <param name="coord">The bend coordinate.</param>
		internal void SetOrthogonalBend(float coord)
		{
			// general value
			_generalFloatValue = coord;
		}

		/// <summary>
		/// Returns the coordinate of the orthogonal bend.
		/// </summary>
		/// <returns>The bend coordinate.</returns>
		internal float GetOrthogonalBend()
		{
			return _generalFloatValue;
		}

		/// <summary>
		/// Returns whether source and target have the same coordinate in
		/// the level flow direction.
		/// </summary>
		/// <returns>True if the segment has no gradient in flow direction.</returns>
		internal bool IsGradientZeroInFlow()
		{
			int dir = GetOwnerGraph().GetLevelFlow();
			return GetFromCoord(dir) == GetToCoord(dir);
		}

		/// <summary>
		/// Returns how many levels are spanned by this segment, i.e. the
		/// level number of the target minus the level number of the source.
		/// </summary>
		/// <returns>Level span.</returns>
		internal int GetSpan()
		{
			// This is measured between the current from and to, so on a reversed segment it is
			// taken in the reversed direction.
			return _to.GetLevelNumber() - _from.GetLevelNumber();
		}

		/// <summary>
		/// This method takes over all parameter of 'segment' to 'this'
		/// that could be relevant wheh deriving from 'segment'.
		/// </summary>
		/// <param name="segment">Copy from which properties.</param>
		internal void CopyProperties(HSegment segment)
		{
			// copy properties of segment to this
			_priority = segment.GetPriority();
			// Only priority and the reversed flag are copied; the ends, the chain links and the
			// shared float value are not.
			_reversed = segment.IsReversed();
		}

		/// <summary>
		/// Returns coordinate depending on source's position in level modified by
		/// port side.
		/// </summary>
		/// <returns>The corrected source position.</returns>
		internal double GetCrossRedFromPosition()
		{
			// The port correction is scaled by 0.0002, so with corrections between 0 and 1 it only
			// breaks ties between segments at the same position in the level and never changes
			// their order.
			return GetFrom().GetPositionInLevel() + 
				0.0002*GetCrossRedFromPortCorrection();
		}

		/// <summary>
		/// Returns coordinate depending on target's position in level modified by
		/// port side.
		/// </summary>
		internal double GetCrossRedToPosition()
		{
			return GetTo().GetPositionInLevel() + 
				0.0002*GetCrossRedToPortCorrection();
		}

		/// <summary>
		/// Returns the port correction of the source side used for crossing
		/// reduction.
		/// </summary>
		/// <returns>The correction value.</returns>
		private double GetCrossRedFromPortCorrection()
		{
			HNode node			= GetFrom();

			// direction 
			int levelFlowDir		= GetOwnerGraph().GetLevelFlow();
			int levelDir			= 1-levelFlowDir;

			// sizes
			float mainSide			= node.GetSize(levelDir);
			// The left side is given the same length as the main side, so the sum is two sides
			// across the level plus one side along the flow. Example: 40 across and 20 along gives
			// 100.
			float leftSide			= mainSide;
			float rightSide			= node.GetSize(levelFlowDir);
			float outerSideSum		= leftSide + mainSide + rightSide;
			// A node with zero size would cause a division by zero, so no correction is given.
			if(outerSideSum == 0)
			{
				return 0;
			}
			else
			{
				if(IsFromSideFixed())
				{
					// offset from left upper corner of node
					double offsetFromlu		= GetOwnerLink().GetOffsetToFixedFromPoint();
					if(IsReversed())
					{
						offsetFromlu			= GetOwnerLink().GetOffsetToFixedToPoint();
					}

					int side				= GetFromPortSide();
					switch(side)
					{
						case 3:
						{
							// Example: an offset of 25 on side 3 with a sum of 100 gives 0.25.
							// Side 1 is measured from the other end, 1 - 0.25 = 0.75.
							return offsetFromlu/(outerSideSum);
						}
						case 1:
						{
							return 1.0-offsetFromlu/(outerSideSum);
						}
						default:
						{
							return (leftSide+offsetFromlu)/(outerSideSum);
						}
					}
				} 
				else
				{
					HPortCache pc = node.GetPortCache();
					if(pc == null)
					{
						// A node without a port cache is corrected to the middle.
						return 0.5;
					}
					else
					{
					
						// get number plus additional correcture for interpolation
						int fromPortNumber	= GetFromPortNumber();

						// find max outgoing ports of node to the individual port side
						int maxMainSidePortNumber = 
							pc.GetMaxEastFromPortNumber(node)+2;
						// The +2 keeps ports away from both corners. Example: a maximum of 2 gives
						// 4, so port 0 maps to 1/4 and port 2 to 3/4.
						int maxLeftSidePortNumber = 
							pc.GetMaxWestFromPortNumber(node)+2;
						int maxTopBottomSidePortNumber = 
							pc.GetMaxNorthSouthFromPortNumber(node)+2;					

						int side					= GetFromPortSide();
						switch(side)
						{
							case 3:
							{
								// check if node is unconnected
								double portNumber = 0.0;
								// A dummy end reports -1 and is placed in the middle of the side.
								if(fromPortNumber == -1)
								{
									portNumber = 0.5;
								}
								else
								{
									portNumber = ((double)(fromPortNumber+1))/maxLeftSidePortNumber;
								}

								return(portNumber*mainSide)/(outerSideSum);
							}
							case 1:
							{
								// check if node is unconnected
								double portNumber = 0.0;
								if(fromPortNumber == -1)
								{
									portNumber = 0.5;
								}
								else
								{
									portNumber = ((double)(fromPortNumber+1))/maxMainSidePortNumber;
								}
								
								return 1.0-(portNumber*leftSide)/(outerSideSum);
							}
							default:
							{
								// check if node is unconnected
								double portNumber = 0.0;
								if(fromPortNumber == -1)
								{
									portNumber = 0.5;
								}
								else
								{
									portNumber = ((double)(fromPortNumber+1))/maxTopBottomSidePortNumber;
								}
							
								return(leftSide+portNumber*rightSide)/(outerSideSum);
							}
						} // switch
					} // if no pc			
				} // if not fixed
			} // if outerSideSum==0
		}

		/// <summary>
		/// Returns the port correction of the target side used for crossing
		/// reduction.
		/// </summary>
		/// <returns>The correction value.</returns>
		private double GetCrossRedToPortCorrection()
		{
			HNode node			= GetTo();

			int levelFlowDir		= GetOwnerGraph().GetLevelFlow();
			int levelDir			= 1-levelFlowDir;

			// sizes
			float mainSide			= node.GetSize(levelDir);
			float leftSide			= mainSide;
			float rightSide			= node.GetSize(levelFlowDir);
			float outerSideSum		= leftSide + mainSide + rightSide;
			if(outerSideSum == 0)
			{
				return 0;
			}
			else
			{
				if(IsToSideFixed())
				{
					// offset from left upper corner of node
					double offsetFromlu		= GetOwnerLink().GetOffsetToFixedToPoint();
					if(IsReversed())
					{
						offsetFromlu			= GetOwnerLink().GetOffsetToFixedFromPoint();
					}

					int side				= GetToPortSide();
					switch(side)
					{
						case 3:
						{
							// Target side 3 is measured downward from the main side, which mirrors
							// the source mapping, so the sides run around the node in one
							// direction.
							return(mainSide-offsetFromlu)/(outerSideSum);
						}
						case 1:
						{
							return (mainSide+rightSide+offsetFromlu)/(outerSideSum);
						}
						default:
						{
							return (leftSide+offsetFromlu)/(outerSideSum);
						}
					}
				} 
				else
				{
					HPortCache pc = node.GetPortCache();
					if(pc == null)
					{
						return 0.5;
					}
					else
					{
						// get number plus additional correcture for interpolation
						int fromPortNumber	= GetToPortNumber();

						// find max incoming ports of node to the individual port side
						int maxMainSidePortNumber = 
							pc.GetMaxEastToPortNumber(node)+2;
						int maxLeftSidePortNumber = 
							pc.GetMaxWestToPortNumber(node)+2;
						int maxTopBottomSidePortNumber = 
							pc.GetMaxNorthSouthToPortNumber(node)+2;

						int side					= GetToPortSide();
						switch(side)
						{
							case 3:
							{
								// check if node is unconnected
								double portNumber = 0.0;
								if(fromPortNumber == -1)
								{
									portNumber = 0.5;
								}
								else
								{
									portNumber = ((double)(fromPortNumber+1))/maxLeftSidePortNumber;
								}

								return(mainSide-portNumber*mainSide)/(outerSideSum);
							}
							case 1:
							{
								// check if node is unconnected
								double portNumber = 0.0;
								if(fromPortNumber == -1)
								{
									portNumber = 0.5;
								}
								else
								{
									portNumber = ((double)(fromPortNumber+1))/maxMainSidePortNumber;
								}
							

								return(mainSide+rightSide+portNumber*leftSide)/(outerSideSum);
							}
							default:
							{
								// check if node is unconnected
								double portNumber = 0.0;
								if(fromPortNumber == -1)
								{
									portNumber = 0.5;
								}
								else
								{
									portNumber = ((double)(fromPortNumber+1))/maxTopBottomSidePortNumber;
								}
							

								return(leftSide+portNumber*rightSide)/(outerSideSum);
							}
						} // switch
					} // if no pc
				} // if not fixed
			}
		}

		/// <summary>
		/// Returns the source port number used for crossing reduction.
		/// </summary>
		/// <returns>The port number.</returns>
		internal int GetCrossRedFromPortNumber()
		{
			HNode node = GetFrom();
			HPortCache portCache = node.GetPortCache();
			if(portCache == null)
			{
				return 0;
			}
			else
			{
				// get number
				int fromPortNumber = GetFromPortNumber();

				// default empirical port numbers plus 'free' ports
				int defMaxMainNumber	= portCache.GetMaxEastFromPortNumber(node)+1;
				// The +1 adds one free slot per side. An unknown port (-1) is put in the middle of
				// its side's range.
				int defMaxCornerNumber	= portCache.GetMaxWestFromPortNumber(node)+1;
				int defMaxNSNumber	= portCache.GetMaxNorthSouthFromPortNumber(node)+1;
				
				int side				= GetFromPortSide();
				switch(side)
				{
					case 3:
					{
						if(fromPortNumber == -1)
						{
							fromPortNumber = defMaxCornerNumber/2;
						}
						return fromPortNumber;
					}
					case 1:
					{
						if(fromPortNumber == -1)
						{
							fromPortNumber = defMaxMainNumber/2;
						}
						// Source side 1 is counted backward from the total, so its ports run
						// opposite to side 3 and the default side.
						return defMaxMainNumber+defMaxCornerNumber+defMaxNSNumber-fromPortNumber;
					}
					default:
					{
						if(fromPortNumber == -1)
						{
							fromPortNumber = defMaxNSNumber/2;
						}
						return defMaxCornerNumber+fromPortNumber;
					}
				} // switch						
			} // if no portcache available
		}

		/// <summary>
		/// Returns the target port number used for crossing reduction.
		/// </summary>
		/// <returns>The port number.</returns>
		internal int GetCrossRedToPortNumber()
		{
			HNode node = GetTo();
			HPortCache portCache = node.GetPortCache();
			if(portCache == null)
			{
				return 0;
			}
			else
			{
				// get number
				int toPortNumber = GetToPortNumber();
 
				// default empirical port numbers plus 'free' ports
				int defMaxMainNumber	= portCache.GetMaxEastToPortNumber(node)+1;
				int defMaxCornerNumber	= portCache.GetMaxWestToPortNumber(node)+1;
				// Unlike the other counts, the north-south target count has no +1 added.
				int defMaxNSNumber	= portCache.GetMaxNorthSouthToPortNumber(node);

				int side		= GetToPortSide();
				switch(side)
				{
					case 3:
					{
						if(toPortNumber == -1)
						{
							toPortNumber = defMaxCornerNumber/2;
						}
						// Target side 3 is numbered backward from the corner count.
						return defMaxCornerNumber-toPortNumber;
					}
					case 1:
					{
						if(toPortNumber == -1)
						{
							toPortNumber = defMaxMainNumber/2;
						}
						return defMaxCornerNumber+defMaxNSNumber+toPortNumber;
					}
					default:
					{
						if(toPortNumber == -1)
						{
							toPortNumber = defMaxNSNumber/2;
						}
						return defMaxCornerNumber+toPortNumber; 
					}
				} // switch
			} // if no portcache available
		}

		/// <summary>
		/// Returns the source port number by respecting the reverted states
		/// of the segment or its containing link.
		/// </summary>
		/// <returns>The port number, -1 for dummy nodes.</returns>
		internal int GetFromPortNumber()
		{
			if(_from.IsDummyNode())
			{
				return -1;
			}
			else
			{
				if(IsReversed())
				{
					return GetOwnerLink().GetToPortNumber();
				}
				else
				{
					return GetOwnerLink().GetFromPortNumber();
				}					
			}
		}

		/// <summary>
		/// Returns the target port number by respecting the reverted states
		/// of the segment or its containing link.
		/// </summary>
		/// <returns>The port number, -1 for dummy nodes.</returns>
		internal int GetToPortNumber()
		{
			if(_to.IsDummyNode())
			{
				return -1;
			}
			else
			{
				if(IsReversed())
				{
					return GetOwnerLink().GetFromPortNumber();
				}
				else
				{
					return GetOwnerLink().GetToPortNumber();
				}					
			}
		}

		/// <summary>
		/// Returns the source port side by respecting the reverted states
		/// of the segment or its containing link.
		/// </summary>
		/// <returns>The port side, -2 for dummy nodes.</returns>
		internal int GetFromPortSide()
		{
			if(_from.IsDummyNode())
			{
				return -2;
			}
			else
			{
				if(IsReversed())
				{
					return GetOwnerLink().GetToPortSide();
				}
				else
				{
					return GetOwnerLink().GetFromPortSide();
				}					
			}		
		}

		/// <summary>
		/// Sets the source port side of the corresponding segment respecting
		/// the reverted states of segement and link.
		/// </summary>
		/// <param name="side">The port side.</param>
		internal void SetFromPortSide(int side)
		{
			if(!_from.IsDummyNode())
			{
				if(IsReversed())
				{
					GetOwnerLink().SetToPortSide(side);
				}
				else
				{
					GetOwnerLink().SetFromPortSide(side);
				}					
			}
		}

		/// <summary>
		/// Return the target port side of the corresponding segment respecting
		/// the reverted states of segement and link.
		/// </summary>
		/// <returns>The port side, -2 for dummy nodes.</returns>
		internal int GetToPortSide()
		{
			if(_to.IsDummyNode())
			{
				return -2;
			}
			else
			{
				if(IsReversed())
				{
					return GetOwnerLink().GetFromPortSide();
				}
				else
				{
					return GetOwnerLink().GetToPortSide();
				}					
			}		
		}

		/// <summary>
		/// Sets the target port side of the corresponding segment respecting
		/// the reverted states of segement and link.
		/// </summary>
		/// <param name="side">The port side.</param>
		internal void SetToPortSide(int side)
		{
			if(!_to.IsDummyNode())
			{
				if(IsReversed())
				{
					GetOwnerLink().SetFromPortSide(side);
				}
				else
				{
					GetOwnerLink().SetToPortSide(side);
				}					
			}		
		}
		#endregion

		#region others

		/// <summary>
		/// Returns the node at the other end of this segment.
		/// </summary>
		/// <returns>The opposite node.</returns>
		internal HNode GetOpposite(HNode oneEndNode)
		{
			return ReferenceEquals(oneEndNode, _from) ? _to : _from;
		}

		/// <summary>
		/// Reverses this segment, i.e. source and target are exchanged and
		/// the segment is re-registered at the corresponding nodes.
		/// </summary>
		internal void Reverse()
		{
			// do not update nodes of selfloops
			if(!ReferenceEquals(_from, _to))
			{
				// The segment is unregistered under its old roles before the swap, then registered
				// under the new ones, so the node lists always match _from and _to.
				_from.FromRemove(this);
				_to.ToRemove(this);
				
				ReverseWithoutUpdate();
				
				_from.FromAdd(this, null);
				_to.ToAdd(this, null);
			}
			else
			{
				ReverseWithoutUpdate();
			}
		}

		/// <summary>
		/// Exchanges source and target and toggles the reversed state
		/// without updating the nodes.
		/// </summary>
		internal void ReverseWithoutUpdate()
		{
			// switch
			HNode node = _from;
			_from = _to;
			_to = node;

			// toggle reverted
			_reversed = !_reversed;
		}

		/// <summary>
		/// Returns whether this segment is reverted.
		/// </summary>
		/// <returns>True if this segment is reverted.</returns>
		internal bool IsReversed()
		{
			return _reversed;
		}

		/// <summary>
		/// Checks the prev and next link to check if the parameter 'list'
		/// is contained in 'fromSegmentsList'.
		/// <p>
		/// Beware that this method is used in some peculiar circumstances
		/// (when checking 'list' that has just been removed for instance)
		/// in order to be able to evaluate instantly whether an element is
		/// contained in 'list'.
		/// </summary>
		/// <param name="list">
		/// The list that is checked to contain the current member.
		/// </param>
		/// <returns>True if the list contains 'this'.</returns>
		public bool IsContainedInFromSegments(HSegment list)
		{
			// Walks only the from-chain, starting from the given segment.
			for(; list != null; list = list._nextFromSegment ) 
			{
				// instantly test if current member lies in parameter list
				if(ReferenceEquals(list, this)) 
				{ 
					return true; 
				}
			} // while has more elements
	
			// nothing matched
			return false;
		}

		/// <summary>
		/// Checks the prev and next link to check if the parameter 'list'
		/// is contained in 'toSegmentsList'.
		/// <p>
		/// Beware that this method is used in some peculiar circumstances
		/// (when checking 'list' that has just been removed for instance)
		/// in order to be able to evaluate instantly whether an element is
		/// contained in 'list'.
		/// </summary>
		/// <param name="list">
		/// The list that is checked to contain the current member.
		/// </param>
		/// <returns>True if the list contains 'this'.</returns>
		public bool IsContainedInToSegments(HSegment list)
		{
			// Walks only the to-chain, starting from the given segment.
			for(; list != null; list = list._nextToSegment ) 
			{
				// instantly test if current member lies in parameter list
				if(ReferenceEquals(list, this)) 
				{ 
					return true; 
				}
			} // while has more elements
	
			// nothing matched
			return false;
		}
		#endregion
	}
}
